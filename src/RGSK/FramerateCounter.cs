/*
 * Shows the average frame rate over each updateInterval-second window as a whole number. Colour
 * runs green above 30, yellow between 20 and 30, red below 20.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RGSK
{
    [RequireComponent(typeof(Text))]
    public class FramerateCounter : MonoBehaviour
    {
        public float updateInterval = 0.5f;
        
        Text fpsText;
        float accum;
        int frames;
        float timeleft;
        Color color;

        void Start()
        {
            fpsText = GetComponent<Text>();

            timeleft = updateInterval;
        }

        void Update()
        {
            timeleft -= Time.deltaTime;
            // Time.deltaTime is scaled by timeScale, so this ratio approximates the real frames
            // per second; at timeScale 1 and a 0.016 s frame it adds 62.5.
            accum += Time.timeScale / Time.deltaTime;
            frames++;

            // Interval ended - update GUI text and start new interval
            if (timeleft <= 0.0)
            {
                // display whole frames per second
                float fps = accum / frames;
                // The cast truncates, so 59.9 shows as "59 FPS".
                int fpsInt = (int)fps;
                fpsText.text = fpsInt + " FPS";

                // Exactly 30 or 20 matches no branch, so the previous colour is kept; before any
                // match that is the default Color, all zero components.
                if(fps > 30f)
                {
                    color = Color.green;
                }
                if(fps < 30f && fps > 20f)
                {
                    color = Color.yellow;
                }
                if(fps < 20f)
                {
                    color = Color.red;
                } 

                fpsText.color = color;

                // Resets the window, so each reading averages only frames since the last one.
                timeleft = updateInterval;
                accum = 0.0f;
                frames = 0;
            }
        }
    }
}
