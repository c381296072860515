using UnityEngine;

public class encerratutorial : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
		// Marks the tutorial as finished as soon as this object starts.
		PlayerPrefs.SetInt("tutorial1",30);
	}

	public void sair(){

	
	}
	// Update is called once per frame
	void Update () {
		
	}
}
