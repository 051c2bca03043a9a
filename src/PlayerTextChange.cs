/*
 * Restyles the player at scene start. It reads the saved integer "PlyerMatSelDB" and gives every
 * object in ThisObjMaterials the matching one of four materials; any value other than 1 to 4
 * leaves their materials as they are.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerTextChange : MonoBehaviour
{
    /// <summary>
    /// Each entry needs a Renderer component, since GetComponent&lt;Renderer&gt;() is dereferenced
    /// directly.
    /// </summary>
    public GameObject[] ThisObjMaterials;
    public Material MatObj1;
    public Material MatObj2;
    public Material MatObj3;
    public Material MatObj4;

    void Start()
    {
        // GetInt returns 0 for a missing key, which matches no branch.
        if (PlayerPrefs.GetInt("PlyerMatSelDB") == 1)
        {
            foreach (GameObject part in ThisObjMaterials)
            {
                part.GetComponent<Renderer>().material = MatObj1;
            }
        }
        else if (PlayerPrefs.GetInt("PlyerMatSelDB") == 2)
        {
            foreach (GameObject part in ThisObjMaterials)
            {
                part.GetComponent<Renderer>().material = MatObj2;
            }
        }
        else if (PlayerPrefs.GetInt("PlyerMatSelDB") == 3)
        {
            foreach (GameObject part in ThisObjMaterials)
            {
                part.GetComponent<Renderer>().material = MatObj3;
            }
        }
        else if (PlayerPrefs.GetInt("PlyerMatSelDB") == 4)
        {
            foreach (GameObject part in ThisObjMaterials)
            {
                part.GetComponent<Renderer>().material = MatObj4;
            }
        }
    }
}
