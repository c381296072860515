using UnityEngine;

public class ganhotrofeus : MonoBehaviour
{
	public int trofeu;
	public int modoonline, premio;
	// Use this for initialization
	void Start ()
	{
		modoonline = PlayerPrefs.GetInt("modoonline");
		trofeu = PlayerPrefs.GetInt("trofeu");
		// Trophies are awarded once, in Start, and only in online mode.
		if (modoonline == 1){
			trofeu = trofeu+premio;
			PlayerPrefs.SetInt("trofeu",trofeu);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		trofeu = PlayerPrefs.GetInt("trofeu");
	}
}
