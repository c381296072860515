/*
 * Writes the inspector's level_goblin to PlayerPrefs on start and every frame.
 */
using UnityEngine;

public class tutorial_level : MonoBehaviour {

	public int level_goblin;
	
	void Start () {
		PlayerPrefs.SetInt ("level_goblin",level_goblin);
	}

	void Update () {
		PlayerPrefs.SetInt ("level_goblin",level_goblin);
	}
}
