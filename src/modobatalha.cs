/*
 * Battle menu panel. Update reloads coins, the "nivel100" level, trophies, loot for the current
 * goblin level and twelve star counts, then shows the entry price and star total. chamaronline
 * spends the price and loads the online battle scene after a short delay, or shows avisonao if
 * coins fall short; fechar hides that warning.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class modobatalha : MonoBehaviour {
	
	

	
	public int estrela1;
	public int estrela2;
	public int estrela3;
	public int estrela4;
	public int estrela5;
	public int estrela6;
	public int estrela7;
	public int estrela8;
	public int estrela9;
	public int estrela10;
	public int estrela11;
	public int estrela12;
	
	public int geralestrelas;
	public Text geralestrelastx;
	
	public int trofeu;
	public Text trofeutx;
	
	public int precobatalha;
	public Text precobatalhatx;
	
	public int townhall;
	public int gold;
	public GameObject avisonao;
	
	
	public int level_goblin;
	public int saque_moeda;
	public int saque_elixir;
	public int tutorial;
	
	public Text saldogold;
	public Text saldoelixir;
	
	

	void Start () {

	}
	
	public void chamaronline () {
		if (gold >= precobatalha){
		PlayerPrefs.SetInt("modoonline",1);
		gold = gold - precobatalha;
		PlayerPrefs.SetInt ("moeda",gold);
		
			StartCoroutine(sair2());
			
			// level_goblin is reset before the scene loads, so the next loot lookup reads
			// "saque_moeda0" and "saque_elixir0".
			PlayerPrefs.SetInt ("level_goblin", 0);
		
		
		
	}
	else
{
					
					avisonao.SetActive(true);
					
}
	} 
	public void fechar() {
		avisonao.SetActive(false);
	}
	
	
	IEnumerator sair2()
{
	
	yield return new WaitForSeconds (0.1f);
	
	Application.LoadLevel ("load_battleon");
	
}
	
	void Update() {
		
		tutorial = PlayerPrefs.GetInt("tutorial1");
		
		gold = PlayerPrefs.GetInt ("moeda");
		// Uses townhall as read on the previous frame, e.g. level 3 gives a price of 150 coins.
		precobatalha = 50*townhall;
		
		
		precobatalhatx.text = precobatalha.ToString();
		
		
		
		level_goblin = PlayerPrefs.GetInt("level_goblin");
		// The labels show the previous frame's loot values, since the fields are reloaded just
		// below.
		saldogold.text = saque_moeda.ToString();
		saldoelixir.text = saque_elixir.ToString();
		
		saque_elixir = PlayerPrefs.GetInt("saque_elixir"+level_goblin);
		saque_moeda = PlayerPrefs.GetInt("saque_moeda"+level_goblin);
		
		
		townhall = PlayerPrefs.GetInt ("nivel100");
		
		trofeu = PlayerPrefs.GetInt ("trofeu");
		
		trofeutx.text = trofeu.ToString();
		
		// Keys are "estrela1" followed by 1 to 12, so the tenth reads "estrela110".
		estrela1 = PlayerPrefs.GetInt("estrela11");
		estrela2 = PlayerPrefs.GetInt("estrela12");
		estrela3 = PlayerPrefs.GetInt("estrela13");
		estrela4 = PlayerPrefs.GetInt("estrela14");
		estrela5 = PlayerPrefs.GetInt("estrela15");
		estrela6 = PlayerPrefs.GetInt("estrela16");
		estrela7 = PlayerPrefs.GetInt("estrela17");
		estrela8 = PlayerPrefs.GetInt("estrela18");
		estrela9 = PlayerPrefs.GetInt("estrela19");
		estrela10 = PlayerPrefs.GetInt("estrela110");
		estrela11 = PlayerPrefs.GetInt("estrela111");
		estrela12 = PlayerPrefs.GetInt("estrela112");
		
		geralestrelas = estrela1+estrela2+estrela3+estrela4+estrela5+estrela6+estrela7+estrela8+estrela9+estrela10+estrela11+estrela12;
		geralestrelastx.text = geralestrelas.ToString()+"/36";
	}
}
