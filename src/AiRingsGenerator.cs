/*
 * Asks the assigned GameManager to generate AI rings whenever an object tagged "aiship" enters
 * this trigger, and does nothing if none is assigned.
 */
using UnityEngine;

public class AiRingsGenerator : MonoBehaviour
{

    public GameManager gameManager;






    void Start()
    {
        
    }


    private void OnTriggerEnter(Collider other)
    {
      if(other.gameObject.tag == "aiship" && gameManager != null)
        {
            gameManager.AiRingsgenerator();
        }
    }
}
