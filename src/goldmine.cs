/*
 * Runs one gold mine. A saved countdown end time, kept in PlayerPrefs under "unbiasedTimer"+tipo
 * and read through UnbiasedTime, sets how much gold is ready: a tenth per second past the end,
 * capped at maxgoldprod. A tap or coletar with more than 2 ready sets pode, and Update then pays
 * coins frame by frame until its counter passes the ready amount, after which resetar restarts the
 * countdown. Every frame Update reloads state from PlayerPrefs and rewrites the per-level stats
 * table, which it reads back on later frames.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class goldmine : MonoBehaviour  {
		
		DateTime simpleTimerEndTimestamp;
		/// <summary>
		/// End of the production countdown. It is saved as a DateTime.ToBinary string so it
		/// survives restarts, and gold only accrues once the clock passes it.
		/// </summary>
		DateTime unbiasedTimerEndTimestamp;
		/// <summary>
		/// Suffix for the per-building PlayerPrefs keys, and the value written to "building" on a
		/// tap. Two mines with the same tipo share one saved state.
		/// </summary>
		public int tipo;
	 public string unbiasedFormatted;
		/// <summary>
		/// Countdown length in seconds that resetar starts after each collection; with 60, gold
		/// begins counting one minute later.
		/// </summary>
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
		/// <summary>
		/// 1 while a collection is paying out. OnMouseDown or coletar sets it, and Update clears it
		/// when the payout ends.
		/// </summary>
		public int pode;
		public GameObject efeito1;
		public GameObject construcao;
	public int construtor;
	
	/// <summary>
	/// Each builder slot reads 1 when busy. The slots are refreshed from PlayerPrefs every frame
	/// and checked in order by upgrade.
	/// </summary>
	public int builder1;
	public int builder2;
	public int builder3;
	public int builder4;
	public int builder5;

	public GameObject nopode;
	public int block;
	public GameObject efeitoevoluir;
		public int elixir;
		public int nivel;
	public float somageral;
	public float goldmine1;
	public GameObject alerta_gold;
	public GameObject basebuilding;
		public int ganhomoeda;
	public AudioSource somcoleta;
	public BoxCollider pickedbase;
	public GameObject decoleta_gold;
	public GameObject nocoleta_gold;
	 public string nomepredio;
	 public TextMesh nomeprediotx;
	 public TextMesh nomeprediotx2;
	public int custoevolucao;
	public Text custoevoulcaotx;
	
	public int maxgold;
	public float soma;
	
	public int temevolucao1;
	public int temevolucao2;
	public int temevolucao3;
	public int temevolucao4;
	public int temevolucao5;
	public int maxgoldprod;
	public int building1;

	void Awake()
	{
		
		
		
			// If no end time was saved, the key reads as "0" and the countdown starts one minute
			// from now.
			unbiasedTimerEndTimestamp = ReadTimestamp("unbiasedTimer"+tipo.ToString(), UnbiasedTime.Instance.Now().AddSeconds(60));
			
		
	}
	
	void Start () {
			block = 0;
				ganhomoeda = 0;
				pode = 0;
				
			nivel = PlayerPrefs.GetInt("nivel"+tipo);
			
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
            
			
			// Saving on pause keeps the countdown while the app is suspended. On resume the saved
			// value is read back, or a fresh one-minute default if none was stored.
			WriteTimestamp("unbiasedTimer"+tipo.ToString(),unbiasedTimerEndTimestamp);
			
			
        } else {
           
			unbiasedTimerEndTimestamp = ReadTimestamp("unbiasedTimer"+tipo.ToString(), UnbiasedTime.Instance.Now().AddSeconds(60));
			
			
        }
    }

	void OnApplicationQuit()
	{
		
		WriteTimestamp("unbiasedTimer"+tipo.ToString(),unbiasedTimerEndTimestamp);
		
	}
	
	public void addtempo()
	{
		
		
		
		
		// Pushes the end later, which takes 60 seconds off the time past it: 300 seconds past
		// becomes 240, so goldmine1 drops from 30 to 24.
		unbiasedTimerEndTimestamp = unbiasedTimerEndTimestamp.AddSeconds(60);
		
		// store data
		WriteTimestamp("unbiasedTimer"+tipo.ToString(),unbiasedTimerEndTimestamp);
		
		
	}
	IEnumerator somar1()
	{
		yield return new WaitForSeconds (0.1f);
		resetar();
		
	}
IEnumerator sumir()
	{
		
		yield return new WaitForSeconds (3);
		efeitoevoluir.SetActive(false);
		
		
	}
IEnumerator desligaefeito()
	{
		
		yield return new WaitForSeconds (2);
		efeito1.SetActive(false);
		// Clears the drag block that OnMouseDown sets, two seconds after the coin effect was
		// shown.
		PlayerPrefs.SetInt("blockdrag",0);
		
		
	}	


	public void resetar() {
		
		
		
		// Restarts from the current time, so goldmine1 falls to 0 until tempogeral seconds pass.
		unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(tempogeral);
		
		// store data
		WriteTimestamp("unbiasedTimer"+tipo.ToString(),unbiasedTimerEndTimestamp);
}
	void OnMouseDown()
	{
		
		
		
				// Marks this mine as the selected one. Every mine compares "building" with its own
				// tipo in Update to decide whether to show its collect panels.
				PlayerPrefs.SetInt("building",tipo);

			
		// goldmine1 is a tenth of the seconds past the end, so this needs more than 20 seconds
		// past it.
		if (goldmine1>2 ){
			somcoleta.GetComponent<AudioSource>().Play();
			PlayerPrefs.SetInt("blockdrag",1);
				pode = 1;
				
			}
			else
			{
				pode = 0;
			}
			
			
			
	}
	
	public void coletar()
	{
		if (goldmine1>2 ){
			somcoleta.GetComponent<AudioSource>().Play();
				pode = 1;
				
			}
			else
			{
				pode = 0;
			}
			
			
	}
	/// <summary>
	/// Only the first free slot, in order 1 to 5, is considered. If its cost can't be met, nopode
	/// is shown and no other slot is tried; with all five busy, nothing happens. On success it
	/// saves the slot under "construindo"+tipo, marks the slot and "build"+tipo busy, and saves the
	/// reduced elixir, e.g. 500 elixir and cost 150 leave 350.
	/// </summary>
	public void upgrade()
	{
		
						block = 0;
			if (builder1 == 0){
			
						if (elixir >= custoevolucao)
						{
						construtor = 1;
						PlayerPrefs.SetInt("construindo"+ tipo,construtor);
							
						PlayerPrefs.SetInt("builder1",1);
							elixir = elixir - custoevolucao;
									
								PlayerPrefs.SetInt("elixir",elixir);
						StartCoroutine(sumir());
					
						PlayerPrefs.SetInt("build"+tipo,1);
						}
						else
						{
						nopode.SetActive(true);
						}
			}
			else  if (builder2 == 0)
			{
			
						if (elixir >= custoevolucao)
						{
							construtor = 2;
						PlayerPrefs.SetInt("construindo"+ tipo,construtor);
						PlayerPrefs.SetInt("builder2",1);
								elixir = elixir - custoevolucao;
									
								PlayerPrefs.SetInt("elixir",elixir);
						StartCoroutine(sumir());
					
							PlayerPrefs.SetInt("build"+tipo,1);
						}
						else
						{
						nopode.SetActive(true);
						}
			}
		else  if (builder3 == 0)
			{
			
			if (elixir >= custoevolucao)
						{
							construtor = 3;
						PlayerPrefs.SetInt("construindo"+ tipo,construtor);
							PlayerPrefs.SetInt("builder3",1);
								elixir = elixir - custoevolucao;
									
								PlayerPrefs.SetInt("elixir",elixir);
						StartCoroutine(sumir());
					
							PlayerPrefs.SetInt("build"+tipo,1);
						}
						else
						{
						nopode.SetActive(true);
						}
			}
		else  if (builder4 == 0)
			{
			
			if (elixir >= custoevolucao)
						{
							construtor = 4;
						PlayerPrefs.SetInt("construindo"+ tipo,construtor);
							PlayerPrefs.SetInt("builder4",1);
								elixir = elixir - custoevolucao;
									
								PlayerPrefs.SetInt("elixir",elixir);
						StartCoroutine(sumir());
					
							PlayerPrefs.SetInt("build"+tipo,1);
						}
						else
						{
						nopode.SetActive(true);
						}
			}
		else  if (builder5 == 0)
			{
			
			if (elixir >= custoevolucao)
						{
							construtor = 5;
						PlayerPrefs.SetInt("construindo"+ tipo,construtor);
							PlayerPrefs.SetInt("builder5",1);
							elixir = elixir - custoevolucao;
									
								PlayerPrefs.SetInt("elixir",elixir);
						StartCoroutine(sumir());
					
							PlayerPrefs.SetInt("build"+tipo,1);
						}
						else
						{
						nopode.SetActive(true);
						}
			}
	}
	
	void Update () {
		
		// These fields are reloaded every frame, so values other scripts write to PlayerPrefs show
		// up on the next frame.
		builder1 = PlayerPrefs.GetInt("builder1");
		builder2 = PlayerPrefs.GetInt("builder2");
		builder3 = PlayerPrefs.GetInt("builder3");
		builder4 = PlayerPrefs.GetInt("builder4");
		builder5 = PlayerPrefs.GetInt("builder5");
		
		temevolucao1 = PlayerPrefs.GetInt("temevolucao1");
		temevolucao2 = PlayerPrefs.GetInt("temevolucao2");
		temevolucao3 = PlayerPrefs.GetInt("temevolucao3");
		temevolucao4 = PlayerPrefs.GetInt("temevolucao4");
		temevolucao5 = PlayerPrefs.GetInt("temevolucao5");
		
		build = PlayerPrefs.GetInt("build"+tipo);
		
		// Bonus per payout step, taken from the seconds past the end: 300 seconds gives 3.
		soma = somageral/100;
		
		moeda = PlayerPrefs.GetInt ("moeda");
		custoevolucao = PlayerPrefs.GetInt("custoevolucao"+tipo);
		custoevoulcaotx.text = custoevolucao.ToString();
		
			niveltx.text = "Level "+nivel.ToString();
			niveltx2.text = "Level "+nivel.ToString();
		
		elixir = PlayerPrefs.GetInt("elixir");
		
		building1 = PlayerPrefs.GetInt("building");
		nomeprediotx.text = nomepredio;
		nomeprediotx2.text = nomepredio;
		if (building1 == tipo)
		{
					if (goldmine1>2 ){
					decoleta_gold.SetActive(true);
					nocoleta_gold.SetActive(false);
						
					}
					else
					{
						decoleta_gold.SetActive(false);
					nocoleta_gold.SetActive(true);
					}
		}
		
				
		// While pode is 1, each frame adds 2+soma to the counter and nivel+soma coins. With
		// goldmine1 30, soma 3 and nivel 2, the counter runs 0, 5, … 30 over seven frames, paying
		// 5 coins each, 35 in all. At 35 it passes 30 and the payout ends.
		if (pode == 1){
		
		if (ganhomoeda<=(int)goldmine1) {
					ganhomoeda = ganhomoeda+2+(int)soma;
					moeda = moeda+nivel+(int)soma;
					PlayerPrefs.SetInt("moeda",moeda);
					efeito1.SetActive(true);
				StartCoroutine(desligaefeito());	
				}
				else
				{
					ganhomoeda = 0;
					pode = 0;
					resetar();
				}
				}
		
		
		nivel = PlayerPrefs.GetInt("nivel"+tipo);
		
		


			
			
			

		// Uses the previous frame's remaining time, which is recomputed further down. Whole hours
		// count, days included, so 25 hours counts as 90000 seconds.
		hora1 = (int)unbiasedRemaining.TotalHours*60*60;
	// Past the end the span is negative and so are its parts: 5 minutes over gives Minutes -5 and
	// minuto1 -300.
	minuto1 = unbiasedRemaining.Minutes*60;
	segundo1 = unbiasedRemaining.Seconds;
	
	atual = hora1+minuto1+segundo1;
	// Only the time past the end counts: 300 seconds past it gives somageral 300 and goldmine1
	// 30; while the countdown runs, nothing is ready.
	somageral = Mathf.Max(0, -atual);
	goldmine1 = somageral*2/20;
	
	// maxgoldprod comes from the previous frame's read below, so a level change reaches the cap
	// one frame later. At 0 the cap leaves nothing to collect.
	if (goldmine1 > maxgoldprod){
			
			
			goldmine1 = maxgoldprod;
			
			
		}
	// The alert shows only with gold ready, basebuilding inactive and "build"+tipo not 1.
	if (goldmine1 >2 ){
		if (basebuilding.gameObject.active == false)
		{
					if (build != 1)
					{
						alerta_gold.SetActive(true);
					}
					else
					{
						alerta_gold.SetActive(false);
					}
		}
		else
		{
					alerta_gold.SetActive(false);
		}

				
		
	}
	else
	{
		pickedbase.enabled = true;
		alerta_gold.SetActive(false);
	}
			
			
			
		maxgoldprod = PlayerPrefs.GetInt("maxgoldprod"+tipo);
		
		// Each level writes maxgoldprod, hitpoint, custoevolucao, tempobuild and xpbonus under
		// this tipo. Levels 12 and up share the last row, and a level of 0 or less writes nothing,
		// leaving earlier values or 0.
		if (nivel == 1){
			PlayerPrefs.SetInt ("maxgoldprod"+tipo,500);
			PlayerPrefs.SetInt ("hitpoint"+tipo,400); 
			PlayerPrefs.SetInt ("custoevolucao"+tipo,150);
			PlayerPrefs.SetFloat ("tempobuild"+tipo,60);
			PlayerPrefs.SetInt ("xpbonus"+tipo,7);
			}
			
		if (nivel == 2){
			PlayerPrefs.SetInt ("maxgoldprod"+tipo,1000);
			PlayerPrefs.SetInt ("hitpoint"+tipo,450); 
			PlayerPrefs.SetInt ("custoevolucao"+tipo,300);
			PlayerPrefs.SetFloat ("tempobuild"+tipo,300);
			PlayerPrefs.SetInt ("xpbonus"+tipo,17);
			}	
		if (nivel == 3){
			PlayerPrefs.SetInt ("maxgoldprod"+tipo,1500);
			PlayerPrefs.SetInt ("hitpoint"+tipo,500);
			PlayerPrefs.SetInt ("custoevolucao"+tipo,700);
		
			PlayerPrefs.SetFloat ("tempobuild"+tipo,900);
			PlayerPrefs.SetInt ("xpbonus"+tipo,30);
			}
			
		if (nivel == 4){
			PlayerPrefs.SetInt ("maxgoldprod"+tipo,2500);
			PlayerPrefs.SetInt ("hitpoint"+tipo,550); 
			PlayerPrefs.SetInt ("custoevolucao"+tipo,1400);
			PlayerPrefs.SetFloat ("tempobuild"+tipo,3600);
			PlayerPrefs.SetInt ("xpbonus"+tipo,60);
			}
		if (nivel == 5){
			PlayerPrefs.SetInt ("maxgoldprod"+tipo,10000);
			PlayerPrefs.SetInt ("hitpoint"+tipo,590); 
			PlayerPrefs.SetInt ("custoevolucao"+tipo,3000);
			PlayerPrefs.SetFloat ("tempobuild"+tipo,7200);
			PlayerPrefs.SetInt ("xpbonus"+tipo,84);
			}
		if (nivel == 6){
			PlayerPrefs.SetInt ("maxgoldprod"+tipo,20000);
			PlayerPrefs.SetInt ("hitpoint"+tipo,610); 
			PlayerPrefs.SetInt ("custoevolucao"+tipo,7000);
			PlayerPrefs.SetFloat ("tempobuild"+tipo,21600);
			PlayerPrefs.SetInt ("xpbonus"+tipo,146);
			}
		if (nivel == 7){
			PlayerPrefs.SetInt ("maxgoldprod"+tipo,30000);
			PlayerPrefs.SetInt ("hitpoint"+tipo,630); 
			PlayerPrefs.SetInt ("custoevolucao"+tipo,14000);
			PlayerPrefs.SetFloat ("tempobuild"+tipo,43200);
			PlayerPrefs.SetInt ("xpbonus"+tipo,207);
			}
		if (nivel == 8){
			PlayerPrefs.SetInt ("maxgoldprod"+tipo,50000);
			PlayerPrefs.SetInt ("hitpoint"+tipo,660); 
			PlayerPrefs.SetInt ("custoevolucao"+tipo,28000);
			PlayerPrefs.SetFloat ("tempobuild"+tipo,86400);
			PlayerPrefs.SetInt ("xpbonus"+tipo,293);
			}
		if (nivel == 9){
			PlayerPrefs.SetInt ("maxgoldprod"+tipo,75000);
			PlayerPrefs.SetInt ("hitpoint"+tipo,680); 
			PlayerPrefs.SetInt ("custoevolucao"+tipo,56000);
			PlayerPrefs.SetFloat ("tempobuild"+tipo,172800);
			PlayerPrefs.SetInt ("xpbonus"+tipo,415);
			}
		if (nivel == 10){
			PlayerPrefs.SetInt ("maxgoldprod"+tipo,100000);
			PlayerPrefs.SetInt ("hitpoint"+tipo,710); 
			PlayerPrefs.SetInt ("custoevolucao"+tipo,84000);
			PlayerPrefs.SetFloat ("tempobuild"+tipo,259200);
			PlayerPrefs.SetInt ("xpbonus"+tipo,509);
			}
		if (nivel == 11){
			PlayerPrefs.SetInt ("maxgoldprod"+tipo,150000);
			PlayerPrefs.SetInt ("hitpoint"+tipo,750); 
			PlayerPrefs.SetInt ("custoevolucao"+tipo,168000);
			PlayerPrefs.SetFloat ("tempobuild"+tipo,345600);
			PlayerPrefs.SetInt ("xpbonus"+tipo,587);
			}
		if (nivel >= 12){
			PlayerPrefs.SetInt ("maxgoldprod"+tipo,200000);
			PlayerPrefs.SetInt ("hitpoint"+tipo,840); 
			PlayerPrefs.SetInt ("custoevolucao"+tipo,336000);
			PlayerPrefs.SetFloat ("tempobuild"+tipo,432000);
			PlayerPrefs.SetInt ("xpbonus"+tipo,657);
			}



		
			// Positive while counting down, negative once the end has passed; the next frame's
			// totals use this value.
			unbiasedRemaining = unbiasedTimerEndTimestamp - UnbiasedTime.Instance.Now();
	if (unbiasedRemaining.TotalSeconds > 0)
	{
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
		// A missing key gives "0" and so the default. A stored string that isn't a number makes
		// Convert throw.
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
	
	IEnumerator fecharpercentual()
	{
		yield return new WaitForSeconds (3);
		
	}
}
