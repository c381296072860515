/*
 * Runs one resource building. Its output grows with the time that has passed since a saved end
 * timestamp, and its PlayerPrefs keys include tipo. Awake and the pause and quit handlers load and
 * save that timestamp. Update turns the time past it into goldmine1, the amount ready, capped by
 * maxelixirprod, and shows or hides the alert and collect objects. A click or coletar sets pode;
 * Update then adds elixir to the shared "elixir" key over several frames, and resetar restarts the
 * countdown from tempogeral. upgrade spends "moeda" and claims one of five shared builder slots,
 * and Update rewrites the per-level stats every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class elixirmine : MonoBehaviour
{
	System.DateTime simpleTimerEndTimestamp;
	/// <summary>
	/// End of the countdown, stored under "unbiasedTimer" plus tipo, so each tipo keeps its own
	/// timer.
	/// </summary>
	System.DateTime unbiasedTimerEndTimestamp;
	public int tipo;

	public string unbiasedFormatted;
    public float tempogeral;
    /// <summary>
    /// Set near the end of Update, so the fields derived from it earlier in Update use the previous
    /// frame's value.
    /// </summary>
    public System.TimeSpan unbiasedRemaining;
	public int hora1, segundo1, minuto1;
	public float atual;
	public TextMesh niveltx, niveltx2;
	public int build;
	public float ganho;
	 public int moeda;
	public int pode;
	public GameObject efeito1,construcao;
	public int construtor;
	public int builder1,builder2,builder3,builder4,builder5;
	public GameObject nopode, efeitoevoluir;
	public int elixir;
	public int nivel;
	public float somageral;
	/// <summary>
	/// Amount ready to collect: one unit per 10 seconds past the end timestamp, capped at
	/// maxelixirprod; a value above 2 counts as ready.
	/// </summary>
	public float goldmine1;
	public GameObject alerta_gold;
	public GameObject basebuilding;

	public int ganhomoeda;
	public AudioSource somcoleta;
	public BoxCollider pickedbase;
	
	public GameObject decoleta_gold, nocoleta_gold;
	public string nomepredio;
	public TextMesh nomeprediotx,nomeprediotx2;
	public int custoevolucao;
	public Text custoevoulcaotx;
	public int maxelixirprod;
	public float soma;
	public int building1;

	void Awake()
	{
		// With no saved value, the first countdown ends 60 seconds from now.
		unbiasedTimerEndTimestamp = ReadTimestamp("unbiasedTimer"+tipo.ToString(),UnbiasedTime.Instance.Now().AddSeconds(60));
		
	}

	void Start ()
	{
	
		ganhomoeda = 0;
		pode = 0;
		nivel = PlayerPrefs.GetInt("nivel"+tipo);
		StartCoroutine(checar());
		

	}
    
    IEnumerator checar()
	{

		yield return new WaitForSeconds(1);
	

	}
	
	void OnApplicationPause(bool paused)
	{
		if (paused)
		{
			// Saved on pause, so time spent in the background still counts toward production after
			// resume.
			WriteTimestamp("unbiasedTimer"+tipo.ToString(),unbiasedTimerEndTimestamp);
		}
		else
		{
			unbiasedTimerEndTimestamp = ReadTimestamp("unbiasedTimer"+tipo.ToString(),UnbiasedTime.Instance.Now().AddSeconds(60));
		}
	}
	
	void OnApplicationQuit()
	{
		WriteTimestamp("unbiasedTimer"+tipo.ToString(),unbiasedTimerEndTimestamp);
	}
	public void addtempo(){
		// Moves the end 60 seconds later, which either lengthens the countdown or takes 60
		// seconds, six units, off what is ready.
		unbiasedTimerEndTimestamp = unbiasedTimerEndTimestamp.AddSeconds(60);
		WriteTimestamp("unbiasedTimer"+tipo.ToString(),unbiasedTimerEndTimestamp);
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
		yield return new WaitForSeconds(2f);
		efeito1.SetActive(false);
		PlayerPrefs.SetInt("blockdrag",0);
	}
	

	public void resetar()
	{
		// Nothing is ready again until tempogeral seconds pass, plus the 20 seconds past the end
		// needed for goldmine1 to exceed 2.
		unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(tempogeral);
		
		WriteTimestamp("unbiasedTimer"+tipo.ToString(),unbiasedTimerEndTimestamp);
		
	}

	void OnMouseDown(){

		// Recorded before the ready check, so Update shows this building's collect or no-collect
		// object even when nothing is ready.
		PlayerPrefs.SetInt("building",tipo);
		if (goldmine1 > 2){
			somcoleta.GetComponent<AudioSource> ().Play ();
				// Blocks dragging during collection; desligaefeito clears it 2 seconds after a
				// collecting frame.
				PlayerPrefs.SetInt("blockdrag",1);
			pode = 1;
		}else{
			pode = 0;
		}


	}

	public void coletar(){
		// Same as a click, but leaves the selected building and the drag block unchanged.
		if (goldmine1 > 2){
			somcoleta.GetComponent<AudioSource> ().Play ();
			pode = 1;
		}else{
			pode = 0;
		}
		



	}

	public void upgrade(){

		// Takes the first free slot of five, in order. When all five are busy nothing happens;
		// when coins fall short only nopode is shown.
		if (builder1 == 0){
			if (moeda >= custoevolucao){
				construtor = 1;
				// Stores which slot, 1 to 5, this building holds.
				PlayerPrefs.SetInt("construindo"+tipo,construtor);
				PlayerPrefs.SetInt("builder1",1);
				moeda = moeda-custoevolucao;
				PlayerPrefs.SetInt("moeda",moeda);
				
				StartCoroutine(sumir());
				PlayerPrefs.SetInt("build"+tipo,1);
			}else{
				nopode.SetActive(true);
			}
		
		}else if (builder2 == 0){
			if (moeda >= custoevolucao){
				construtor = 2;
				PlayerPrefs.SetInt("construindo"+tipo,construtor);
				PlayerPrefs.SetInt("builder2",1);
				moeda = moeda-custoevolucao;
				PlayerPrefs.SetInt("moeda",moeda);
			
				StartCoroutine(sumir());
				PlayerPrefs.SetInt("build"+tipo,1);
			}else{
				nopode.SetActive(true);
			}
		}
		else if (builder3 == 0){
			if (moeda >= custoevolucao){
				construtor = 3;
				PlayerPrefs.SetInt("construindo"+tipo,construtor);
				PlayerPrefs.SetInt("builder3",1);
				moeda = moeda-custoevolucao;
				PlayerPrefs.SetInt("moeda",moeda);
			
				StartCoroutine(sumir());
				PlayerPrefs.SetInt("build"+tipo,1);
			}else{
				nopode.SetActive(true);
			}
		}
		else if (builder4 == 0){
			if (moeda >= custoevolucao){
				construtor = 4;
				PlayerPrefs.SetInt("construindo"+tipo,construtor);
				PlayerPrefs.SetInt("builder4",1);
				moeda = moeda-custoevolucao;
				PlayerPrefs.SetInt("moeda",moeda);
			
				StartCoroutine(sumir());
				PlayerPrefs.SetInt("build"+tipo,1);
			}else{
				nopode.SetActive(true);
			}
		}
		else if (builder5 == 0){
			if (moeda >= custoevolucao){
				construtor = 5;
				PlayerPrefs.SetInt("construindo"+tipo,construtor);
				PlayerPrefs.SetInt("builder5",1);
				moeda = moeda-custoevolucao;
				PlayerPrefs.SetInt("moeda",moeda);
			
				StartCoroutine(sumir());
				PlayerPrefs.SetInt("build"+tipo,1);
			}else{
				nopode.SetActive(true);
			}
		}
	}

	void Update ()
	{
		// Slot flags, coins and cost are reread every frame, so changes that other objects make
		// through PlayerPrefs apply here by the next frame.
		builder1 = PlayerPrefs.GetInt("builder1");
		builder2 = PlayerPrefs.GetInt("builder2");
		builder3 = PlayerPrefs.GetInt("builder3");
		builder4 = PlayerPrefs.GetInt("builder4");
		builder5 = PlayerPrefs.GetInt("builder5");
		build = PlayerPrefs.GetInt("build"+tipo);
		// Uses the previous frame's somageral, since somageral is recomputed further down.
		soma = somageral/100;
		moeda = PlayerPrefs.GetInt("moeda");
		custoevolucao = PlayerPrefs.GetInt("custoevolucao"+tipo);
		custoevoulcaotx.text = custoevolucao.ToString();
		niveltx.text = "Level "+ nivel.ToString();
		niveltx2.text = "Level "+ nivel.ToString();
		elixir = PlayerPrefs.GetInt("elixir");
		building1 = PlayerPrefs.GetInt("building");
		nomeprediotx.text = nomepredio;
		nomeprediotx2.text = nomepredio;


		// Only the building whose tipo was last clicked updates these two objects.
		if (building1 == tipo){
			if (goldmine1 > 2){
				decoleta_gold.SetActive(true);
				nocoleta_gold.SetActive(false);
			}else{
				decoleta_gold.SetActive(false);
				nocoleta_gold.SetActive(true);
			}
		}


		if (pode == 1){
			// Each collecting frame adds 2+soma to ganhomoeda and nivel+soma to elixir until
			// ganhomoeda passes goldmine1. Example: goldmine1 15 and soma 1 give the steps 0, 3,
			// 6, 9, 12, 15, six frames, then 18 ends it; at nivel 3 that adds 6 × 4 = 24 elixir.
			if(ganhomoeda <= (int)goldmine1){
				ganhomoeda = ganhomoeda+2+(int)soma;
				elixir = elixir+nivel+(int)soma;
				PlayerPrefs.SetInt("elixir",elixir);
				efeito1.SetActive(true);
				// A new coroutine starts on every collecting frame.
				StartCoroutine(desligaefeito());
			}else{
				ganhomoeda = 0;
				pode = 0;
			

				
				// Ending collection restarts the countdown, which drops goldmine1 back to 0 on the
				// following frames.
				resetar();
			}
			
		}
		nivel = PlayerPrefs.GetInt("nivel"+tipo);
		// The cast applies to TotalHours before the multiplication, so whole hours become seconds;
		// Minutes and Seconds are components and share the sign of the span. Example: 1 h 5 min 30
		// s past the end gives -3600 - 300 - 30 = -3930, so somageral is 3930 and goldmine1 is
		// 393.
		hora1 = (int)unbiasedRemaining.TotalHours*60*60;
		minuto1 = unbiasedRemaining.Minutes*60;
		segundo1 = unbiasedRemaining.Seconds;
		 atual = hora1+minuto1+segundo1;
		 // After the end time passes, the remaining time is negative, so the time past the end
		 // counts upward; while the countdown runs, nothing is ready.
		 somageral = Mathf.Max(0, -atual);
		 goldmine1 = somageral *2 /20;
		 
		// maxelixirprod here is the value read later in the previous frame, so a level change
		// reaches the cap one frame later.
		if (goldmine1 > maxelixirprod){
			 goldmine1 = maxelixirprod;
			
		}
		if (goldmine1 > 2){
			// The alert needs the amount to be ready, basebuilding to be inactive and "build" plus
			// tipo not set to 1.
			if (!basebuilding.gameObject.active){
				if (build != 1){
				alerta_gold.SetActive(true);
			}else{
				alerta_gold.SetActive(false);
			}
			}else{
				alerta_gold.SetActive(false);
			}
			
		}else{
			// The collider is re-enabled only while nothing is ready.
			pickedbase.enabled = true;
			alerta_gold.SetActive(false);
		}
		

		
		
		maxelixirprod = PlayerPrefs.GetInt("maxelixirprod"+tipo);
		// Per-level stats are written every frame for levels 1 to 11. Any level of 12 or more uses
		// the level 12 values, and a level below 1 writes nothing. tempobuild is in seconds; for
		// example, 60*120 is two hours at level 5.
		if (nivel == 1){
			PlayerPrefs.SetInt("maxelixirprod"+tipo,500);
			PlayerPrefs.SetInt("hitpoint"+tipo,400);
			PlayerPrefs.SetInt("custoevolucao"+tipo,150);
			PlayerPrefs.SetFloat("tempobuild"+tipo,60);
			PlayerPrefs.SetInt("xpbonus"+tipo,7);
		}
		if (nivel == 2){
			PlayerPrefs.SetInt("maxelixirprod"+tipo,1000);
			PlayerPrefs.SetInt("hitpoint"+tipo,450);
			PlayerPrefs.SetInt("custoevolucao"+tipo,300);
			PlayerPrefs.SetFloat("tempobuild"+tipo,300);
			PlayerPrefs.SetInt("xpbonus"+tipo,17);
		}
		if (nivel == 3){
			PlayerPrefs.SetInt("maxelixirprod"+tipo,1500);
			PlayerPrefs.SetInt("hitpoint"+tipo,500);
			PlayerPrefs.SetInt("custoevolucao"+tipo,700);
			PlayerPrefs.SetFloat("tempobuild"+tipo,900);
			PlayerPrefs.SetInt("xpbonus"+tipo,30);
		}
		if (nivel == 4){
			PlayerPrefs.SetInt("maxelixirprod"+tipo,2500);
			PlayerPrefs.SetInt("hitpoint"+tipo,550);
			PlayerPrefs.SetInt("custoevolucao"+tipo,1400);
			PlayerPrefs.SetFloat("tempobuild"+tipo,60*60);
			PlayerPrefs.SetInt("xpbonus"+tipo,60);
		}
		if (nivel == 5){
			PlayerPrefs.SetInt("maxelixirprod"+tipo,10000);
			PlayerPrefs.SetInt("hitpoint"+tipo,590);
			PlayerPrefs.SetInt("custoevolucao"+tipo,3000);
			PlayerPrefs.SetFloat("tempobuild"+tipo,60*120);
			PlayerPrefs.SetInt("xpbonus"+tipo,84);
		}
		if (nivel == 6){
			PlayerPrefs.SetInt("maxelixirprod"+tipo,20000);
			PlayerPrefs.SetInt("hitpoint"+tipo,610);
			PlayerPrefs.SetInt("custoevolucao"+tipo,7000);
			PlayerPrefs.SetFloat("tempobuild"+tipo,60*360);
			PlayerPrefs.SetInt("xpbonus"+tipo,146);
		}
		if (nivel == 7){
			PlayerPrefs.SetInt("maxelixirprod"+tipo,30000);
			PlayerPrefs.SetInt("hitpoint"+tipo,630);
			PlayerPrefs.SetInt("custoevolucao"+tipo,14000);
			PlayerPrefs.SetFloat("tempobuild"+tipo,60*720);
			PlayerPrefs.SetInt("xpbonus"+tipo,207);
		}
		if (nivel == 8){
			PlayerPrefs.SetInt("maxelixirprod"+tipo,50000);
			PlayerPrefs.SetInt("hitpoint"+tipo,660);
			PlayerPrefs.SetInt("custoevolucao"+tipo,28000);
			PlayerPrefs.SetFloat("tempobuild"+tipo,60*1440);
			PlayerPrefs.SetInt("xpbonus"+tipo,293);
		}
		if (nivel == 9){
			PlayerPrefs.SetInt("maxelixirprod"+tipo,75000);
			PlayerPrefs.SetInt("hitpoint"+tipo,680);
			PlayerPrefs.SetInt("custoevolucao"+tipo,56000);
			PlayerPrefs.SetFloat("tempobuild"+tipo,60*2880);
			PlayerPrefs.SetInt("xpbonus"+tipo,415);
		}
		if (nivel == 10){
			PlayerPrefs.SetInt("maxelixirprod"+tipo,100000);
			PlayerPrefs.SetInt("hitpoint"+tipo,710);
			PlayerPrefs.SetInt("custoevolucao"+tipo,84000);
			PlayerPrefs.SetFloat("tempobuild"+tipo,60*4320);
			PlayerPrefs.SetInt("xpbonus"+tipo,509);
		}
		if (nivel == 11){
			PlayerPrefs.SetInt("maxelixirprod"+tipo,150000);
			PlayerPrefs.SetInt("hitpoint"+tipo,750);
			PlayerPrefs.SetInt("custoevolucao"+tipo,168000);
			PlayerPrefs.SetFloat("tempobuild"+tipo,60*5760);
			PlayerPrefs.SetInt("xpbonus"+tipo,587);
		}
		if (nivel >= 12){
			PlayerPrefs.SetInt("maxelixirprod"+tipo,200000);
			PlayerPrefs.SetInt("hitpoint"+tipo,840);
			PlayerPrefs.SetInt("custoevolucao"+tipo,336000);
			PlayerPrefs.SetFloat("tempobuild"+tipo,60*7200);
			PlayerPrefs.SetInt("xpbonus"+tipo,657);
		}
		
		



		
       	  unbiasedRemaining = unbiasedTimerEndTimestamp - UnbiasedTime.Instance.Now();
	
		
		
		
		// The formatted text changes only while the countdown runs; once it ends, the last value
		// stays.
		if (unbiasedRemaining.TotalSeconds > 0)
		{
			unbiasedFormatted = string.Format(
				"{0}:{1:D2}:{2:D2}",
				unbiasedRemaining.Hours,
				unbiasedRemaining.Minutes,
				unbiasedRemaining.Seconds);
		
		}
		else
		{
			
		}
		string timerType = UnbiasedTime.Instance.IsUsingSystemTime()
			? "Unbiased fallback"
				: "Unbiased timer";

	}
    
		System.DateTime ReadTimestamp(string key, System.DateTime defaultValue)
		{
		// A missing key reads as "0" and returns the default; a non-numeric string makes
		// Convert.ToInt64 throw.
		long temp = System.Convert.ToInt64 (PlayerPrefs.GetString (key, "0"));
		if (temp == 0)
		{
			return defaultValue;
		}
		return System.DateTime.FromBinary (temp);
		}
		
		void WriteTimestamp(string key, System.DateTime time)
		{
			// The DateTime is stored as its ToBinary long, written as a string, which
			// ReadTimestamp reverses.
			PlayerPrefs.SetString(key, time.ToBinary().ToString());
			
		}
    IEnumerator fecharpercentual()
	{

		yield return new WaitForSeconds(3);
	
		
	}

}
