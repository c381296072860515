/*
 * Every frame, sets the troop counters tropa0 to tropa11 and "treinadas" to 0. It also writes a
 * fixed duration in seconds for each slot as "tempoheroblock"+index.
 */
using UnityEngine;

public class zerarbuild : MonoBehaviour {
	public string numero;

	void Start () {
	
	}
	

	void Update () {

		// Because this repeats every frame, counts raised elsewhere go back to 0 while the
		// component is active.
		PlayerPrefs.SetInt ("tropa0",0);
		PlayerPrefs.SetInt ("tropa1",0);
		PlayerPrefs.SetInt ("tropa2",0);
		PlayerPrefs.SetInt ("tropa3",0);
		PlayerPrefs.SetInt ("tropa4",0);
		PlayerPrefs.SetInt ("tropa5",0);
		PlayerPrefs.SetInt ("tropa6",0);
		PlayerPrefs.SetInt ("tropa7",0);
		PlayerPrefs.SetInt ("tropa8",0);
		PlayerPrefs.SetInt ("tropa9",0);
		PlayerPrefs.SetInt ("tropa10",0);
		PlayerPrefs.SetInt ("tropa11",0);
	
		PlayerPrefs.SetInt ("treinadas",0);

		//tempo
		PlayerPrefs.SetFloat("tempoheroblock0", 10f);
		// sampletimer3 reads these as seconds. Every value is under 1800, so its gem cost is
		// always at the minimum of 2.
		PlayerPrefs.SetFloat("tempoheroblock1", 60f);
		PlayerPrefs.SetFloat("tempoheroblock2", 120f);
		PlayerPrefs.SetFloat("tempoheroblock3", 30f);
		PlayerPrefs.SetFloat("tempoheroblock4", 150f);
		PlayerPrefs.SetFloat("tempoheroblock5", 60f);
		PlayerPrefs.SetFloat("tempoheroblock6", 60f);
		PlayerPrefs.SetFloat("tempoheroblock7", 90f);
		PlayerPrefs.SetFloat("tempoheroblock8", 90f);
		PlayerPrefs.SetFloat("tempoheroblock9", 180f);
		PlayerPrefs.SetFloat("tempoheroblock10", 180f);
		PlayerPrefs.SetFloat("tempoheroblock11", 180f);
	}

}
