/*
 * Drives a racer's animation and costume placement from a single state number that the gas and
 * brake buttons set. FixedUpdate pushes that number into the Animator's AnimCounter parameter,
 * moves the costume to the matching anchor, and queues a return to idle for every nonzero state.
 * The buttons are looked up four seconds after Start, so the controls canvas must exist by then.
 */
using UnityEngine.UI;
using UnityEngine;

public class BoatRacerAnimationController : MonoBehaviour
{
    public Animator anim;
    public GameObject RaceBtn;
    public GameObject BrakeBtn;
    /// <summary>
    /// Static, so every instance shares one state; Start resets it to 0.
    /// </summary>
    public static int counter = 0;
    public Transform costumeleftpos;
    public Transform costumeRightpos;
    public Transform costumeorigpos;

    public GameObject costume;

    void ClickAssigning()
    {
            RaceBtn = GameObject.Find("RCCCanvas/Controller Buttons/Gas");
        RaceBtn.GetComponent<Button>().onClick.AddListener(() => { AccelerateForward_Play(); });
        BrakeBtn = GameObject.Find("RCCCanvas/Controller Buttons/Brake");
           BrakeBtn.GetComponent<Button>().onClick.AddListener(() => { Brake_Play(); });


    }


    void Start()
    {
        Invoke("ClickAssigning",4f);
        counter = 0;
        anim.SetInteger("AnimCounter", 0);
        anim.SetInteger("AnimCounter", 0);
        anim.SetInteger("AnimCounter", 1);
        anim.SetInteger("AnimCounter", 2);
        anim.SetInteger("AnimCounter", 3);
        // Only the last value, 4, stays set until the first FixedUpdate writes 0 for the reset
        // counter.
        anim.SetInteger("AnimCounter", 4);
        // Records where the costume starts, so state 0 can put it back after a left or right
        // shift.
        costumeorigpos.transform.position = costume.transform.position;
    }
   
    void FixedUpdate()
    {
            if (counter == 0)
        {
            anim.SetInteger("AnimCounter", 0);
            costume.transform.position = costumeorigpos.transform.position;
        }
        else if (counter == 1)
        {
            anim.SetInteger("AnimCounter", 1);
            // Each FixedUpdate with a nonzero counter queues another Idle_Play. The earliest
            // pending one returns to idle, at most 2.5 s after the press, and cancels the rest.
            Invoke("Idle_Play", 2.5f);
        }
        else if(counter == 2)
        {
            anim.SetInteger("AnimCounter", 2);
            costume.transform.position = costumeleftpos.transform.position;
            Invoke("Idle_Play", 2.5f);
        }
        else if (counter == 3)
        {
            anim.SetInteger("AnimCounter", 3);
            costume.transform.position = costumeRightpos.transform.position;
            Invoke("Idle_Play", 2.5f);
        }
            else if (counter == 4)
        {
            anim.SetInteger("AnimCounter", 4);
            Invoke("Idle_Play", 2.5f);
        }
    
    }
 
    public void AccelerateForward_Play()
    {
        counter = 1;

    }
    public void Brake_Play()
    {
        counter = 4;
    }
 
    public void Left_Play()
    {
        counter = 2;
    }
    public void Right_Play()
    {
        counter = 3;
        
    }
    /// <summary>
    /// Moves nothing itself; the costume returns to its start on the next FixedUpdate through the
    /// state 0 branch.
    /// </summary>
    public void Idle_Play()
    {
        counter = 0;
        CancelInvoke("Idle_Play");
    }

}
