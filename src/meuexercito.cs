using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;



/// <summary>
/// Shows the saved troop count for tipo; the marker shows only when there is at least one.
/// </summary>
public class meuexercito : MonoBehaviour {
	
	public int tropa;
	public int tipo;
	public Text valortropa;
	public GameObject ativo;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		tropa = PlayerPrefs.GetInt("tropa"+tipo);
		valortropa.text = tropa.ToString();
		
		if (tropa > 0){
			ativo.SetActive(true);
		}
		else{
			
			ativo.SetActive(false);
		}
	}
}
