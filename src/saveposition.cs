/*
 * Keeps the casa object's local position in PlayerPrefs under "casax/casay/casaz"+tipo. Start
 * places the object at the saved position, or the origin if nothing is saved, and a
 * self-restarting coroutine writes the current position back every 2 s.
 */
using UnityEngine;
using System.Collections;

public class saveposition : MonoBehaviour {

	public int tipo;
	public GameObject casa;
	public float x;
	public float y;
	public float z;
	public int pode;

	void Awake(){
		x = PlayerPrefs.GetFloat ("casax" + tipo);
		y = PlayerPrefs.GetFloat ("casay" + tipo);
		z = PlayerPrefs.GetFloat ("casaz" + tipo);
		
	}
	void Start () {

		pode = 0;
		x = PlayerPrefs.GetFloat ("casax" + tipo);
		y = PlayerPrefs.GetFloat ("casay" + tipo);
		z = PlayerPrefs.GetFloat ("casaz" + tipo);
		casa.transform.localPosition = new Vector3 (x, y, z);

		StartCoroutine (desligar());
		StartCoroutine(loop ());
	}
	IEnumerator desligar(){
		yield return new WaitForSeconds (1f);
		// pode becomes 1 one second after Start.
		pode = 1;
	}

	IEnumerator loop(){
		yield return new WaitForSeconds (2f);
		// Restarts itself before saving, so the save repeats every 2 s for as long as the object
		// runs coroutines.
		StartCoroutine(loop ());
			

		PlayerPrefs.SetFloat ("casax" + tipo, casa.transform.localPosition.x);
		PlayerPrefs.SetFloat ("casay" + tipo, casa.transform.localPosition.y);
		PlayerPrefs.SetFloat ("casaz" + tipo, casa.transform.localPosition.z);

	}
	
	void Update () {

		x = PlayerPrefs.GetFloat ("casax" + tipo);
		y = PlayerPrefs.GetFloat ("casay" + tipo);
		z = PlayerPrefs.GetFloat ("casaz" + tipo);
	}
}
