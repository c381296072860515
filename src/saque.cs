/*
 * After 0.2 s, adds a random coin amount from 200 to 349 (Range excludes 350) to the saved
 * "saque_moeda" total. Update then mirrors that total every frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class saque : MonoBehaviour {

	public int saque_moeda;
	public int valor;

	void Start () {

		valor = UnityEngine.Random.Range (200,350);
		StartCoroutine (somando());
		saque_moeda = PlayerPrefs.GetInt ("saque_moeda");

	}
	IEnumerator somando(){
		yield return new WaitForSeconds (0.2f);
		saque_moeda = PlayerPrefs.GetInt ("saque_moeda");
		saque_moeda = saque_moeda + valor;
		PlayerPrefs.SetInt ("saque_moeda",saque_moeda);


	}
	
	void Update () {
		saque_moeda = PlayerPrefs.GetInt ("saque_moeda");
	}
}
