/*
 * Adds a reward once per load: after 0.4 seconds, valorpremio goes to the saved "elixir" and
 * valorpremio2 to "moeda". Update then keeps the local copies in step with PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class ganhoelixir : MonoBehaviour
{
	public int level_goblin;
	public int elixir;
	public int moeda;
	public int modojogoonline;
	public int valorpremio, valorpremio2;
	public int level_geral_campanha;
	public int analise;
	// Use this for initialization
	void Start ()
	{
		level_goblin = PlayerPrefs.GetInt("level_goblin");
		moeda = PlayerPrefs.GetInt("moeda");
		elixir = PlayerPrefs.GetInt("elixir");
		StartCoroutine (valores());

	}
	IEnumerator valores(){
		yield return new WaitForSeconds (0.4f);
		elixir = elixir+valorpremio;
		PlayerPrefs.SetInt("elixir",elixir);
		moeda =moeda + valorpremio2;
		PlayerPrefs.SetInt("moeda",moeda);

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Computed before level_geral_campanha is reread, so it holds the previous frame's level
		// plus one.
		analise =level_geral_campanha+1;
		level_geral_campanha = PlayerPrefs.GetInt("level_geral_campanha");
		moeda = PlayerPrefs.GetInt("moeda");
		elixir = PlayerPrefs.GetInt("elixir");
	}
}
