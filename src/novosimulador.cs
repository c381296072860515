/*
 * Keeps a saved countdown on the same scheme: the end time lives in PlayerPrefs under
 * "unbiasedTimer"+tipo, defaults to ten seconds ahead, and is saved on pause and quit. resetar
 * restarts it ten seconds out, and addtempo pushes it back a minute. Update turns the remaining
 * time into goldmine, a tenth of the absolute seconds left or passed.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class novosimulador : MonoBehaviour  {
		
		DateTime simpleTimerEndTimestamp;
		DateTime unbiasedTimerEndTimestamp;
		public int tipo;
	 public string unbiasedFormatted;
		public float tempogeral;
		public TimeSpan unbiasedRemaining;
	public int hora1;
	public int segundo1;
	public int minuto1;
	public float atual;
		public float ganho;
		public float somageral;
		public float goldmine;
	

	void Awake()
	{
		unbiasedTimerEndTimestamp = ReadTimestamp("unbiasedTimer"+tipo.ToString(), UnbiasedTime.Instance.Now().AddSeconds(10));
		// Loaded from "tempobuild0", the key that a level table for tipo 0 writes.
		tempogeral = PlayerPrefs.GetFloat ("tempobuild0");
	}
	
	void Start () {
	StartCoroutine(checar());
	}
	
	IEnumerator checar()
{
	
	
	yield return new WaitForSeconds (1);
	

	
}

void OnApplicationPause(bool paused)
	{
			
        // When quitting / taskswitching back to game
        if (paused) {
            
			
			WriteTimestamp("unbiasedTimer"+tipo.ToString(),unbiasedTimerEndTimestamp);
			
			
        } else {
           
			unbiasedTimerEndTimestamp = ReadTimestamp("unbiasedTimer"+tipo.ToString(), UnbiasedTime.Instance.Now().AddSeconds(10));
			
			
        }
    }

	void OnApplicationQuit()
	{
		
		WriteTimestamp("unbiasedTimer"+tipo.ToString(),unbiasedTimerEndTimestamp);
		
	}
	
	public void addtempo()
	{
		
		
		
		
		unbiasedTimerEndTimestamp = unbiasedTimerEndTimestamp.AddSeconds(60);
		
		// store data
		WriteTimestamp("unbiasedTimer"+tipo.ToString(),unbiasedTimerEndTimestamp);
		
		
	}
	IEnumerator voltar1()
	{
		yield return new WaitForSeconds (2);
		
	}	


	public void resetar() {
		
		
		
		unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(10);
		
		// store data
		WriteTimestamp("unbiasedTimer"+tipo.ToString(),unbiasedTimerEndTimestamp);
}
	
	void Update () {
		
		// Hours is used here rather than TotalHours, so whole days drop out: 25 hours left counts
		// as 3600 seconds.
		hora1 = unbiasedRemaining.Hours*60*60;
	minuto1 = unbiasedRemaining.Minutes*60;
	segundo1 = unbiasedRemaining.Seconds;
	
	atual = hora1+minuto1+segundo1;
	// The absolute value makes goldmine grow both while counting down and after the end: 50
	// seconds left or 50 past both give 5.
	somageral = Mathf.Abs(atual);
	goldmine = somageral*2/20;
			
			
			
		
		
			unbiasedRemaining = unbiasedTimerEndTimestamp - UnbiasedTime.Instance.Now();
	if (unbiasedRemaining.TotalSeconds > 0)
	{
		// The string keeps its last value once the end passes.
		unbiasedFormatted = String.Format("{0}:{1:D2}:{2:D2}",unbiasedRemaining.Hours, unbiasedRemaining.Minutes, unbiasedRemaining.Seconds);
	}
		
if (UnbiasedTime.Instance.IsUsingSystemTime())
{
	string timerState = "Unbiased fallback";
}
else
{
	string timerState = "Unbiased timer";
}
		
	
	}
	
	
	
	//FUNCTIONS AND DATA MANIPULATION
	
	DateTime ReadTimestamp(String key, DateTime defaultValue)
	{
		Int64 tempLong = Convert.ToInt64(PlayerPrefs.GetString(key, "0"));
		if (tempLong == 0)
		{
			return defaultValue;
		}
		return DateTime.FromBinary(tempLong);
	}

	void WriteTimestamp(String key, DateTime time)
	{
		PlayerPrefs.SetString(key, time.ToBinary().ToString());
	}
	
	public void botao() {

	}
	
	IEnumerator fecharpercentual()
	{
		yield return new WaitForSeconds (3);
		
	}
}
