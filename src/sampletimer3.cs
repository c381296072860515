/*
 * Runs a persisted countdown for one building slot chosen by tipo, measured with UnbiasedTime and
 * saved as a binary DateTime under "novotempo"+tipo so it continues across sessions. Awake
 * restores the end time, and Update polls PlayerPrefs every frame, redraws the remaining time, the
 * progress bar and the gem price, and handles expiry. Expiry, or a paid concluir, adds one to the
 * shared tropa counter for this tipo and latches block so it counts once. If more units are
 * queued, resetar restarts the timer; otherwise desligartela is hidden.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class sampletimer3 : MonoBehaviour {

	public AudioSource concluiraudio;

	/// <summary>
	/// Only written, never overwritten in place.
	/// </summary>
	DateTime simpleTimerEndTimestamp;
	/// <summary>
	/// End of the running countdown. It is restarted by resetar, pushed forward by addtempoQuarto
	/// and always persisted through WriteTimestamp.
	/// </summary>
	DateTime unbiasedTimerEndTimestamp;

	public Text tempo1;
	public int heroblock;
	public int tipo;
	public string unbiasedFormatted;
	public float tempogeral1;
	public TimeSpan unbiasedRemaining;
	public float valordabarra1;


	public int hora1;
	public int segundo1;
	public int minuto1;

	public float atual;
	public float percentual;
	public float percentual4;

	public int tipo2;

	public GameObject desligartela;

	public float ganho;

	public int xp;
	public int build1;
	public int pode;
	public int totalboneco;
	public int gema;
	public Text custotx;
	public float somageral;

	public int moeda;

	public Image barrasobe;
	public float somax;

	public int elixir;

	public float valorpraconcluir;

	public int custo;
	public Text valorpraconcluirtx;
	public int nivel;
	/// <summary>
	/// Latch that stops a finished countdown from counting again. Completion sets it to 1, and only
	/// resetar clears it.
	/// </summary>
	public int podeser;
	public int block;

	public int tropa0;
	public int tropa1;
	public int tropa2;
	public int tropa3;
	public int tropa4;
	public int tropa5;
	public int tropa6;
	public int tropa7;
	public int tropa8;
	public int tropa9;

	public int treinadas;
	public int totaltropas;

	public float tempogeralboneco;


	void Awake(){

		tempogeral1 = PlayerPrefs.GetFloat ("tempoheroblock" + tipo);
		// With no saved key, the countdown starts fresh at now plus the slot's duration, which is
		// read from PlayerPrefs just before.
		unbiasedTimerEndTimestamp = ReadTimestamp("novotempo"+ tipo.ToString(), UnbiasedTime.Instance.Now().AddSeconds(tempogeral1));			
		totalboneco = PlayerPrefs.GetInt ("totalboneco" + tipo);
		block = PlayerPrefs.GetInt ("block" + tipo);
	}





	void Start () 
	{

		tempogeral1 = PlayerPrefs.GetFloat ("tempoheroblock" + tipo);
		totalboneco = PlayerPrefs.GetInt ("totalboneco" + tipo);
		StartCoroutine (checar());

		tempogeral1 = 100;
	}

	IEnumerator checar(){
		yield return new WaitForSeconds(0.5f);




	}
	/// <summary>
	/// Moves the end time later by somageral, the seconds already elapsed in Update, and saves it
	/// so a reload keeps the change.
	/// </summary>
	public void addtempoQuarto(){
		unbiasedTimerEndTimestamp = unbiasedTimerEndTimestamp.AddSeconds(somageral);			
		WriteTimestamp("novotempo" + tipo.ToString(), unbiasedTimerEndTimestamp);
	}
	/// <summary>
	/// Starts the next unit only while the shared treinadas count is below totaltropas. Otherwise
	/// block stays 1 and the slot sits idle after completion.
	/// </summary>
	public  void resetar(){
		if (treinadas < totaltropas) {

			block = 0;
			PlayerPrefs.SetInt ("block" + tipo, block);
			pode = 1;
			tempogeral1 = PlayerPrefs.GetFloat ("tempoheroblock" + tipo);	

			// Total time for every queued unit, e.g. 3 queued × 60 s = 180 s.
			tempogeralboneco = totalboneco * tempogeral1;
			unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(tempogeral1);			
			WriteTimestamp("novotempo"+ tipo.ToString(), unbiasedTimerEndTimestamp);
		}
	}

	/// <summary>
	/// Instant finish paid in gems. If gema is below custo nothing happens at all. Otherwise it
	/// marks build as 2, raises nivel and then runs the same completion steps as an expired timer
	/// if block is clear.
	/// </summary>
	public void concluir(){

		if (gema >= custo) {
			gema = gema - custo;
			PlayerPrefs.SetInt ("gema", gema);
			PlayerPrefs.SetInt ( "build" + tipo, 2);
			concluiraudio.GetComponent<AudioSource>().Play();

			nivel = nivel + 1;
			PlayerPrefs.SetInt ("nivel" + tipo, nivel);

			StartCoroutine(sumir());

			// block is still 0 when the timer has not yet expired, so paying counts the unit now.
			// Update will not count it again because block becomes 1.
			if (block == 0) {
				if (tipo == 0) {	
					tropa0 = tropa0 + 1;
					PlayerPrefs.SetInt ("tropa0", tropa0);
					StartCoroutine(sumir());
				}
				if (tipo == 1) {	
					tropa1 = tropa1 + 1;
					PlayerPrefs.SetInt ("tropa1", tropa1);
					StartCoroutine(sumir());
				}
				if (tipo == 2) {	
					tropa2 = tropa2 + 1;
					PlayerPrefs.SetInt ("tropa2", tropa2);
					StartCoroutine(sumir());
				}
				if (tipo == 3) {	
					tropa3 = tropa3 + 1;
					PlayerPrefs.SetInt ("tropa3", tropa3);
					StartCoroutine(sumir());
				}
				if (tipo == 4) {	
					tropa4 = tropa4 + 1;
					PlayerPrefs.SetInt ("tropa4", tropa4);
					StartCoroutine(sumir());
				}
				if (tipo == 5) {	
					tropa5 = tropa5 + 1;
					PlayerPrefs.SetInt ("tropa5", tropa5);
					StartCoroutine(sumir());
				}
				if (tipo == 6) {	
					tropa6 = tropa6 + 1;
					PlayerPrefs.SetInt ("tropa6", tropa6);
					StartCoroutine(sumir());
				}
				if (tipo == 7) {	
					tropa7 = tropa7 + 1;
					PlayerPrefs.SetInt ("tropa7", tropa7);
					StartCoroutine(sumir());
				}
				if (tipo == 8) {	
					tropa8 = tropa8 + 1;
					PlayerPrefs.SetInt ("tropa8", tropa8);
					StartCoroutine(sumir());
				}
				if (tipo == 9) {	
					tropa9 = tropa9 + 1;
					PlayerPrefs.SetInt ("tropa9", tropa9);
					StartCoroutine(sumir());
				}
				block = 1;
				PlayerPrefs.SetInt ("block" + tipo, block);
				// totalboneco is the queue for this slot. Its saved value drops by one before
				// resetar restarts the timer.
				if (totalboneco > 0) {
					concluiraudio.GetComponent<AudioSource>().Play();
					totalboneco = totalboneco - 1;
					PlayerPrefs.SetInt ("totalboneco" + tipo, totalboneco);
					resetar ();
				} else {
					desligartela.SetActive (false);
				}
			
			}
		} else {
		}

	}
	IEnumerator sumir(){	
		yield return new WaitForSeconds(5f);

	}
	/// <summary>
	/// PlayerPrefs is read back each frame, so other components' writes show up here. Any local
	/// change must be saved at once or the next frame will overwrite it.
	/// </summary>
	void Update () 
	{
		custotx.text = custo.ToString();
		totaltropas = PlayerPrefs.GetInt ("totaltropas");
		treinadas = PlayerPrefs.GetInt ("treinadas");
		tropa0 = PlayerPrefs.GetInt ("tropa0");
		tropa1 = PlayerPrefs.GetInt ("tropa1");
		tropa2 = PlayerPrefs.GetInt ("tropa2");
		tropa3 = PlayerPrefs.GetInt ("tropa3");
		tropa4 = PlayerPrefs.GetInt ("tropa4");
		tropa5 = PlayerPrefs.GetInt ("tropa5");
		tropa6 = PlayerPrefs.GetInt ("tropa6");
		tropa7 = PlayerPrefs.GetInt ("tropa7");
		tropa8 = PlayerPrefs.GetInt ("tropa8");
		tropa9 = PlayerPrefs.GetInt ("tropa9");

		// Uses last frame's totalboneco and tempogeral1, because both are reloaded only on the
		// next lines.
		tempogeralboneco = totalboneco * tempogeral1;
		totalboneco = PlayerPrefs.GetInt ("totalboneco" + tipo);

		tempogeral1 = PlayerPrefs.GetFloat ("tempoheroblock" + tipo);

		xp = PlayerPrefs.GetInt ("xp");
		nivel = PlayerPrefs.GetInt ("nivel" + tipo);
		podeser = PlayerPrefs.GetInt ("podeser" + tipo);

		build1 = PlayerPrefs.GetInt ("build" + tipo);
		gema = PlayerPrefs.GetInt ("gema");
		moeda = PlayerPrefs.GetInt ("moeda");
		elixir = PlayerPrefs.GetInt ("elixir");



		// Gem cost is two gems per half hour of slot duration, truncated, with a floor of 2. For
		// example, 7200 s gives 4 and costs 8, and 180 s gives 0.1, which is clamped to 1 and
		// costs 2.
		valorpraconcluir = (2 * tempogeral1)/3600;
		if(valorpraconcluir < 1){
			valorpraconcluir = 1;
		}
		custo = 2 * (int)valorpraconcluir;
		valorpraconcluirtx.text = custo.ToString();





		// Rebuilds seconds left from the Hours, Minutes and Seconds parts of last frame's
		// unbiasedRemaining, so the Days part is not included.
		hora1 = unbiasedRemaining.Hours * 60 * 60;
		minuto1 = unbiasedRemaining.Minutes * 60;
		segundo1 = unbiasedRemaining.Seconds;

		atual = hora1 + minuto1 + segundo1;

		// Worked example for a 60 s slot with 15 s left: percentual 25 (remaining), somageral 45 s
		// elapsed, valordabarra1 0.25 and somax 75 (elapsed percent).
		percentual = (atual * 100) / tempogeral1;

		somageral = tempogeral1 - atual;
		// The bar gets the value computed in the previous frame, because valordabarra1 is updated
		// only after this assignment.
		barrasobe.fillAmount = valordabarra1;
		valordabarra1 = atual / tempogeral1 ;

		somax = (100*somageral) / tempogeral1;

		// Refreshed after the figures above, so those figures lag this value by one frame.
		unbiasedRemaining = (unbiasedTimerEndTimestamp - UnbiasedTime.Instance.Now());

		if (unbiasedRemaining.TotalSeconds > 0)
		{
			unbiasedFormatted = string.Format("{0}:{1:D2}:{2:D2}", unbiasedRemaining.Hours, unbiasedRemaining.Minutes, unbiasedRemaining.Seconds);
			tempo1.text = unbiasedFormatted;
		}
		else
		{
			tempo1.text = "Completed!";
			// Only one tropa key changes, picked by tipo from 0 to 9. Any other tipo counts
			// nothing but still sets the latch.
			if (block == 0) {
				if (tipo == 0) {	
					tropa0 = tropa0 + 1;
					PlayerPrefs.SetInt ("tropa0", tropa0);
					StartCoroutine(sumir());
				}
				if (tipo == 1) {	
					tropa1 = tropa1 + 1;
					PlayerPrefs.SetInt ("tropa1", tropa1);
					StartCoroutine(sumir());
				}
				if (tipo == 2) {	
					tropa2 = tropa2 + 1;
					PlayerPrefs.SetInt ("tropa2", tropa2);
					StartCoroutine(sumir());
				}
				if (tipo == 3) {	
					tropa3 = tropa3 + 1;
					PlayerPrefs.SetInt ("tropa3", tropa3);
					StartCoroutine(sumir());
				}
				if (tipo == 4) {	
					tropa4 = tropa4 + 1;
					PlayerPrefs.SetInt ("tropa4", tropa4);
					StartCoroutine(sumir());
				}
				if (tipo == 5) {	
					tropa5 = tropa5 + 1;
					PlayerPrefs.SetInt ("tropa5", tropa5);
					StartCoroutine(sumir());
				}
				if (tipo == 6) {	
					tropa6 = tropa6 + 1;
					PlayerPrefs.SetInt ("tropa6", tropa6);
					StartCoroutine(sumir());
				}
				if (tipo == 7) {	
					tropa7 = tropa7 + 1;
					PlayerPrefs.SetInt ("tropa7", tropa7);
					StartCoroutine(sumir());
				}
				if (tipo == 8) {	
					tropa8 = tropa8 + 1;
					PlayerPrefs.SetInt ("tropa8", tropa8);
					StartCoroutine(sumir());
				}
				if (tipo == 9) {	
					tropa9 = tropa9 + 1;
					PlayerPrefs.SetInt ("tropa9", tropa9);
					StartCoroutine(sumir());
				}
				block = 1;
				PlayerPrefs.SetInt ("block" + tipo, block);
				if (totalboneco > 0) {
					concluiraudio.GetComponent<AudioSource>().Play();
					totalboneco = totalboneco - 1;
					PlayerPrefs.SetInt ("totalboneco" + tipo, totalboneco);
					resetar ();
				} else {
					desligartela.SetActive (false);
				}
			}

		}
		string status;
		if (UnbiasedTime.Instance.IsUsingSystemTime())
		{
			status = "Unbiased fallback";
		}
		else
		{
			status = "Unbiased timer";
		}

	}

	/// <summary>
	/// Reads a DateTime stored by WriteTimestamp. A missing key parses as 0 and yields
	/// defaultValue. Any non-numeric string makes Convert.ToInt64 throw a FormatException.
	/// </summary>
	private DateTime ReadTimestamp(string key, DateTime defaultValue)
	{
		long result = Convert.ToInt64(PlayerPrefs.GetString(key, "0"));

		if (result == 0) { return defaultValue; }

		return DateTime.FromBinary(result);
	}

	private void WriteTimestamp(string key, DateTime time)
	{
		PlayerPrefs.SetString(key, time.ToBinary().ToString());
	}

}
