/*
 * Writes 15 to the saved "tutorial1" value as soon as the object starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class passartutorial: MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		
		PlayerPrefs.SetInt("tutorial1",15);
		
	}
	

	
	public void sair () {
		
		
	} 
	
	
	
	void Update () {
		
	
	}
}
