/*
 * Turns the player's trigger and collision contacts into air-time behaviour. Leaving an "inAir",
 * "RightinAir" or "LeftinAir" trigger, or entering an "inAirShort" one, does four things: it
 * cancels every pending Invoke, raises drag, freezes physics rotation and sets one flag. While a
 * flag is set, FixedUpdate steers or rolls the transform and queues that flag's reset. Each reset
 * restores drag 0.05 and free rotation, then clears WaterParticleDisableBool 2 s later. Crates hit
 * by the player are destroyed, with a short-lived effect and optional vibration.
 */
using UnityEngine;

public class PLayerCol : MonoBehaviour
{
    public GameObject Metal_effectPrefab;
    public AudioClip AirSound1;
    public AudioClip AirSound2;
    /// <summary>
    /// Holds the last Random.Range(0, 2) result, which is 0 or 1 because the integer overload
    /// excludes its upper bound.
    /// </summary>
    int RndSoundPlay;

    public Rigidbody Player;
    /// <summary>
    /// Set on leaving an "inAir" trigger; cleared by DelayBoolFalses.
    /// </summary>
    bool InAirBool;
    public GameObject PlayerObj;

    /// <summary>
    /// RightBool and LeftBool are set by the "RightinAir" and "LeftinAir" exits and keep the body
    /// rolling each physics step until their resets run.
    /// </summary>
    bool RightBool;
    bool LeftBool;

    bool InAirShortBool;

    /// <summary>
    /// Public flag, true from takeoff until 2 s after a reset runs.
    /// </summary>
    public bool WaterParticleDisableBool;

    void FixedUpdate()
    {
        // The target keeps PlayerObj's yaw and roll but zeroes pitch. At a 0.02 s step,
        // Time.deltaTime * 2 = 0.04, so each step closes 4% of the remaining angle.
        if (InAirBool)
        {
            // Sets the target angle according to the actual z-axis angle and sets the actual y-axis angle
            Quaternion targetDir = Quaternion.Euler(0, PlayerObj.transform.eulerAngles.y, PlayerObj.transform.eulerAngles.z);
            // Makes rotation
            transform.rotation = Quaternion.Slerp(transform.localRotation, targetDir, Time.deltaTime * 2);
         
            // This is queued again on every physics step while the flag is set; the reset runs 2.5
            // s after the first call. A new jump cancels the calls still pending.
            Invoke("DelayBoolFalses", 2.5f);
        }

        if (InAirShortBool)
        {
            // Sets the target angle according to the actual z-axis angle and sets the actual y-axis angle
            Quaternion targetDir = Quaternion.Euler(0, PlayerObj.transform.eulerAngles.y, PlayerObj.transform.eulerAngles.z);
            // Makes rotation
            transform.rotation = Quaternion.Slerp(transform.localRotation, targetDir, Time.deltaTime * 2);
            
            Invoke("DelayInAirShortBoolFalses", 2.5f);
        }

        if (RightBool)
        {
            // Rotate works in local space by default, so this rolls 100 degrees per second about
            // the negative z axis, 2 degrees per 0.02 s step.
            transform.Rotate(Vector3.back * 100 * Time.deltaTime);
            Invoke("DelayRightBoolFalses", 2.5f);
        }

        if (LeftBool)
        {
            // Mirror of the right roll, about the positive z axis.
            transform.Rotate(Vector3.forward * 100 * Time.deltaTime);
            Invoke("DelayLeftBoolFalses", 2.5f);
        }
    }

    void DelayBoolFalses()
    {
        Player.drag = .05f;
        Player.constraints = RigidbodyConstraints.None;
        Invoke("DelayWaterParticleActive", 2f);
        InAirBool = false;
    }

    void DelayInAirShortBoolFalses()
    {
        Player.drag = .05f;
        Player.constraints = RigidbodyConstraints.None;
        Invoke("DelayWaterParticleActive", 2f);
        InAirShortBool = false;
    }

    /// <summary>
    /// Runs once, so this Slerp only nudges the rotation a few percent toward zero pitch and zero
    /// roll rather than completing it.
    /// </summary>
    void DelayRightBoolFalses()
    {
        // Sets the target angle according to the actual z-axis angle and sets the actual y-axis angle
        Quaternion targetDir = Quaternion.Euler(0, PlayerObj.transform.eulerAngles.y, 0);
        // Makes rotation
        transform.rotation = Quaternion.Slerp(transform.localRotation, targetDir, Time.deltaTime * 2);
        // Restores the drag and unfrozen rotation that the "RightinAir" exit changed.
        Player.drag = .05f;
        Player.constraints = RigidbodyConstraints.None;
        Invoke("DelayWaterParticleActive", 2f);
        RightBool = false;
    }

