/*
 * Runs one shop entry that sells a building or defence for gold or elixir, using PlayerPrefs as
 * the shared store for balances, owned counts and limits. Every frame, Update takes the entry's
 * categoria and sets the price, the currency, the build-time label and the limit for it. It then
 * reloads the balances and swaps the UI between the buyable and maxed-out states and between the
 * affordable and unaffordable price labels. When the player presses buy, comprar checks the limit,
 * the pode flag and the balance, deducts the price, saves the incremented count under the
 * category's key and starts fechar. fechar clears pode after a tenth of a second and hides both
 * shop screens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class gecomprasoutros : MonoBehaviour {
	public int categoria; // 1-gstorage 2-estorage 3-mina 4-coletor 5-barraca 7-camufl 8-canhao 9-canhaomenor 10-arqueira 11-arqueiramenor 12-muro 13-bombaar 14-espalhabomba 15-archer 16-dragao 17-mago 18-foguete 19-tesla
	/// <summary>
	/// Owned count for this categoria; Update overwrites it every frame from the category's
	/// PlayerPrefs key.
	/// </summary>
	public int produto;
	public Text valorpode;
	public Text valornaopode;
	public Text totalbuilder; //x/x;
	public int gema;
	public int custo;
	/// <summary>
	/// Purchase lock: 0 lets comprar run and 1 blocks it. comprar sets it and fechar clears it 0.1
	/// seconds later, so repeated clicks in that window do nothing.
	/// </summary>
	public int pode;
	public AudioSource click;
	public GameObject telaloja1;
	public GameObject telaloja2;
	public GameObject ativo;
	public GameObject desativo;
	public float tempobuild;
	public Text tempotx;
	public int moeda;
	public int elixir;
	public int totalcompra; // limiter
	public int tipocusto; // 1- ouro, 2- elixir, 3- gema

	// Use this for initialization
	void Start () {
		pode = 0;
	}
	
	public void comprar(){
		// produto, totalcompra, custo, tipocusto and the balances are whatever Update wrote in the
		// latest frame, so comprar reflects stored values only after Update has run at least once.
		// Example: produto 2 and totalcompra 2 fail the limit test and nothing is charged.
		if (produto < totalcompra && pode == 0){
			// Gold branch: the balance is checked against custo before anything changes, so an
			// unaffordable click plays no sound and leaves all state alone.
			if (tipocusto == 1 && moeda >= custo){
				click.GetComponent<AudioSource>().Play();
				pode = 1;
				// The new gold balance is saved at once and Update reads it back on the next
				// frame, so the stored value, not this field, is what persists. Example: moeda
				// 1000 and custo 250 save 750.
				moeda = moeda -custo;
				PlayerPrefs.SetInt("moeda",moeda);
				// Each categoria writes its incremented count to its own key, the same key Update
				// reads produto from for that categoria. The x/y label and the limit test
				// therefore move up on the next frame.
				if (categoria == 1){
					produto = produto +1;
					PlayerPrefs.SetInt("gstorage",produto);
				} // gstorage
				if (categoria == 2){
					produto = produto +1;
					PlayerPrefs.SetInt("estorage",produto);
				} // estorage
				if (categoria == 3){
					produto = produto +1;
					PlayerPrefs.SetInt("mine",produto);
				} // mine
				if (categoria == 4){
					produto = produto +1;
					PlayerPrefs.SetInt("collector",produto);
				} // collector
				if (categoria == 5){
					produto = produto +1;
					PlayerPrefs.SetInt("barrack",produto);
				} // barrack
				if (categoria == 7){
					produto = produto +1;
					PlayerPrefs.SetInt("camp",produto);
				} // camp
				if (categoria == 8){
					produto = produto +1;
					PlayerPrefs.SetInt("wp_cannon",produto);
				} // cannon
				if (categoria == 9){
					produto = produto +1;
					PlayerPrefs.SetInt("wp_cannon2",produto);
				} // cannon2
				if (categoria == 10){
					produto = produto +1;
					PlayerPrefs.SetInt("wp_air",produto);
				} // air
				if (categoria == 11){
					produto = produto +1;
					PlayerPrefs.SetInt("wp_air2",produto);
				} // air2
				if (categoria == 12){
					produto = produto +1;
					PlayerPrefs.SetInt("wp_muro",produto);
				} // wall
				if (categoria == 13){
					produto = produto +1;
					PlayerPrefs.SetInt("wp_bomb",produto);
				} // bomb
				if (categoria == 14){
					produto = produto +1;
					PlayerPrefs.SetInt("wp_multibomb",produto);
				} // multibomb
				if (categoria == 15){
					produto = produto +1;
					PlayerPrefs.SetInt("wp_archer",produto);
				} // archer
				if (categoria == 16){
					produto = produto +1;
					PlayerPrefs.SetInt("wp_dragao",produto);
				} // dragao
				if (categoria == 17){
					produto = produto +1;
					PlayerPrefs.SetInt("wp_wizard",produto);
				} // wizard
				if (categoria == 18){
					produto = produto +1;
					PlayerPrefs.SetInt("wp_tower",produto);
				} // tower
				if (categoria == 19){
					produto = produto +1;
					PlayerPrefs.SetInt("wp_tesla",produto);
				} // tesla
				// Closing is deferred through the coroutine so that pode stays 1 for the 0.1
				// second delay.
				StartCoroutine(fechar());
			}
			// The elixir branch mirrors the gold branch but deducts and saves elixir. It is
			// reached only when Update set tipocusto to 2, which it does for categorias 1, 3, 5
			// and 7; its key checks cover categorias 1 to 5 and 7.
			if (tipocusto == 2 && elixir >= custo){
				click.GetComponent<AudioSource>().Play();
				pode = 1;
				elixir = elixir -custo;
				PlayerPrefs.SetInt("elixir",elixir);
				if (categoria == 1){
					produto = produto +1;
					PlayerPrefs.SetInt("gstorage",produto);
				} // gstorage
				if (categoria == 2){
					produto = produto +1;
					PlayerPrefs.SetInt("estorage",produto);
				} // estorage
				if (categoria == 3){
					produto = produto +1;
					PlayerPrefs.SetInt("mine",produto);
				} // mine
				if (categoria == 4){
					produto = produto +1;
					PlayerPrefs.SetInt("collector",produto);
				} // collector
				if (categoria == 5){
					produto = produto +1;
					PlayerPrefs.SetInt("barrack",produto);
				} // barrack
				if (categoria == 7){
					produto = produto +1;
					PlayerPrefs.SetInt("camp",produto);
				} // camp
				StartCoroutine(fechar());
			}
		}
	}
	/// <summary>
	/// Waits 0.1 seconds of scaled time, then releases the purchase lock and hides both shop
	/// panels.
	/// </summary>
	IEnumerator fechar(){
		yield return new WaitForSeconds(0.1f);
		pode = 0;
		telaloja1.SetActive(false);
		telaloja2.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		// Each categoria block sets the build-time label, reloads the owned count and its limit
		// from PlayerPrefs, and fixes the price and currency. It then shows ativo when another can
		// be bought or desativo when the limit is reached. A missing maxtotal key reads as 0, so
		// with produto 0 the entry shows desativo and comprar refuses it.
		if (categoria == 18){
			tempotx.text = "1m";
			produto = PlayerPrefs.GetInt("wp_tower");
			totalcompra = PlayerPrefs.GetInt("maxtotaltower");
			custo = 1000;
			tipocusto = 1;
			if (produto < totalcompra){
				ativo.SetActive(true);
				desativo.SetActive(false);
			}
			else{
				desativo.SetActive(true);
				ativo.SetActive(false);
			}
		} // tower 1m
		if (categoria == 10){
			tempotx.text = "4h";
			produto = PlayerPrefs.GetInt("wp_air");
			totalcompra = PlayerPrefs.GetInt("maxtotalair");
			custo = 20000;
			tipocusto = 1; 
			if (produto < totalcompra){
				ativo.SetActive(true);
				desativo.SetActive(false);
			}
			else{
				desativo.SetActive(true);
				ativo.SetActive(false);
			}
		} // air 4h
		if (categoria == 11){
			tempotx.text = "6h";
			produto = PlayerPrefs.GetInt("wp_air2");
			totalcompra = PlayerPrefs.GetInt("maxtotalair2");
			custo = 35000;
			tipocusto = 1; 
			if (produto < totalcompra){
				ativo.SetActive(true);
				desativo.SetActive(false);
			}
			else{
				desativo.SetActive(true);
				ativo.SetActive(false);
			}
		} // air2 6h
		if (categoria == 17){
			tempotx.text = "12h";
			produto = PlayerPrefs.GetInt("wp_wizard");
			totalcompra = PlayerPrefs.GetInt("maxtotalwizard");
			custo = 180000;
			tipocusto = 1; 
			if (produto < totalcompra){
				ativo.SetActive(true);
				desativo.SetActive(false);
			}
			else{
				desativo.SetActive(true);
				ativo.SetActive(false);
			}
		} // wizard 12h
		if (categoria == 19){
			tempotx.text = "48h";
			produto = PlayerPrefs.GetInt("wp_tesla");
			totalcompra = PlayerPrefs.GetInt("maxtotaltesla");
			custo = 1000000;
			tipocusto = 1; 
			if (produto < totalcompra){
				ativo.SetActive(true);
				desativo.SetActive(false);
			}
			else{
				desativo.SetActive(true);
				ativo.SetActive(false);
			}
		} // tesla 48h
		if (categoria == 15){
			tempotx.text = "12h";
			produto = PlayerPrefs.GetInt("wp_archer");
			totalcompra = PlayerPrefs.GetInt("maxtotalarcher");
			custo = 300000;
			tipocusto = 1; 
			if (produto < totalcompra){
				ativo.SetActive(true);
				desativo.SetActive(false);
			}
			else{
				desativo.SetActive(true);
				ativo.SetActive(false);
			}
		} // archer 12h
		if (categoria == 16){
			tempotx.text = "24h";
			produto = PlayerPrefs.GetInt("wp_dragao");
			totalcompra = PlayerPrefs.GetInt("maxtotaldragao");
			custo = 800000;
			tipocusto = 1; 
			if (produto < totalcompra){
				ativo.SetActive(true);
				desativo.SetActive(false);
			}
			else{
				desativo.SetActive(true);
				ativo.SetActive(false);
			}
		} // dragao 24h
		if (categoria == 12){
			tempotx.text = "none";
			produto = PlayerPrefs.GetInt("wp_muro");
			totalcompra = PlayerPrefs.GetInt("maxtotalmuro");
			custo = 50;
			tipocusto = 1; 
			if (produto < totalcompra){
				ativo.SetActive(true);
				desativo.SetActive(false);
			}
			else{
				desativo.SetActive(true);
				ativo.SetActive(false);
			}
		} // wall none
		if (categoria == 14){
			tempotx.text = "none";
			produto = PlayerPrefs.GetInt("wp_multibomb");
			totalcompra = PlayerPrefs.GetInt("maxtotalmultibomb");
			custo = 12500;
			tipocusto = 1; 
			if (produto < totalcompra){
				ativo.SetActive(true);
				desativo.SetActive(false);
			}
			else{
				desativo.SetActive(true);
				ativo.SetActive(false);
			}
		} // multibomb none
		if (categoria == 13){
			tempotx.text = "none";
			produto = PlayerPrefs.GetInt("wp_bomb");
			totalcompra = PlayerPrefs.GetInt("maxtotalbomb");
			custo = 400;
			tipocusto = 1; 
			if (produto < totalcompra){
				ativo.SetActive(true);
				desativo.SetActive(false);
			}
			else{
				desativo.SetActive(true);
				ativo.SetActive(false);
			}
		} // bomb none
		if (categoria == 8){
			tempotx.text = "10s";
			produto = PlayerPrefs.GetInt("wp_cannon");
			totalcompra = PlayerPrefs.GetInt("maxtotalcannon");
			custo = 250;
			tipocusto = 1; 
			if (produto < totalcompra){
				ativo.SetActive(true);
				desativo.SetActive(false);
			}
			else{
				desativo.SetActive(true);
				ativo.SetActive(false);
			}
		} // cannon 10s
		if (categoria == 9){
			tempotx.text = "1h";
			produto = PlayerPrefs.GetInt("wp_cannon2");
			totalcompra = PlayerPrefs.GetInt("maxtotalcannon2");
			custo = 1000;
			tipocusto = 1; 
			if (produto < totalcompra){
				ativo.SetActive(true);
				desativo.SetActive(false);
			}
			else{
				desativo.SetActive(true);
				ativo.SetActive(false);
			}
		} // cannon2 1h
		// In the storage, mine, collector, barrack and camp blocks, categorias 1, 3, 5 and 7 are
		// priced in elixir (tipocusto 2), while 2 and 4 are priced in gold.
		if (categoria == 1){
			tempotx.text = "10s";
			produto = PlayerPrefs.GetInt("gstorage");
			totalcompra = PlayerPrefs.GetInt("maxtotalgstorage");
			custo = 300;
			tipocusto = 2; 
			if (produto < totalcompra){
				ativo.SetActive(true);
				desativo.SetActive(false);
			}
			else{
				desativo.SetActive(true);
				ativo.SetActive(false);
			}
		} // gstorage 10s
		if (categoria == 2){
			produto = PlayerPrefs.GetInt("estorage");
			tempotx.text = "10s";
			totalcompra = PlayerPrefs.GetInt("maxtotalestorage");
			custo = 300;
			tipocusto = 1; 
			if (produto < totalcompra){
				ativo.SetActive(true);
				desativo.SetActive(false);
			}
			else{
				desativo.SetActive(true);
				ativo.SetActive(false);
			}
		} // estorage 10s
		if (categoria == 3){
			tempotx.text = "10s";
			produto = PlayerPrefs.GetInt("mine");
			totalcompra = PlayerPrefs.GetInt("maxtotalmine");
			custo = 150;
			tipocusto = 2; 
			if (produto < totalcompra){
				ativo.SetActive(true);
				desativo.SetActive(false);
			}
			else{
				desativo.SetActive(true);
				ativo.SetActive(false);
			}
		} // mine 10s
		if (categoria == 4){
			produto = PlayerPrefs.GetInt("collector");
			totalcompra = PlayerPrefs.GetInt("maxtotalcollector");
			custo = 150;
			tempotx.text = "10s";
			tipocusto = 1; 
			if (produto < totalcompra){
				ativo.SetActive(true);
				desativo.SetActive(false);
			}
			else{
				desativo.SetActive(true);
				ativo.SetActive(false);
			}
		} // collector 10s
		if (categoria == 5){
			produto = PlayerPrefs.GetInt("barrack");
			totalcompra = PlayerPrefs.GetInt("maxtotalbarrack");
			custo = 200;
			tempotx.text = "10s";
			tipocusto = 2; 
			if (produto < totalcompra){
				ativo.SetActive(true);
				desativo.SetActive(false);
			}
			else{
				desativo.SetActive(true);
				ativo.SetActive(false);
			}
		} // barrack 10s
		if (categoria == 7){
			tempotx.text = "5m";
			produto = PlayerPrefs.GetInt("camp");
			totalcompra = PlayerPrefs.GetInt("maxtotalcamp");
			custo = 250;
			tipocusto = 2; 
			if (produto < totalcompra){
				ativo.SetActive(true);
				desativo.SetActive(false);
			}
			else{
				desativo.SetActive(true);
				ativo.SetActive(false);
			}
		} // camp 5m
		
	  // Balances are reloaded every frame after the category block, so the values comprar saves to
	  // these keys show up here on the next frame.
	  gema = PlayerPrefs.GetInt("gema");
		moeda = PlayerPrefs.GetInt("moeda");
		elixir = PlayerPrefs.GetInt("elixir");
	  // Shows owned over limit; for example, produto 1 and totalcompra 3 give "1/3".
	  totalbuilder.text = produto.ToString() + "/" + totalcompra.ToString();
		// The price appears in exactly one of two labels, chosen by the balance of the current
		// currency. Example: tipocusto 1, moeda 200 and custo 250 put "250" in valornaopode and
		// hide valorpode. moeda 250 is enough, since the test is strictly less than.
		if (tipocusto == 1){
      if (moeda < custo){
        valornaopode.text = custo.ToString();
        valornaopode.gameObject.SetActive(true);
			  valorpode.gameObject.SetActive(false);
      }
      else{
      valorpode.text = custo.ToString();
      valornaopode.gameObject.SetActive(false);
			valorpode.gameObject.SetActive(true);
      }
		}
		// Same choice, checked against the elixir balance.
		if (tipocusto == 2){
      if (elixir < custo){
        valornaopode.text = custo.ToString();
        valornaopode.gameObject.SetActive(true);
			  valorpode.gameObject.SetActive(false);
      }
      else{
      valorpode.text = custo.ToString();
      valornaopode.gameObject.SetActive(false);
			valorpode.gameObject.SetActive(true);
      }
		}
	}
}
