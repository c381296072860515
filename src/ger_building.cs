/*
 * Drives a building's visuals from its saved build state. Each frame, Update reads the build and
 * nivel values keyed by tipo, enables or disables the goldmine script and switches the progresso
 * and pronto objects. It also shows setaverde when the mine holds under 20 and base1 is at scale
 * 4.4.
 */
using UnityEngine;
using UnityEngine.UI;
public class ger_building : MonoBehaviour {
	public GameObject base1;
	public GameObject setaverde;
	public goldmine scriptgold;
	public int build1;
	public int tipo; // 1- gold mine
	public GameObject pronto;
	public GameObject progresso;
	public int nivel;
	// Use this for initialization
	void Start () {
	}
	/// <summary>
	/// Clicking the building records its tipo under "building".
	/// </summary>
	void OnMouseDown() {
		PlayerPrefs.SetInt("building",tipo);
	}
    void OnTriggerStay(Collider other){
      if (other.tag == "block"){
      }
    }
	// Update is called once per frame
	void Update () {
		// Build state 0, or 1 with nivel below 1, counts as under construction. Values other than
		// 0, 1 or 2 leave everything as it was last set.
		build1 = PlayerPrefs.GetInt("build"+tipo);
		nivel = PlayerPrefs.GetInt("nivel"+tipo);
		if (build1 == 0){
			scriptgold.enabled = false;
			progresso.SetActive(true);
			pronto.SetActive(false);
		} // construindo
		if (build1 == 1){
			if (nivel < 1){
				scriptgold.enabled = false;
				progresso.SetActive(true);
				pronto.SetActive(false);
			}
			if (nivel >= 1){
				scriptgold.enabled = true;
				progresso.SetActive(true);
				pronto.SetActive(true);
			}
		} // sem construcao
		if (build1 == 2){ //completo
			scriptgold.enabled = true;
			pronto.SetActive(true);
			progresso.SetActive(false);
		}
		if (scriptgold.goldmine1 < 20){
			if (base1.transform.localScale.x == 4.4f){
				setaverde.SetActive(true);
				
			}
			else{
				setaverde.SetActive(false);
			}
		}
	}
}
