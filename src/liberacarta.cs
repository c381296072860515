/*
 * Each frame shows ativo or desativo by whether the saved "totalboneco"+tipo count is above zero.
 * It also drives ativogerador: in modo 0 only while the tipo2 count is below one, and in modo 1
 * from the tipo count alone.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class liberacarta : MonoBehaviour {
		public int totalboneco;
		public int tipo;
	public int tipo2;
	public GameObject ativo,ativogerador, desativo;
	public int totalboneco2;
	public int modo;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		totalboneco2 = 
		PlayerPrefs.GetInt ("totalboneco"+tipo2);
		
		totalboneco = PlayerPrefs.GetInt ("totalboneco"+tipo);
		if (totalboneco > 0) {
			
			ativo.SetActive(true);
			desativo.SetActive(false);
			
		} else {
			ativo.SetActive(false);
			desativo.SetActive (desativo);
		}
		if (modo == 0){
		if (totalboneco2 < 1){
			if (totalboneco > 0) {
			
			ativogerador.SetActive(true);
			
		} else {
			ativogerador.SetActive(false);
		}
		}
		else{
			ativogerador.SetActive(false);
		}
		}
		if (modo == 1){
			if (totalboneco > 0) {
			
			ativogerador.SetActive(true);
			
		} else {
			ativogerador.SetActive(false);
		}
		}
		
	}
}
