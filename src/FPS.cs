/*
 * While the checkbox is ticked, shows on the label the average frame rate since the last reset,
 * and restarts that average every updateInterval seconds.
 */
using UnityEngine;

public class FPS : MonoBehaviour {
	public UICheckbox checkbox;
	public UILabel label;
	private static float frames = 0;
	public int updateInterval = 2;
	private static float accum = 0;
	private float timer = 0;
	private float timeleft;
	private bool show = false;
	
    private void Start()
    {
        timeleft = updateInterval;  
    }
	
    void Update(){
		if(checkbox.isChecked){
			timeleft -= Time.deltaTime;
			// frames and accum are static, so every FPS component adds to the same sums; a 0.02 s
			// frame adds 50.
			accum += Time.timeScale/Time.deltaTime;
			++frames;
			label.text = "Hide FPS [" + (accum/frames).ToString("f2") + "]";
			
			if( timeleft <= 0.0 )
	        {
				timeleft = updateInterval;
				accum = 0;
				frames = 0;
			}

			timer+= Time.deltaTime;
		}
    }
}
