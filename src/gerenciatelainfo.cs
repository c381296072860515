/*
 * Runs the upgrade info panel for the building whose id is stored under the PlayerPrefs key
 * "building". Each frame Update rereads the builder flags, elixir, hitpoints, upgrade cost, build
 * time and level for that id. It then shows the one button matching ids 40 to 43, picks the hero
 * sprite, and chooses between the embreve and tempotreino panels. upgrade2, a UI callback, claims
 * the first free builder of five, spends the cost and records the claim. All of this goes through
 * shared keys such as builder1 to builder5, construindo<id>, build<id> and elixir.
 */
using UnityEngine;
using UnityEngine.UI;

public class gerenciatelainfo : MonoBehaviour {
   
    public int heroblock;
    public GameObject embreve;
    public GameObject tempotreino;
    public int nivel;
    public int building;
    public int proximaimagem;
    public Text proximolevel;
    public Image basehero;
    public Sprite[] heros;
    public int custoevolucao;
    public float tempobuild;
    public int hitpoint;
    public int hitpoint2;
    public int proximahp;
    public Text custoevolucaotx;
    public GameObject botao1;
    public GameObject botao2;
    public GameObject botao3;
    public GameObject botao4;
    public Text valorhitpointtx;
    public int elixir;
    public GameObject telabloqueio;
    public AudioSource click;
    public GameObject elixiraviso;
    public int builder1;
    public int builder2;
    public int builder3;
    public int builder4;
    public int builder5;
    public int construtor;
    public Slider barra; 

    // Use this for initialization
    void Start () {
	}

