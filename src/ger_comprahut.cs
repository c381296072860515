/*
 * Sells builder huts for gems. Update reloads the hut count and the gem balance, shows "hut/5",
 * picks the affordable or unaffordable price label and sets the price. comprar deducts the gems,
 * saves the incremented count and closes the shop after 0.1 seconds through fechar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class ger_comprahut : MonoBehaviour {
	public int hut;
	public Text valorpode;
	public Text valornaopode;
	public Text totalbuilder; //x/5;
	public int gema;
	public int custo;
	public int pode;
	public AudioSource click;
	public GameObject telaloja1;
	public GameObject telaloja2;
	public GameObject ativo;
	public GameObject desativo;
	// Use this for initialization
	void Start () {
		pode = 0;
	}
		public void comprar(){
		// pode blocks a second purchase until fechar resets it.
		if (pode == 0 && gema >= custo){
			click.GetComponent<AudioSource>().Play();

			gema = gema -custo;
			PlayerPrefs.SetInt("gema",gema);
			pode = 1;
			hut = hut +1;
			PlayerPrefs.SetInt("hut",hut);
			StartCoroutine(fechar());
		}
	}
	IEnumerator fechar(){
		yield return new WaitForSeconds(0.1f);
		pode = 0;
		telaloja1.SetActive(false);
		telaloja2.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		hut = PlayerPrefs.GetInt("hut");
		gema = PlayerPrefs.GetInt("gema");
		totalbuilder.text = hut.ToString() + "/5";
		if (gema < custo){
			valornaopode.text = custo.ToString();
			valornaopode.gameObject.SetActive(true);
			valorpode.gameObject.SetActive(false);
		}
		else{
			valorpode.text = custo.ToString();
			valornaopode.gameObject.SetActive(false);
			valorpode.gameObject.SetActive(true);
			
		}
		// The price is set after the labels are filled, so the labels show the previous frame's
		// price. Example: hut 2 gives 500, while 5 or more matches no case and custo keeps its
		// last value.
		if (hut <= 1){
			custo = 250;
		}
		if (hut == 2){
			custo = 500;
		}
		if (hut == 3){
			custo = 1000;
		}
		if (hut == 4){
			custo = 2000;
		}
	}
}
