/*
 * Shop buttons that trade gems for coins or elixir. Each comprar method checks the gema balance,
 * subtracts the price, adds the goods and writes both balances to PlayerPrefs, or shows aviso when
 * gems fall short. Update reloads all three balances every frame, so purchases work from the saved
 * values.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class loja : MonoBehaviour {
	public int moeda;
	public int gema;
	public int elixir;
	public GameObject aviso;
	void Start () {
	}
	
	
	
	public void comprar1()
	{
		// Prices and payouts: 2 gems for 400 coins, 4 for 2000, 8 for 4000, and 2 gems for 400
		// elixir, 7 for 2000, 11 for 4000.
		if (gema >= 2)
				{
						gema = gema-2;
						PlayerPrefs.SetInt("gema",gema);
			
						moeda = moeda+400;
						PlayerPrefs.SetInt("moeda",moeda);
						
				}
			else
				{
						aviso.SetActive(true);
				}
	}
	public void comprar2()
	{
		if (gema >= 4)
				{
						gema = gema-4;
						PlayerPrefs.SetInt("gema",gema);
			
						moeda = moeda+2000;
						PlayerPrefs.SetInt("moeda",moeda);
						
				}
			else
				{
						aviso.SetActive(true);
				}
	}
	public void comprar3()
	{
		if (gema >= 8)
				{
						gema = gema-8;
						PlayerPrefs.SetInt("gema",gema);
			
						moeda = moeda+4000;
						PlayerPrefs.SetInt("moeda",moeda);
						
				}
			else
				{
						aviso.SetActive(true);
				}
	}
	public void comprar4()
	{
		if (gema >= 2)
				{
						gema = gema-2;
						PlayerPrefs.SetInt("gema",gema);
			
						elixir = elixir+400;
						PlayerPrefs.SetInt("elixir",elixir);
						
				}
			else
				{
						aviso.SetActive(true);
				}
	}
	public void comprar5()
	{
		if (gema >= 7)
				{
						gema = gema-7;
						PlayerPrefs.SetInt("gema",gema);
			
						elixir = elixir+2000;
						PlayerPrefs.SetInt("elixir",elixir);
						
				}
			else
				{
						aviso.SetActive(true);
				}
	}
	public void comprar6()
	{
		if (gema >= 11)
				{
						gema = gema-11;
						PlayerPrefs.SetInt("gema",gema);
			
						elixir = elixir+4000;
						PlayerPrefs.SetInt("elixir",elixir);
						
				}
			else
				{
						aviso.SetActive(true);
				}
	}
	// Update is called once per frame
	void Update () {
		gema = PlayerPrefs.GetInt("gema");
		moeda = PlayerPrefs.GetInt("moeda");
		elixir = PlayerPrefs.GetInt("elixir");

	}
}
