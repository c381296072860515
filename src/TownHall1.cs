/*
 * Tracks a per-building countdown and upgrade level, storing both in PlayerPrefs under keys
 * suffixed with tipo. Awake loads the countdown's end time, pause and quit save it, resetar
 * restarts it and addtempo extends it. Each frame, Update re-reads coins, upgrade cost and level
 * from PlayerPrefs, refreshes the labels, turns the remaining time into a seconds total and writes
 * the gold cap for the current level. upgrade spends the coins that Update last loaded, then
 * raises the level and the cost.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.SceneManagement; 

public class TownHall1 : MonoBehaviour {

	private DateTime simpleTimerEndTimestamp;
	private DateTime unbiasedTimerEndTimestamp;
	public int tipo;

    
	public string unbiasedFormatted;

    public float tempogeral;
	public TimeSpan unbiasedRemaining;
	public int hora1;
	public int segundo1;
	public int minuto1;
	public float atual;
	public TextMesh niveltx; 
	public TextMesh niveltx2; 
	public int build;
    public float ganho;
    public int moeda;
    public int nivel;


	public int pode;
    public GameObject efeito1;
    public GameObject efeitoevoluir;

	public int elixir;

	public float somageral;

	public float goldmine1;


	public int ganhomoeda;
	public AudioSource somcoleta;

	public BoxCollider pickedbase;

	public string nomepredio;
	public TextMesh nomeprediotx;
	public TextMesh nomeprediotx2;

    public int custoevolucao;
    public Text custoevoulcaotx;

    public int maxgold;
    public float soma;
    public int building1;

	void Awake() {
		
		// With no stored timestamp, the countdown defaults to ending 60 seconds from now, measured
		// on the UnbiasedTime clock.
		unbiasedTimerEndTimestamp = ReadTimestamp("unbiasedTimer"+tipo, UnbiasedTime.Instance.Now().AddSeconds(60));
	}
	// Use this for initialization
	void Start () {

		ganhomoeda = 0;
        pode = 0;
        // Reads the unsuffixed key, while checar and Update use the key suffixed with tipo.
        nivel = PlayerPrefs.GetInt("nivel");

        StartCoroutine(checar());
    }

    IEnumerator checar()
    {
        yield return new WaitForSeconds(1);

        // If the unsuffixed level is zero or below, one second after Start the level for this tipo
        // is set to 1.
        if(nivel <= 0)
        {
            PlayerPrefs.SetInt("nivel"+tipo, 1);
        }

        
    }

    //Write the end time of the timer when closing the app or putting it into the background.
    void OnApplicationPause(bool paused) {
        // Saving on pause and reloading on resume keeps the end time fixed in absolute time, so
        // the countdown keeps running while the app is in the background.
        if(paused) {
            WriteTimestamp("unbiasedTimer" + tipo, unbiasedTimerEndTimestamp);
        }
        else {
            unbiasedTimerEndTimestamp = ReadTimestamp("unbiasedTimer"+tipo, UnbiasedTime.Instance.Now().AddSeconds(60));
        }
    }

    void OnApplicationQuit() {
        WriteTimestamp("unbiasedTimer" + tipo, unbiasedTimerEndTimestamp);
    }


	public void addtempo()
	{
		// Pushes the current end time 60 seconds later and persists it at once.
		unbiasedTimerEndTimestamp = unbiasedTimerEndTimestamp.AddSeconds(60);
		WriteTimestamp("unbiasedTimer" + tipo, unbiasedTimerEndTimestamp);
	}


	IEnumerator somar1()
	{
		yield return new WaitForSeconds(0.1f);

		resetar();

	}

    IEnumerator sumir()
    {
        yield return new WaitForSeconds(3);

        efeitoevoluir.SetActive(false);
    }

    IEnumerator desligaefeito()
	{
		yield return new WaitForSeconds(2);
        efeito1.SetActive(false);
		PlayerPrefs.SetInt("blockdrag", 0);
      

    }



    public void resetar()
    {
        // Restarts the countdown so it ends tempogeral seconds from now.
        unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(tempogeral);
        WriteTimestamp("unbiasedTimer" + tipo, unbiasedTimerEndTimestamp);
    }

    void OnMouseDown()
    {
        // Records which building was tapped and sets blockdrag, which desligaefeito sets back to 0
        // after two seconds.
        PlayerPrefs.SetInt("building", tipo);
        PlayerPrefs.SetInt("blockdrag", 1);


    }

	public void upgrade()
	{
		

		build = PlayerPrefs.GetInt("build" + tipo);
        


            if (moeda >= custoevolucao )
            {
            efeitoevoluir.SetActive(true);
                moeda = moeda - custoevolucao;
                PlayerPrefs.SetInt("moeda", moeda);
                nivel = nivel + 1;
                PlayerPrefs.SetInt("nivel" + tipo, nivel);

                StartCoroutine(sumir());


            // The cost is multiplied by the new level: a cost of 100 becomes 200 on reaching level
            // 2, then 600 on reaching level 3. Update reloads the cost from PlayerPrefs every
            // frame, so only the stored value lasts.
            custoevolucao = custoevolucao * nivel;

                PlayerPrefs.SetInt("custoevolucao" + tipo, custoevolucao);
            }
       
    }
	// Update is called once per frame
	void Update () {

		// soma and the hour, minute and second fields use values from the previous frame, because
		// somageral and unbiasedRemaining are only refreshed further down.
		soma = somageral / 100;

        moeda = PlayerPrefs.GetInt("moeda");
        maxgold = PlayerPrefs.GetInt("maxgold");

        custoevolucao = PlayerPrefs.GetInt("custoevolucao" + tipo);

		custoevoulcaotx.text = custoevolucao.ToString();


        niveltx.text = "Level " + nivel.ToString();
        elixir = PlayerPrefs.GetInt("elixir");
		building1 = PlayerPrefs.GetInt ("building");

		nomeprediotx.text = nomepredio;

		nivel = PlayerPrefs.GetInt("nivel" + tipo);

		hora1 = unbiasedRemaining.Hours*60*60;
		minuto1 = unbiasedRemaining.Minutes * 60;
		segundo1 = unbiasedRemaining.Seconds;



		// Remaining time of 1 h 2 min 5 s gives 3600 + 120 + 5 = 3725 seconds, so goldmine1
		// becomes 3725 * 2 / 20 = 372.5.
		atual = hora1 + minuto1 + segundo1;

		somageral = Mathf.Abs (atual);

		goldmine1 = (somageral * 2)/20;



		// Levels 1 to 10 each map to a fixed cap, levels 11 and above share 2000000, and a level
		// of 0 or below writes nothing.
		if(nivel == 1)
		{
			PlayerPrefs.SetInt("maxgold" + tipo, 1000);
		}

		if (nivel == 2) {
			PlayerPrefs.SetInt("maxgold" + tipo, 2500);
		}
		if (nivel == 3) {
			PlayerPrefs.SetInt("maxgold" + tipo, 5000);
		}
        if (nivel == 4)
        {
            PlayerPrefs.SetInt("maxgold" + tipo, 50000);
        }
        if (nivel == 5)
        {
            PlayerPrefs.SetInt("maxgold" + tipo, 100000);
        }
        if (nivel == 6)
        {
            PlayerPrefs.SetInt("maxgold" + tipo, 150000);
        }
        if (nivel == 7)
        {
            PlayerPrefs.SetInt("maxgold" + tipo, 350000);
        }
        if (nivel == 8)
        {
            PlayerPrefs.SetInt("maxgold" + tipo, 500000);
        }
        if (nivel == 9)
        {
            PlayerPrefs.SetInt("maxgold" + tipo, 750000);
        }
        if (nivel == 10)
        {
            PlayerPrefs.SetInt("maxgold" + tipo, 1000000);
        }
        if (nivel >= 11)
        {
            PlayerPrefs.SetInt("maxgold" + tipo, 2000000);
        }



        unbiasedRemaining = unbiasedTimerEndTimestamp - UnbiasedTime.Instance.Now();
			
        // Hours are not zero-padded, so 1 h 2 min 5 s shows as 1:02:05; once time runs out, the
        // last text stays unchanged.
        if (unbiasedRemaining.TotalSeconds > 0) { // If the timer is still running...
			unbiasedFormatted = string.Format("{0}:{1:D2}:{2:D2}", unbiasedRemaining.Hours, unbiasedRemaining.Minutes, unbiasedRemaining.Seconds);				
        }
		
	}
		
    /// <summary>
    /// Retrieve a timestamp/DateTime from PlayerPrefs.
    /// </summary>
    /// <param name="key">Key under which the value is stored in PlayerPrefs.</param>
    /// <param name="defaultValue">DateTime to return if the key doesn't exist in PlayerPrefs.</param>
    /// <returns></returns>
    DateTime ReadTimestamp(string key, DateTime defaultValue) {
        // Timestamps are stored as the string form of DateTime.ToBinary; a missing key reads as 0
        // and yields defaultValue.
        long binaryTimestamp = Convert.ToInt64(PlayerPrefs.GetString(key, "0"));
        if(binaryTimestamp == 0)
            return defaultValue;
        else
            return DateTime.FromBinary(binaryTimestamp);
    }

    /// <summary>
    /// Write a timestamp/DateTime to PlayerPrefs.
    /// </summary>
    /// <param name="key">Key under which to store the value in PlayerPrefs.</param>
    /// <param name="time">DateTime to store.</param>
    void WriteTimestamp(string key, DateTime time) {
        PlayerPrefs.SetString(key, time.ToBinary().ToString());
    }

	

	IEnumerator fecharpercentual()
	{
		yield return new WaitForSeconds(3);
	}
}
