/*
 * Shows a rounded frames-per-second reading in the attached Text, refreshed every frequency
 * seconds, or destroys its own object when GameSettings is absent or has the counter turned off.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[RequireComponent(typeof(Text))]
public class FPSCounter : MonoBehaviour
{
    Text text;
    public float frequency = 0.5f;

    public int FramesPerSec { get; protected set; }

    // Use this for initialization
    void Start()
    {
        text = GetComponent<Text>();
        // Loaded by name from a Resources folder; a missing asset counts the same as a disabled
        // counter.
        GameSettings gameSettings = Resources.Load("GameSettings", typeof(GameSettings)) as GameSettings;
        if (gameSettings != null && gameSettings.showFPSCounter)
        {
            text.enabled = true;
            StartCoroutine(FPS());
        }
        else 
        {
            Destroy(gameObject); // To Save Performance.
        }
       
    }

    IEnumerator FPS()
    {
        for (; ; )
        {
            // Capture frame-per-second
            int lastFrameCount = Time.frameCount;
            float lastTime = Time.realtimeSinceStartup;
            yield return new WaitForSeconds(frequency);
            // Frames are timed against unscaled real time, so 30 frames over 0.5 s gives a reading
            // of 60.
            float timeSpan = Time.realtimeSinceStartup - lastTime;
            int frameCount = Time.frameCount - lastFrameCount;

            // Display it
            FramesPerSec = Mathf.RoundToInt(frameCount / timeSpan);
            text.text = "FPS:" + FramesPerSec.ToString();
        }
    }
}
