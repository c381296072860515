using UnityEngine;
using System.Collections;

public class fecharplayer : MonoBehaviour
{

	public GameObject playerok;
	// Use this for initialization
	void Start ()
	{
	
	}
	public void fechar(){
		StartCoroutine(sair());
	}

	/// <summary>
	/// Destroys playerok 20 seconds after fechar is called.
	/// </summary>
	IEnumerator sair(){
		yield return new WaitForSeconds (20);
		
		Destroy(playerok);
	}
	// Update is called once per frame
	void Update ()
	{
	
	}
}