    void DelayLeftBoolFalses()
    {
        // Sets the target angle according to the actual z-axis angle and sets the actual y-axis angle
        Quaternion targetDir = Quaternion.Euler(0, PlayerObj.transform.eulerAngles.y, 0);
        //Makes rotation
        transform.rotation = Quaternion.Slerp(transform.localRotation, targetDir, Time.deltaTime * 2);
        Player.drag = .05f;
        Player.constraints = RigidbodyConstraints.None;
        Invoke("DelayWaterParticleActive", 2f);
        LeftBool = false;
    }

    /// <summary>
    /// Queued by every reset, so overlapping resets each schedule their own call, and the last one
    /// to fire leaves the flag false.
    /// </summary>
    void DelayWaterParticleActive()
    {
        WaterParticleDisableBool = false;
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "crate")
        {
            // The crate is destroyed in the same call, right after this force is applied.
            other.gameObject.GetComponent<Rigidbody>().AddForce(0,50, 0);
            // find Collision Point and Rotation
            ContactPoint contact = other.contacts[0];
            // Turns the effect so its up axis points along the surface normal of the first contact
            // point.
            Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
            Vector3 pos = contact.point;
            // Destroy the crate
            Destroy(other.gameObject);
            // instance effect Prefab and pass position, rotation
            GameObject effect = Instantiate(Metal_effectPrefab, pos, rot);
            // destroy effect after a short delay
            Destroy(effect, .45f);

           

            // Vibration runs only when the stored string is exactly "True".
            if (PlayerPrefs.GetString("Vibration") == "True") {
                // Vibrate on collision if vibration is on
                Handheld.Vibrate();
            }
        }
    }


    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "inAirShort")
        {
            Player.drag = .5f;
            WaterParticleDisableBool = true;
            // Clears all pending calls on this component, including the queued flag resets and
            // water-particle reactivation, so a new jump restarts the 2.5 s and 2 s timers.
            CancelInvoke();
            Player.constraints = RigidbodyConstraints.FreezeRotation;
            InAirShortBool = true;
            RndSoundPlay = UnityEngine.Random.Range(0, 2);
            if (RndSoundPlay == 0)
            {
                GetComponent<AudioSource>().PlayOneShot(AirSound1, 1f);
            }
            else if (RndSoundPlay == 1)
            {
                GetComponent<AudioSource>().PlayOneShot(AirSound2, 1f);
            }
            else
            {
                GetComponent<AudioSource>().PlayOneShot(AirSound1, 1f);
            }
            
        }

        if (other.gameObject.tag == "playerdirectionRight")
        {
            // Snaps the player to the trigger's orientation on entry; nothing else changes.
            transform.rotation = other.transform.rotation; 
        }
    }


    void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag == "inAir")
        {
            Player.drag = .5f;
            WaterParticleDisableBool = true;
            // Cancelling here keeps a reset queued by an earlier jump from ending this one early.
            CancelInvoke();
            Player.constraints = RigidbodyConstraints.FreezeRotation;
            InAirBool = true;
            RndSoundPlay = UnityEngine.Random.Range(0, 2);
            if (RndSoundPlay == 0)
            {
                GetComponent<AudioSource>().PlayOneShot(AirSound1, 1f);
            }
            else if (RndSoundPlay == 1)
            {
                GetComponent<AudioSource>().PlayOneShot(AirSound2, 1f);
            }
            else
            {
                GetComponent<AudioSource>().PlayOneShot(AirSound1, 1f);
            }
        }


        if (other.gameObject.tag == "RightinAir")
        {
            // Side zones use drag 0.4 instead of the 0.5 of straight jumps.
            Player.drag = .4f;
            WaterParticleDisableBool = true;
            CancelInvoke();
            Player.constraints = RigidbodyConstraints.FreezeRotation;
            RightBool = true;
            RndSoundPlay = UnityEngine.Random.Range(0, 2);
            if (RndSoundPlay == 0)
            {
                GetComponent<AudioSource>().PlayOneShot(AirSound1, 1f);
            }
            else if (RndSoundPlay == 1)
            {
                GetComponent<AudioSource>().PlayOneShot(AirSound2, 1f);
            }
            else
            {
                GetComponent<AudioSource>().PlayOneShot(AirSound1, 1f);
            }
        }


        if (other.gameObject.tag == "LeftinAir")
        {
            Player.drag = .4f;
            WaterParticleDisableBool = true;
            CancelInvoke();
            Player.constraints = RigidbodyConstraints.FreezeRotation;
            LeftBool = true;
            RndSoundPlay = UnityEngine.Random.Range(0, 2);
            if (RndSoundPlay == 0)
            {
                GetComponent<AudioSource>().PlayOneShot(AirSound1, 1f);
            }
            else if (RndSoundPlay == 1)
            {
                GetComponent<AudioSource>().PlayOneShot(AirSound2, 1f);
            }
            else
            {
                GetComponent<AudioSource>().PlayOneShot(AirSound1, 1f);
            }
        }


    }
}
