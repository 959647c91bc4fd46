/*
 * On quit, saves PlayerPrefs so that preferences changed this session are written out.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

	void OnApplicationQuit(){
		PlayerPrefs.Save();
	}
}
