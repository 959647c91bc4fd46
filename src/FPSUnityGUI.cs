/*
 * Averages the frame rate over each updateInterval and draws it with the immediate-mode GUI in a
 * 300 by 20 box at the screen's bottom left.
 */
using System;
using Random = UnityEngine.Random;
using UnityEngine;

public class FPSUnityGUI : MonoBehaviour
{
    public float updateInterval = 0.5F;
	
	private float accum;
    private int frames;
    private float timeleft;
	private float fps;
	
    void Start()
    {
        timeleft = updateInterval;  
    }
 
    void Update()
    {
        timeleft -= Time.deltaTime;
        accum += Time.timeScale/Time.deltaTime;
        ++frames;
        
        if( timeleft <= 0.0 )
        {
            // Mean of per-frame rates: 25 frames of 0.02 s in the default 0.5 s interval give 50.
            fps = accum/frames;
            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }
    }
    
	void OnGUI(){
		GUI.Label(new Rect(0, Screen.height - 20, 300, 20), fps.ToString());
	}
}
