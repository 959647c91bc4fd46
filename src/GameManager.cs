/*
 * Singleton found by the GameObject name GameManager. On Start it adds ModeIsolation and then
 * ModeRegion to its own object and initialises each.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	private static GameManager _i;

	public static GameManager I{
		get{
			if(_i == null){
				if(!GameObject.Find("GameManager")){
					Debug.LogError("No GameObject named 'GameManager' found!");
				}
				_i = GameObject.Find("GameManager").GetComponent<GameManager>();
			}//if
			return _i;
		}//get
	}

	void Start () {
		gameObject.AddComponent<ModeIsolation>().Init();
		gameObject.AddComponent<ModeRegion>().Init();
	}
}
