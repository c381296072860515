/*
 * Controls one campaign level entry. It compares its level with the saved campaign progress to
 * show unlocked or locked art and up to three stars. The attack button appears only when this
 * level is the saved selection. chamar saves the selection and turns online mode off, and chamar2
 * loads the battle scene after a short delay.
 */
using UnityEngine;
using System.Collections;

public class gerlevel : MonoBehaviour {

    public int level_geral_campanha;
    public GameObject est1;
    public GameObject est2;
    public GameObject est3;
    public int estrela1;
    public GameObject ativo;
    public GameObject desativo;
    public int level;
    public GameObject botaoatacar;
    public int level_goblin;
    // Use this for initialization
    void Start()
    {
    }

    public void chamar()
    {
        // Once saved, every gerlevel instance's Update shows the attack button only on the entry
        // whose level matches.
        PlayerPrefs.SetInt("level_goblin", level);
        PlayerPrefs.SetInt("modoonline", 0);
    }
    public void chamar2()
    {
        StartCoroutine(vai());
    }

    IEnumerator vai()
    {
        // The load of "load_battle" waits 0.2 seconds of scaled time.
        yield return new WaitForSeconds(.2f);
        Application.LoadLevel("load_battle");
    }

    // Update is called once per frame
    void Update () {

        level_geral_campanha = PlayerPrefs.GetInt("level_geral_campanha");
        estrela1 = PlayerPrefs.GetInt("estrela1" + (level));
        level_goblin  = PlayerPrefs.GetInt("level_goblin");

        if (level_goblin == level)
        {
            botaoatacar.SetActive(true);
        }else
        {
            botaoatacar.SetActive(false);
        }

        if (level_geral_campanha >= level)
        {
            ativo.SetActive(true);
            desativo.SetActive(false);
            /// ATIVA ESTRELAS 

            if(estrela1 == 1)
            {
                est1.SetActive(true);
            }
            if (estrela1 == 2)
            {
                est2.SetActive(true);
                est1.SetActive(true);
            }
            if (estrela1 == 3)
            {
                est3.SetActive(true);
                est2.SetActive(true);
                est1.SetActive(true);
            }
        }else
        {
            ativo.SetActive(false);
            desativo.SetActive(true);
        }




    }
}
