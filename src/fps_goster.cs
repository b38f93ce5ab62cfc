/*
 * Shows a frame-rate figure in an attached GUIText, averaging per-frame rates over each
 * updateInterval seconds. Start turns the component off when no GUIText is present.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class fps_goster : MonoBehaviour
{
    public float updateInterval = 0.5f;

    private float accum = 0; 

    private int frames = 0; 

    private float timeleft; 
    
    public virtual void Start()
    {
        if (!GetComponent<GUIText>())
        {
            print("FramesPerSecond needs a GUIText component!");
            this.enabled = false;
            return;
        }
        timeleft = updateInterval;
    }
    
    public virtual void Update()
    {
        timeleft -= Time.deltaTime;
        // Because deltaTime is scaled, timeScale divided by deltaTime gives frames per real
        // second, so timeScale 1 with 0.02 s adds 50.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;
        if (timeleft <= 0)
        {
            GetComponent<GUIText>().text = (accum / frames).ToString("f2");
            timeleft = updateInterval;
            accum = 0;
            frames = 0;
        }
    }
}
