/*
 * Puts casa at a random local spot at start, with y always 0. It picks a fresh spot each time a
 * collider tagged "predio" enters this object's trigger.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;


public class posicaomultiplayer : MonoBehaviour {
	public GameObject casa;
public float x;
public float y;
public float z;
	
	void Start () {
	
x = UnityEngine.Random.Range (30f,-16f);
	y = UnityEngine.Random.Range (0,0);
	z = UnityEngine.Random.Range (26f,-31f);
casa.transform.localPosition = new Vector3(x,y,z);
		
	}
	
	void OnTriggerEnter(Collider other) {
		
		
		if (other.tag == "predio"){
		x = UnityEngine.Random.Range (30f,-16f);
	y = UnityEngine.Random.Range (0,0);
	z = UnityEngine.Random.Range (26f,-31f);
casa.transform.localPosition = new Vector3(x,y,z);
			
		}
		
		
	}

	
	// Update is called once per frame
	void Update () {
		
	}
}