    /// <summary>
    /// Builders are checked in order 1 to 5, and the first whose flag is 0 is chosen. If all five
    /// are busy, the only effect is hiding the lock panel. The elixir check runs only inside the
    /// chosen branch, so with too little elixir the warning appears and no builder is claimed.
    /// Flags, elixir and cost are the values read in the last Update.
    /// </summary>
    public void upgrade2()
    {
        telabloqueio.SetActive(false);

        if (builder1 == 0)
        {
            if (elixir >= custoevolucao)
            {
                construtor = 1;
                // construindo<id> stores which builder number holds this building. build<id> is
                // set to 1 alongside it.
                PlayerPrefs.SetInt("construindo" + (building), construtor);
                PlayerPrefs.SetInt("builder1", 1);
                /// GASTA ELIXIR
                elixir = elixir - custoevolucao;
                PlayerPrefs.SetInt("elixir", elixir);
                PlayerPrefs.SetInt("build" + (building), 1);
            }
            else
            {
                elixiraviso.SetActive(true);
            }
        }


        else if (builder2 == 0)
        {
            if (elixir >= custoevolucao)
            {
                // Example: builder1 busy, builder2 free, elixir 500, cost 300. This gives
                // construindo<id> = 2, builder2 = 1, a saved elixir of 200, and build<id> = 1.
                construtor = 2;
                PlayerPrefs.SetInt("construindo" + (building), construtor);
                PlayerPrefs.SetInt("builder2", 1);
                /// GASTA ELIXIR
                elixir = elixir - custoevolucao;
                PlayerPrefs.SetInt("elixir", elixir);
                PlayerPrefs.SetInt("build" + (building), 1);
            }
            else
            {
                elixiraviso.SetActive(true);
            }
        }
        else if (builder3 == 0)
        {
            if (elixir >= custoevolucao)
            {
                construtor = 3;
                PlayerPrefs.SetInt("construindo" + (building), construtor);
                PlayerPrefs.SetInt("builder3", 1);
                /// GASTA ELIXIR
                elixir = elixir - custoevolucao;
                PlayerPrefs.SetInt("elixir", elixir);
                PlayerPrefs.SetInt("build" + (building), 1);
            }
            else
            {
                elixiraviso.SetActive(true);
            }
        }
        else if (builder4 == 0)
        {
            if (elixir >= custoevolucao)
            {
                construtor = 4;
                PlayerPrefs.SetInt("construindo" + (building), construtor);
                PlayerPrefs.SetInt("builder4", 1);
                /// GASTA ELIXIR
                elixir = elixir - custoevolucao;
                PlayerPrefs.SetInt("elixir", elixir);
                PlayerPrefs.SetInt("build" + (building), 1);
            }
            else
            {
                elixiraviso.SetActive(true);
            }

        }
        else if (builder5 == 0)
        {
            if (elixir >= custoevolucao)
            {
                construtor = 5;
                PlayerPrefs.SetInt("construindo" + (building), construtor);
                PlayerPrefs.SetInt("builder5", 1);
                /// GASTA ELIXIR
                elixir = elixir - custoevolucao;
                PlayerPrefs.SetInt("elixir", elixir);
                PlayerPrefs.SetInt("build" + (building), 1);
            }
            else
            {
                elixiraviso.SetActive(true);
            }

        }
    }
    // Update is called once per frame
        void Update () {
        // Flags are reread every frame so that upgrade2 sees claims made by other scripts or by
        // earlier calls.
        builder1 = PlayerPrefs.GetInt("builder1");
        builder2 = PlayerPrefs.GetInt("builder2");
        builder3 = PlayerPrefs.GetInt("builder3");
        builder4 = PlayerPrefs.GetInt("builder4");
        builder5 = PlayerPrefs.GetInt("builder5");

        // Exactly one of the four buttons is active when building is 40 to 43. Any other id hides
        // all four.
        if (building == 40)
        {

            botao1.SetActive(true);
        }
        else
        {
            botao1.SetActive(false);
        }

        if (building == 41)
        {
            botao2.SetActive(true);

        }
        else
        {
            botao2.SetActive(false);
        }


        if (building == 42)
        {
            botao3.SetActive(true);

        }
        else
        {
            botao3.SetActive(false);
        }
        if (building == 43)
        {
            botao4.SetActive(true);

        }
        else
        {
            botao4.SetActive(false);
        }
        // The label and slider use hitpoint from the previous frame, since it is reread below. The
        // slider maximum is fixed at 900.
        valorhitpointtx.text = (hitpoint).ToString() + " + " + (hitpoint2).ToString();
        barra.value = hitpoint;
        barra.maxValue = 900f;

        elixir = PlayerPrefs.GetInt("elixir");

        proximolevel.text = (proximaimagem).ToString();
        proximahp = nivel + 1;
        /// HITPOINT
        hitpoint = PlayerPrefs.GetInt("hitpoint" + (building));
        // The second figure is always hitpoint plus 40, so 500 displays "500 + 540".
        hitpoint2 = hitpoint + 40;
        /// CUSTO EVOLUÇÃO


        custoevolucao = PlayerPrefs.GetInt("custoevolucao" + (building));
        custoevolucaotx.text = (custoevolucao).ToString();

       /// TEMPO DE CONSTRUCAO 
        tempobuild = PlayerPrefs.GetFloat("tempobuild" + (building));

        // Because this read comes after the per-building keys, switching buildings changes those
        // values one frame later.
        building = PlayerPrefs.GetInt("building");

        // The index is nivel + 1 from the previous frame, so heros needs an entry at that index.
        basehero.sprite = heros[proximahp];
        proximaimagem = nivel + 1;
        nivel = PlayerPrefs.GetInt("nivel" + (building));

        heroblock = PlayerPrefs.GetInt("heroblock");

        // Example: heroblock 3 with nivel 3 shows embreve and hides tempotreino, while nivel 2
        // shows tempotreino instead.
        if (heroblock <= nivel)
        {
            embreve.SetActive(true);
            tempotreino.SetActive(false);
        }
        else
        {
            embreve.SetActive(false);
            tempotreino.SetActive(true);
        }
    }

}
