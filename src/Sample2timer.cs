/*
 * Runs one saved build or upgrade countdown and the purchases that finish it early, keeping all
 * its state in PlayerPrefs. Awake loads the end time from the "unbiasedTimer"+tipo2 key, or starts
 * a fresh countdown of tempogeral seconds. Pause and quit write the end time back, and resetar and
 * addtempoQuarto move it. Each Update re-reads counters and resources, prices an instant finish
 * and updates the text and the progress bar. When time runs out, Update frees the builder slot
 * and, for build states 0 or 1, records state 2, raises the level and grants xp.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Sample2timer : MonoBehaviour
{
    public AudioSource concluiraudio;
    private System.DateTime simpleTimerEndTimestamp;
    /// <summary>
    /// Moment the countdown ends, on the UnbiasedTime clock; saved as DateTime.ToBinary text under
    /// "unbiasedTimer"+tipo2.
    /// </summary>
    private System.DateTime unbiasedTimerEndTimestamp;
    public TextMesh tempo1, tempo2;
    /// <summary>
    /// Suffix for most PlayerPrefs keys of this building; the timer key uses tipo2 instead.
    /// </summary>
    public int tipo;
    public string unbiasedFormatted;
    /// <summary>
    /// Full duration in seconds, read from "tempobuild"+tipo.
    /// </summary>
    public float tempogeral;
    public System.TimeSpan unbiasedRemaining;
    /// <summary>
    /// Remaining fraction of the duration, 1 at the start and 0 when done.
    /// </summary>
    public float valordabarra1;
    public int hora1;
    public int segundo1;
    public int minuto1;
    public float atual;
    public float percentual;
    public float percentual4;
    public int tipo2;
    public float ganho;
    public int xp;
    public int heroblock;

    /// <summary>
    /// Build state from "build"+tipo; 0 and 1 are handled as running, and 2 is written on
    /// completion.
    /// </summary>
    public int build1;
    public int gema;
    public GameObject telaviso;
    public int construtor;
    public GameObject telaconcluir;
    /// <summary>
    /// Seconds already elapsed, tempogeral minus atual.
    /// </summary>
    public float somageral;
    public int moeda;
    public Image barrasobe;
    public float somax;
    public int elixir;
    public float valorpraconcluir;
    /// <summary>
    /// Gem price to finish now, recomputed every frame in Update.
    /// </summary>
    public int custo;
    public Text valorpraconcluirtx;
    public int nivel;
    public int podeser;
    public GameObject efeitoevoluir;


    void Awake()
    {
        tempogeral = PlayerPrefs.GetFloat("tempobuild" + tipo);
        // With no stored end time, the countdown starts now with the full duration.
        unbiasedTimerEndTimestamp = ReadTimestamp("unbiasedTimer" + tipo2, UnbiasedTime.Instance.Now().AddSeconds(tempogeral));

    }
    // Use this for initialization
    void Start()
    {
        tempogeral = PlayerPrefs.GetFloat("tempobuild" + tipo);
    }


    /// <summary>
    /// After half a second, restarts the timer and sets state 1 when build1 is 2, or when it is 0
    /// for any tipo but 100; tipo 100 in state 0 is marked finished instead. By then Update has
    /// loaded build1 from PlayerPrefs.
    /// </summary>
    IEnumerator checar()
    {
        yield return new WaitForSeconds(.5f);

        if (tipo != 100 && build1 == 0)
        {
            resetar();
            PlayerPrefs.SetInt("build" + tipo, 1);
        }
        if ((build1 == 2))

        {
            resetar();
            PlayerPrefs.SetInt("build" + tipo, 1);
        }

        if (tipo == 100 && build1 == 0)
        {
            PlayerPrefs.SetInt("build" + tipo, 2);


        }


    }

    /// <summary>
    /// After half a second, marks the building as running (state 1) without touching the timer.
    /// </summary>
    IEnumerator checar2()
    {
        yield return new WaitForSeconds(.5f);

        PlayerPrefs.SetInt("build" + tipo, 1);


    }

    void OnApplicationPause(bool paused)
    {
        // Saving on pause and reloading on resume keeps the countdown running while the app is in
        // the background.
        if (paused)
        {
            WriteTimestamp("unbiasedTimer" + tipo2, unbiasedTimerEndTimestamp);
           
        }
        else
        {
            unbiasedTimerEndTimestamp = ReadTimestamp("unbiasedTimer" + tipo2, UnbiasedTime.Instance.Now().AddSeconds(tempogeral));
           
        }
    }

    void OnApplicationQuit()
    {
        WriteTimestamp("unbiasedTimer" + tipo2, unbiasedTimerEndTimestamp);

    }

    /// <summary>
    /// Adds the elapsed seconds to the end time, which brings the remaining time back to about the
    /// full duration. Example: tempogeral 7200 and atual 3930 give somageral 3270, so 3930 + 3270 =
    /// 7200 seconds remain.
    /// </summary>
    public void addtempoQuarto()
    {
        unbiasedTimerEndTimestamp = unbiasedTimerEndTimestamp.AddSeconds(somageral);
        WriteTimestamp("unbiasedTimer" + tipo2, unbiasedTimerEndTimestamp);
    }
    /// <summary>
    /// Restarts the countdown from now with the current duration and saves it at once.
    /// </summary>
    public void resetar()
    {
        tempogeral = PlayerPrefs.GetFloat("tempobuild" + tipo);
        unbiasedTimerEndTimestamp = UnbiasedTime.Instance.Now().AddSeconds(tempogeral);
        WriteTimestamp("unbiasedTimer" + tipo2, unbiasedTimerEndTimestamp);
    }

    /// <summary>
    /// Gem purchase to finish now. gema was refreshed by the last Update, and the new balance is
    /// written back so the next Update reads it.
    /// </summary>
    public void concluir()
    {

        if (gema >= custo)
        {
            gema = gema - custo;
            PlayerPrefs.SetInt("gema", gema);
            PlayerPrefs.SetInt("build" + tipo, 2);
            telaconcluir.SetActive(false);
            concluiraudio.GetComponent<AudioSource>().Play();


            // Same level-up as a natural finish, but no xp is granted here.
            nivel = nivel + 1;
            PlayerPrefs.SetInt("nivel" + tipo, nivel);
            efeitoevoluir.SetActive(true);
            StartCoroutine(sumir());

            // Frees the builder slot numbered by construtor (1 to 5); other values free nothing.
            if (construtor == 1)
            {
                PlayerPrefs.SetInt("builder1", 0);
            }
            if (construtor == 2)
            {
                PlayerPrefs.SetInt("builder2", 0);
            }
            if (construtor == 3)
            {
                PlayerPrefs.SetInt("builder3", 0);
            }
            if (construtor == 4)
            {
                PlayerPrefs.SetInt("builder4", 0);
            }
            if (construtor == 5)
            {
                PlayerPrefs.SetInt("builder5", 0);
            }

            // For tipo 40 to 43, heroblock rises by one only while it is below the new level.
            if (tipo == 40 && heroblock < nivel)
            {
                heroblock = heroblock + 1;
                PlayerPrefs.SetInt("heroblock", heroblock);
            }
            if (tipo == 41 && heroblock < nivel)
            {
                heroblock = heroblock + 1;
                PlayerPrefs.SetInt("heroblock", heroblock);
            }
            if (tipo == 42 && heroblock < nivel)
            {
                heroblock = heroblock + 1;
                PlayerPrefs.SetInt("heroblock", heroblock);
            }
            if (tipo == 43 && heroblock < nivel)
            {
                heroblock = heroblock + 1;
                PlayerPrefs.SetInt("heroblock", heroblock);
            }
        }
        else
        {  
            telaviso.SetActive(true);
        }




    }


    /// <summary>
    /// Coin purchase to finish; unlike concluir it neither raises the level nor frees a builder.
    /// </summary>
    public void concluir2()
    {

        if (moeda >= custo)
        {

            moeda = moeda - custo;

            PlayerPrefs.SetInt("moeda", moeda);
            PlayerPrefs.SetInt("build" + tipo, 2);
            telaconcluir.SetActive(false);

            concluiraudio.GetComponent<AudioSource>().Play();
        }
        else
        {
            telaviso.SetActive(true);

        }

    }
    /// <summary>
    /// Elixir version of concluir2, with the same steps.
    /// </summary>
    public void concluir3()
    {

        if (elixir >= custo)
        {

            elixir = elixir - custo;

            PlayerPrefs.SetInt("elixir", elixir);
            PlayerPrefs.SetInt("build" + tipo, 2);
            telaconcluir.SetActive(false);

            concluiraudio.GetComponent<AudioSource>().Play();
        }
        else
        {
            telaviso.SetActive(true);

        }

    }

    /// <summary>
    /// Hides the level-up effect five seconds after it was shown.
    /// </summary>
    IEnumerator sumir()
    {
        yield return new WaitForSeconds(5f);
        efeitoevoluir.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {
        // These fields are re-read from PlayerPrefs every frame, so values set in the Inspector
        // are overwritten.
        construtor = PlayerPrefs.GetInt("construindo" + tipo);
        heroblock = PlayerPrefs.GetInt("heroblock");
        tempogeral = PlayerPrefs.GetFloat("tempobuild" + tipo);
        xp = PlayerPrefs.GetInt("xp");
        nivel = PlayerPrefs.GetInt("nivel" + tipo);
        podeser = PlayerPrefs.GetInt("podeser" + tipo);
        build1 = PlayerPrefs.GetInt("build" + tipo);
        gema = PlayerPrefs.GetInt("gema");
        moeda = PlayerPrefs.GetInt("moeda");
        elixir = PlayerPrefs.GetInt("elixir");
        // Price is 2 gems per whole half hour of duration, with a minimum of 2. Example: 7200 s
        // gives 4 and custo 8; 2700 s gives 1.5, truncated to 1, so custo 2; 600 s gives 0.33,
        // clamped to 1, so custo 2.
        valorpraconcluir = (2f * tempogeral / 3600f);

        if (valorpraconcluir < 1f)
        {
            valorpraconcluir = 1f;
        }
        custo = (2 * (int)valorpraconcluir);
        valorpraconcluirtx.text = "" + custo;




        // The cast applies to TotalHours before the multiplication, so the hours are whole.
        // unbiasedRemaining still holds last frame's value because it is refreshed further down.
        // Example: 1:05:30 left gives 3600 + 300 + 30 = 3930.
        hora1 = (int)unbiasedRemaining.TotalHours * 60 * 60;
        minuto1 = unbiasedRemaining.Minutes * 60;
        segundo1 = unbiasedRemaining.Seconds;
        // atual is the remaining time in seconds, whole days included.
        atual = hora1 + minuto1 + segundo1;

        // With tempogeral 7200 and atual 3930: percentual is about 54.6, somageral 3270,
        // valordabarra1 about 0.546, somax about 45.4. A tempogeral of 0 yields infinity or NaN in
        // this float math, not an exception.
        percentual = (atual * 100) / (tempogeral);
        somageral = tempogeral - atual;
        // The bar receives valordabarra1 before that value is recalculated, so it shows the
        // previous frame's fraction.
        barrasobe.fillAmount = valordabarra1;
        valordabarra1 = atual / tempogeral;
        somax = (100f * somageral / tempogeral);

        unbiasedRemaining = unbiasedTimerEndTimestamp - UnbiasedTime.Instance.Now();

        if (unbiasedRemaining.TotalSeconds > 0)
        {
            // Hours are not wrapped at 24, so two days left displays as 48:00:00.
            unbiasedFormatted = string.Format("{0}:{1:D2}:{2:D2}", (int)unbiasedRemaining.TotalHours, unbiasedRemaining.Minutes, unbiasedRemaining.Seconds);
            tempo1.text = unbiasedFormatted;
            tempo2.text = unbiasedFormatted;
        }
        else
        {
            // This branch runs every frame once time is up. The builder slot is cleared each time,
            // but the level-up happens once, because the build key becomes 2 and the next frame
            // reads that.
            tempo1.text = "Completed!";
            tempo2.text = "Completed!";

            if (construtor == 1)
            {
                PlayerPrefs.SetInt("builder1", 0);
            }
            if (construtor == 2)
            {
                PlayerPrefs.SetInt("builder2", 0);
            }
            if (construtor == 3)
            {
                PlayerPrefs.SetInt("builder3", 0);
            }
            if (construtor == 4)
            {
                PlayerPrefs.SetInt("builder4", 0);
            }
            if (construtor == 5)
            {
                PlayerPrefs.SetInt("builder5", 0);
            }

            // A building in state 1 earns 20 xp and may unlock a hero; one in state 0 earns 10 xp
            // and gets no hero check.
            if (build1 == 1)
            {
                PlayerPrefs.SetInt("build" + tipo, 2);

                nivel = nivel + 1;
                PlayerPrefs.SetInt("nivel" + tipo, nivel);
                efeitoevoluir.SetActive(true);
                StartCoroutine(sumir());

                xp = xp + 20;
                PlayerPrefs.SetInt("xp", xp);

                if (tipo == 40 && heroblock < nivel)
                {
                    heroblock = heroblock + 1;
                    PlayerPrefs.SetInt("heroblock", heroblock);
                }
                if (tipo == 41 && heroblock < nivel)
                {
                    heroblock = heroblock + 1;
                    PlayerPrefs.SetInt("heroblock", heroblock);
                }
                if (tipo == 42 && heroblock < nivel)
                {
                    heroblock = heroblock + 1;
                    PlayerPrefs.SetInt("heroblock", heroblock);
                }
                if (tipo == 43 && heroblock < nivel)
                {
                    heroblock = heroblock + 1;
                    PlayerPrefs.SetInt("heroblock", heroblock);
                }
            }

            if (build1 == 0)
            {
                PlayerPrefs.SetInt("build" + tipo, 2);


                nivel = nivel + 1;
                PlayerPrefs.SetInt("nivel" + tipo, nivel);
                efeitoevoluir.SetActive(true);
                StartCoroutine(sumir());
                xp = xp + 10;
                PlayerPrefs.SetInt("xp", xp);
            }
        }

        var time1 = "";
        if (UnbiasedTime.Instance.IsUsingSystemTime())
        {
            time1 = "Unbiased fallback";
        }
        else
        {
            time1 = "Unbiased timer";
        }
    }

    /// <summary>
    /// Returns defaultValue when the key is missing or holds 0. Otherwise it decodes the number
    /// that WriteTimestamp stored. A non-numeric string makes Convert.ToInt64 throw
    /// FormatException.
    /// </summary>
    private System.DateTime ReadTimestamp(string key, System.DateTime defaultValue)
    {
        long longValue = System.Convert.ToInt64(PlayerPrefs.GetString(key, "0"));
        if (longValue == 0)
        {
            return defaultValue;
        }
        else
        {
            return System.DateTime.FromBinary(longValue);
        }
    }

    private void WriteTimestamp(string key, System.DateTime time)
    {
        // The ToBinary form keeps the DateTime kind, so ReadTimestamp restores the same kind of
        // value.
        PlayerPrefs.SetString(key, time.ToBinary().ToString());
    }
}
