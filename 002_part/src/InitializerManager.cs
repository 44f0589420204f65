/*
 * Turns every object in gameObjects off during Awake and back on during Start, so their enable
 * callbacks run again once startup is under way.
 */
using UnityEngine;

public class InitializerManager : MonoBehaviour {
	public GameObject[] gameObjects;

	void Awake () {
		foreach(GameObject g in gameObjects){
			g.SetActive (false);
		}
	}

	void Start () {
		foreach(GameObject g in gameObjects){
			g.SetActive (true);
		}
	}

}
