/*
 * Shows the stored loot totals in two Text fields, choosing the PlayerPrefs keys from "tutorial1"
 * and "level_goblin".
 */
using UnityEngine;
using UnityEngine.UI;

public class saqueamento : MonoBehaviour {
	public Text lotmoeda;
	public Text lotelixir;
	public int level_goblin;
	public int saque_moeda;
	public int saque_elixir;
	public int tutorial;

	void Start () {
	
	}

	void Update () {
		tutorial = PlayerPrefs.GetInt ("tutorial1");
		// The labels show last frame's values, because the fields are reloaded below.
		lotmoeda.text = saque_moeda.ToString();
		lotelixir.text = saque_elixir.ToString();
		level_goblin = PlayerPrefs.GetInt ("level_goblin");
		if (tutorial == 30) {
			// Only in tutorial state 30 with level 0 are the plain keys used. Every other case
			// appends the level number, e.g. "saque_moeda0" outside the tutorial.
			if(level_goblin == 0){
				saque_elixir = PlayerPrefs.GetInt ("saque_elixir");
				saque_moeda = PlayerPrefs.GetInt ("saque_moeda");
			}
			if(level_goblin != 0){
				saque_elixir = PlayerPrefs.GetInt ("saque_elixir" + level_goblin);
				saque_moeda = PlayerPrefs.GetInt ("saque_moeda" + level_goblin);
			}
		}
		if (tutorial != 30) {
			saque_elixir = PlayerPrefs.GetInt ("saque_elixir" + level_goblin);
			saque_moeda = PlayerPrefs.GetInt ("saque_moeda" + level_goblin);
		}
	}
}
