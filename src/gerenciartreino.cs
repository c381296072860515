/*
 * Mirrors saved game values onto the troop training screen every frame. Update reads elixir, gems,
 * the unlock count, the twelve troop counts and the barrack caps from PlayerPrefs. It turns on
 * unlocked slot objects, sums the troops and caps, and writes the totals back to PlayerPrefs so
 * other scripts can read them. Everything it shares with other code goes through PlayerPrefs keys.
 * fechareli is a separate public hook that only hides the elixir warning.
 */
using UnityEngine;
using UnityEngine.UI;

public class gerenciartreino : MonoBehaviour {

    public int totaltropas;
    public int nivelbarrack1;
    public int nivelbarrack2;
    public int nivelbarrack3;
    public int nivelbarrack4;
    public GameObject ativo1;
    public int totalboneco;
    public int hero;
    public GameObject ativo2;
    public GameObject ativo3;
    public GameObject ativo4;
    public GameObject ativo5;
    public GameObject ativo6;
    public GameObject ativo7;
    public GameObject ativo8;
    public GameObject ativo9;
    public GameObject ativo10;
    public GameObject ativo11;
    public GameObject ativo12;
    public int heroblock;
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
    public int tropa10;
    public int tropa11;
    public int treinadas;
    public int maxtropa1;
    public int maxtropa2;
    public int barrack;
    public int maxtropa3;
    public int elixir;
    public int gema;
    public GameObject avisoelixir;
    public int maxtropa4;
    public float tempototal;
    public string unbiasedFormatted;
    public Text totaltropastx;
    public Text totaltropas2tx;
    public Text gematx;
    public Text elixirtx;
    public Text gema2tx;
    public Text elixir2tx;

    // Use this for initialization
    void Start () {
	
	}
    /// <summary>
    /// Hides the elixir warning panel. Nothing in this class shows that panel, so some other code
    /// has to activate it.
    /// </summary>
    public void fechareli() {
        avisoelixir.SetActive(false);
    }
	// Update is called once per frame
	void Update () {
        // These labels are set before elixir and gema are reread below, so they show the values
        // read on the previous frame. On the very first frame they show the inspector values.
        elixirtx.text = (elixir).ToString();
        gematx.text = (gema).ToString();
        elixir2tx.text = (elixir).ToString();
        gema2tx.text = (gema).ToString();

        elixir = PlayerPrefs.GetInt("elixir");
        gema = PlayerPrefs.GetInt("gema");

        hero = PlayerPrefs.GetInt("hero");

        heroblock = PlayerPrefs.GetInt("heroblock");
        // Slots are only switched on here, never off, so a shown slot stays shown even if
        // heroblock later falls. A missing key reads as 0, which still shows ativo1. For example,
        // heroblock 3 shows ativo1 through ativo4.
        if (heroblock >= 0) { ativo1.SetActive(true); }
        if (heroblock >= 1) { ativo2.SetActive(true); }
        if (heroblock >= 2) { ativo3.SetActive(true); }
        if (heroblock >= 3) { ativo4.SetActive(true); }
        if (heroblock >= 4) { ativo5.SetActive(true); }
        if (heroblock >= 5) { ativo6.SetActive(true); }
        if (heroblock >= 6) { ativo7.SetActive(true); }
        if (heroblock >= 7) { ativo8.SetActive(true); }
        if (heroblock >= 8) { ativo9.SetActive(true); }
        if (heroblock >= 9) { ativo10.SetActive(true); }
        if (heroblock >= 10) { ativo11.SetActive(true); }
        if (heroblock >= 11) { ativo12.SetActive(true); }

        tropa0 = PlayerPrefs.GetInt("tropa0");
        tropa1 = PlayerPrefs.GetInt("tropa1");
        tropa2 = PlayerPrefs.GetInt("tropa2");
        tropa3 = PlayerPrefs.GetInt("tropa3");
        tropa4 = PlayerPrefs.GetInt("tropa4");
        tropa5 = PlayerPrefs.GetInt("tropa5");
        tropa6 = PlayerPrefs.GetInt("tropa6");
        tropa7 = PlayerPrefs.GetInt("tropa7");
        tropa8 = PlayerPrefs.GetInt("tropa8");
        tropa9 = PlayerPrefs.GetInt("tropa9");
        tropa10 = PlayerPrefs.GetInt("tropa10");
        tropa11 = PlayerPrefs.GetInt("tropa11");

        // The suffixes 40 to 43 match the building ids that gerenciatelainfo uses for its four
        // barrack buttons and its per-building keys.
        nivelbarrack1 = PlayerPrefs.GetInt("nivel40");
        nivelbarrack2 = PlayerPrefs.GetInt("nivel41");
        nivelbarrack3 = PlayerPrefs.GetInt("nivel42");
        nivelbarrack4 = PlayerPrefs.GetInt("nivel43");
        barrack = PlayerPrefs.GetInt("barrack");

        // Both labels show treinadas and totaltropas from the previous frame, because those are
        // computed just below, for example "12/40".
        totaltropastx.text = (treinadas).ToString() + "/" + (totaltropas).ToString();
        totaltropas2tx.text = (treinadas).ToString() + "/" + (totaltropas).ToString();

        

         treinadas = tropa0 + tropa1 + tropa2 + tropa3 + tropa4 + tropa5 + tropa6 + tropa7 + tropa8 + tropa9 + tropa10 + tropa11;
         // Capacity adds the four maxtropa fields, which are read at the end of Update. This line
         // therefore uses last frame's caps, and on the first frame it uses the inspector values.
         totaltropas = maxtropa1 + maxtropa2 + maxtropa3 + maxtropa4;
         // Both totals are saved every frame, so any reader of these keys sees at most one frame
         // of lag.
         PlayerPrefs.SetInt("treinadas", treinadas);
         PlayerPrefs.SetInt("totaltropas", totaltropas);

        // The key joins the text and the hero number, so hero 2 reads "totalboneco2".
        totalboneco = PlayerPrefs.GetInt("totalboneco" + (hero));

            maxtropa1 = PlayerPrefs.GetInt("maxtropa40");
            maxtropa2 = PlayerPrefs.GetInt("maxtropa41");
            maxtropa3 = PlayerPrefs.GetInt("maxtropa42");
            maxtropa4 = PlayerPrefs.GetInt("maxtropa43");

    }

}
