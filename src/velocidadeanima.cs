/*
 * Controls a worker character. Four parts are hidden while it stays inside a trigger tagged
 * "home"+tipo and shown again when it leaves. Walk plays at four times normal speed. The work
 * sound object is active only when "descanso"+tipo is 1 and the "work" clip is playing.
 */
using UnityEngine;

public class velocidadeanima : MonoBehaviour {

	public Animation boneco;

	public GameObject somtrabalhando;
	public int descanso;
	public int tipo;

	public GameObject parte1;
	public GameObject parte2;
	public GameObject parte3;
	public GameObject parte4;

	void Start () {
	
	}
	void OnTriggerStay(Collider other){
		if (other.tag == "home" + tipo.ToString()) {
			parte1.SetActive (false);
			parte2.SetActive (false);
			parte3.SetActive (false);
			parte4.SetActive (false);
		}
	}
	void OnTriggerExit(Collider other){
		if (other.tag == "home" + tipo.ToString()) {
			parte1.SetActive (true);
			parte2.SetActive (true);
			parte3.SetActive (true);
			parte4.SetActive (true);
		}
	}
	void Update () {
		descanso = PlayerPrefs.GetInt ("descanso" + tipo);

		if (boneco.IsPlaying ("Walk")) {
			// Applied every frame while Walk plays, so the speed stays at 4x even if the state is
			// reset.
			boneco.GetComponent<Animation> ()["Walk"].speed = 4f;
		}

		// A descanso of 0 or any other value keeps the sound off.
		if (descanso == 1) {
			if (boneco.IsPlaying("work")) {
				somtrabalhando.SetActive (true);
			} else {
				somtrabalhando.SetActive (false);
			}
		} else
		if(descanso == 0){
			somtrabalhando.SetActive (false);
		} else {
			somtrabalhando.SetActive (false);
		}
	}
}
