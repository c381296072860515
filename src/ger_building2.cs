/*
 * Marks a building of type tipo as finished the first time it loads, and shows setaverde whenever
 * base1's x scale is exactly 4.4.
 */
using UnityEngine;
using UnityEngine.UI;
public class ger_building2 : MonoBehaviour {
	public GameObject base1;
	public GameObject setaverde;
	public int build1;
	public int tipo; // 1- gold mine
	// Use this for initialization
	
	void Awake(){
		build1 = PlayerPrefs.GetInt("build"+tipo);
	}
	
	/// <summary>
	/// Runs after Awake has read build1, so a missing key, which reads as 0, is replaced with 2
	/// once.
	/// </summary>
	void Start () {
		if (build1 == 0){
			PlayerPrefs.SetInt("build"+tipo,2);
		}
	}
	void OnMouseDown() {
		PlayerPrefs.SetInt("building",tipo);
	}
    void OnTriggerStay(Collider other){
      if (other.tag == "block"){
      }
    }
	// Update is called once per frame
	void Update () {
		build1 = PlayerPrefs.GetInt("build"+tipo);
		if (base1.transform.localScale.x == 4.4f){
			setaverde.SetActive(true);
			
		}
		else{
			setaverde.SetActive(false);
		}
	}
}
