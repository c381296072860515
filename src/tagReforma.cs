/*
 * Drives a building's progress marker from the saved "build"+tipo state. State 2 tags it
 * "completed" and hides it. States 1 and 0 show it and move one "temevolucao" flag from 1 to 2.
 */
using UnityEngine;

public class tagReforma : MonoBehaviour {

	public int tipo;
	public int build;
	public GameObject progress;
	public int temevolucao1;
	public int temevolucao2;
	public int temevolucao3;
	public int temevolucao4;
	public int temevolucao5;
	public int block;

	void Start () {
		// Each time this component starts, the slot is forced to state 1, in progress.
		PlayerPrefs.SetInt ("build" + tipo, 1);
		block = 0;
	}
	

	void Update () {


		temevolucao1 = PlayerPrefs.GetInt ("temevolucao1");
		temevolucao2 = PlayerPrefs.GetInt ("temevolucao2");
		temevolucao3 = PlayerPrefs.GetInt ("temevolucao3");
		temevolucao4 = PlayerPrefs.GetInt ("temevolucao4");
		temevolucao5 = PlayerPrefs.GetInt ("temevolucao5");

		build = PlayerPrefs.GetInt ("build" + tipo);

		if (build == 2) {
			progress.gameObject.tag = "completed";
			progress.SetActive (false);
		}
		if (build == 1) {
			progress.SetActive (true);


			// Flags are checked in order from 1 to 5, and only the first one equal to 1 changes.
			// The local block lets this happen once per instance while in state 1.
			if (temevolucao1 == 1) {
				if (block != 1) {
					PlayerPrefs.SetInt ("temevolucao1", 2);

					block = 1;
				}
			} else
			if (temevolucao2 == 1) {
				if (block != 1) {
					PlayerPrefs.SetInt ("temevolucao2", 2);

					block = 1;
				}
			} else
			if (temevolucao3 == 1) {
				if (block != 1) {
					PlayerPrefs.SetInt ("temevolucao3", 2);

					block = 1;
				}
			} else
			if (temevolucao4 == 1) {
				if (block != 1) {
					PlayerPrefs.SetInt ("temevolucao4", 2);

					block = 1;
				}
			} else
			if (temevolucao5 == 1) {
				if (block != 1) {
					PlayerPrefs.SetInt ("temevolucao5", 2);

					block = 1;
				}
			}else{
			}
		}

		// With no block check here, each frame marks the next flag still at 1. Five pending flags
		// therefore take five frames.
		if (build == 0) {
			progress.gameObject.tag = "progress";		
			progress.SetActive (true);


		if (temevolucao1 == 1) {
	
			PlayerPrefs.SetInt ("temevolucao1", 2);
		} else
		if (temevolucao2 == 1) {

			PlayerPrefs.SetInt ("temevolucao2", 2);
		} else
		if (temevolucao3 == 1) {

			PlayerPrefs.SetInt ("temevolucao3", 2);
		} else
		if (temevolucao4 == 1) {

			PlayerPrefs.SetInt ("temevolucao4", 2);
		} else
		if (temevolucao5 == 1) {

			PlayerPrefs.SetInt ("temevolucao5", 2);
		}else{
		}
		}
	}
}
