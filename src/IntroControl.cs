/*
 * Shows a loading bar. After a two-second delay it waits until LevelToLoad can be loaded, then
 * loads it asynchronously and copies the load progress into the slider each frame until done.
 */
using UnityEngine;
using System.Collections;

public class IntroControl : MonoBehaviour {

	public string LevelToLoad; 
	AsyncOperation async;
	public UISlider progress;


	// Use this for initialization 

	void Start () 
	{
		progress.sliderValue = 0;
		StartCoroutine(LoadAsync());
	}

	IEnumerator Wait()
	{
		yield return new WaitForSeconds(2.0f);
	}

	IEnumerator LoadAsync()
	{
		yield return new WaitForSeconds(2.0f);

		while(!Application.CanStreamedLevelBeLoaded(LevelToLoad))
		{
			Debug.Log("cannot load");
			yield return null;
		}

		async = Application.LoadLevelAsync(LevelToLoad);

		while (!async.isDone)
		{  
			progress.sliderValue = async.progress;
			yield return 0;
		}
	}
}
