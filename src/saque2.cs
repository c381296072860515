/*
 * After 0.2 s, adds a random elixir amount from 200 to 399 (Range excludes 400) to the saved
 * "saque_elixir" total. Update then mirrors that total every frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class saque2 : MonoBehaviour {

	public int saque_elixir;

	public int valor;

	void Start () {
		valor = UnityEngine.Random.Range (200,400);

		StartCoroutine (somando());
		saque_elixir = PlayerPrefs.GetInt ("saque_elixir");

	}

	IEnumerator somando(){
		yield return new WaitForSeconds (0.2f);

			saque_elixir = PlayerPrefs.GetInt ("saque_elixir");
			saque_elixir = saque_elixir + valor;
			PlayerPrefs.SetInt ("saque_elixir",saque_elixir);

			

	}
	
	void Update () {
		saque_elixir = PlayerPrefs.GetInt ("saque_elixir");
	}
}
