/*
 * On start, marks the "construtor"+tipo key as 1.
 */
using UnityEngine;

public class temhut : MonoBehaviour {

	public int tipo;
	void Start () {
		PlayerPrefs.SetInt ("construtor" + tipo, 1);
	}
	

	void Update () {
	
	}
}
