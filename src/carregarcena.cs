/*
 * Waits tempo seconds after Start, then loads the scene named by cena.
 */
using UnityEngine;
using System.Collections;

public class carregarcena : MonoBehaviour {

	public string cena;
	public float tempo;

	void Start () {

		StartCoroutine (sair ());
	}

	IEnumerator sair()
	{
		yield return new WaitForSeconds(tempo);
		Application.LoadLevel(cena);
	}
	
	void Update () {
	
	}
}
