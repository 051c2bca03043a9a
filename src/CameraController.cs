/*
 * Switches among three cameras by a shared index: 0 shows the far camera, 1 the player camera and
 * 2 the side camera. Start finds the side camera by tag after 0.2 s and applies the far layout 0.2
 * s later. At 10 s it forces the far layout again unless Skip was pressed.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public GameObject PlayerCam;
    public GameObject FarCam;
    public GameObject SideCam;
    public static int counter;
    private bool SkipBtnPressBool;
   
    
    // Start is called before the first frame update
    void Start()
    {
        counter = 0;
        Invoke("SideCamInitialised",0.2f);
        Invoke("CameraActive",10f);
    }

    void SideCamInitialised()
    {
        SideCam = GameObject.FindGameObjectWithTag("sidecam");
        Invoke("CamSettings", 0.2f);
    }
    void CamSettings()
    {
        PlayerCam.SetActive(false);
        FarCam.SetActive(true);
        SideCam.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
      
    }

    public void CameraChange_Click()
    {
        // Wraps the index: from 2 it goes to 0, otherwise up by one, so a click at 1 shows the
        // side camera.
        if (counter >= 2)
        {
            counter = 0;
        }
        else
        {
            counter++;
        }
            
        if (counter == 0)
        {
            PlayerCam.SetActive(false);
            FarCam.SetActive(true);
            SideCam.SetActive(false);
        }
        else if(counter == 1)
        {
            PlayerCam.SetActive(true);
            FarCam.SetActive(false);
            SideCam.SetActive(false);
        }
        else if(counter == 2)
        {
            PlayerCam.SetActive(false);
            FarCam.SetActive(false);
            SideCam.SetActive(true);
        }
    }


    void CameraActive()
    {
       // If Skip was pressed before the 10 s mark, the current view is kept.
       if(!SkipBtnPressBool)
        {
            counter = 0;
            PlayerCam.SetActive(false);
            FarCam.SetActive(true);
            SideCam.SetActive(false);
        }
    }

    public void SkipBtn_Click()
    {
        SkipBtnPressBool = true;
    }
}
