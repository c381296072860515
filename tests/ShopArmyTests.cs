/*
 * Checks the shops and the troop-training screens by seeding PlayerPrefs and spawning one
 * component with its tipo or categoria. Frames refresh its labels; the test then calls its buy or
 * finish method and reads back saved gems, gold, elixir, counts and screen flags. Shop screens
 * close only after some engine time, so those tests advance it with Engine.Run before checking.
 * Training seeds a finished countdown for troop 2 with a queue, a trained count and a capacity.
 */
using UnityEngine;
using Xunit;

public class ShopArmyTests : GameTest
{
	[Fact]
	public void loja_turns_gems_into_gold_and_elixir()
	{
		// The three gold packs cost 14 gems in all and yield 6400 gold; the three elixir packs
		// cost 20 and yield 6400 elixir, so 40 gems fall to 26 and then to 6.
		PlayerPrefs.SetInt("gema", 40);
		loja shop = Engine.Spawn<loja>();
		Engine.Frame();
		shop.comprar1();
		shop.comprar2();
		shop.comprar3();
		Assert.Equal(26, PlayerPrefs.GetInt("gema"));
		Assert.Equal(6400, PlayerPrefs.GetInt("moeda"));
		shop.comprar4();
		shop.comprar5();
		shop.comprar6();
		Assert.Equal(6, PlayerPrefs.GetInt("gema"));
		Assert.Equal(6400, PlayerPrefs.GetInt("elixir"));
	}

	[Fact]
	public void loja_short_of_gems_only_shows_aviso()
	{
		PlayerPrefs.SetInt("gema", 10);
		loja shop = Engine.Spawn<loja>();
		// aviso is hidden first, so the test can see the failed purchase of pack 6 with 10 gems
		// turn it on while gems and elixir stay put.
		shop.aviso.SetActive(false);
		Engine.Frame();
		shop.comprar6();
		Assert.True(shop.aviso.activeSelf);
		Assert.Equal(10, PlayerPrefs.GetInt("gema"));
		Assert.Equal(0, PlayerPrefs.GetInt("elixir"));
	}

	[Fact]
	public void ger_comprahut_buys_a_hut_for_gems_and_closes_the_shop()
	{
		PlayerPrefs.SetInt("hut", 2);
		PlayerPrefs.SetInt("gema", 600);
		// With 2 huts the next one costs 500 gems; buying it leaves 100, and both shop screens
		// stay open until 0.12 s of run time passes.
		ger_comprahut shop = Engine.Spawn<ger_comprahut>();
		Frames(2);
		Assert.Equal("2/5", shop.totalbuilder.text);
		Assert.Equal("500", shop.valorpode.text);
		shop.comprar();
		Assert.Equal(100, PlayerPrefs.GetInt("gema"));
		Assert.Equal(3, PlayerPrefs.GetInt("hut"));
		Assert.True(shop.telaloja1.activeSelf);
		Engine.Run(0.12f);
		Assert.False(shop.telaloja1.activeSelf);
		Assert.False(shop.telaloja2.activeSelf);
		Assert.Equal("3/5", shop.totalbuilder.text);
		// The fourth hut costs 1000, and 100 gems cannot cover it, so the not-affordable price
		// label is shown.
		Assert.Equal(1000, shop.custo);
		Assert.True(shop.valornaopode.gameObject.activeSelf);
	}

	[Fact]
	public void ger_comprahut_short_of_gems_buys_nothing()
	{
		PlayerPrefs.SetInt("gema", 249);
		ger_comprahut shop = Engine.Spawn<ger_comprahut>();
		Frames(2);
		shop.comprar();
		// Even after 0.2 s the shop stays open, as nothing was bought.
		Engine.Run(0.2f);
		Assert.Equal(249, PlayerPrefs.GetInt("gema"));
		Assert.Equal(0, PlayerPrefs.GetInt("hut"));
		Assert.True(shop.telaloja1.activeSelf);
	}

	[Fact]
	public void gecomprasoutros_buys_a_gold_priced_item_below_its_limit()
	{
		PlayerPrefs.SetInt("moeda", 300);
		PlayerPrefs.SetInt("maxtotalcannon", 2);
		// Category 8 counts into wp_cannon, limited by maxtotalcannon: 10 s to build and 250 gold,
		// so buying drops gold from 300 to 50.
		gecomprasoutros item = Engine.Spawn<gecomprasoutros>(g => g.categoria = 8);
		Engine.Frame();
		Assert.Equal("10s", item.tempotx.text);
		Assert.Equal("0/2", item.totalbuilder.text);
		Assert.Equal("250", item.valorpode.text);
		Assert.True(item.ativo.activeSelf);
		Assert.False(item.desativo.activeSelf);
		item.comprar();
		Assert.Equal(50, PlayerPrefs.GetInt("moeda"));
		Assert.Equal(1, PlayerPrefs.GetInt("wp_cannon"));
		Engine.Run(0.12f);
		Assert.False(item.telaloja1.activeSelf);
		Assert.False(item.telaloja2.activeSelf);
		// The 50 gold left is below the 250 price, so the not-affordable label shows.
		Assert.True(item.valornaopode.gameObject.activeSelf);
	}

	[Fact]
	public void gecomprasoutros_elixir_priced_item_is_paid_in_elixir_only()
	{
		PlayerPrefs.SetInt("moeda", 1000);
		PlayerPrefs.SetInt("elixir", 299);
		PlayerPrefs.SetInt("maxtotalgstorage", 1);
		// Category 1 is priced in elixir: 299 is one short of 300, so the price shows as not
		// affordable and the purchase leaves the 1000 gold untouched.
		gecomprasoutros item = Engine.Spawn<gecomprasoutros>(g => g.categoria = 1);
		Engine.Frame();
		Assert.Equal("300", item.valornaopode.text);
		Assert.False(item.valorpode.gameObject.activeSelf);
		item.comprar();
		Assert.Equal(1000, PlayerPrefs.GetInt("moeda"));
		Assert.Equal(0, PlayerPrefs.GetInt("gstorage"));

		PlayerPrefs.SetInt("elixir", 300);
		// After one frame with exactly 300 elixir, the purchase goes through and spends all of it.
		Engine.Frame();
		item.comprar();
		Assert.Equal(0, PlayerPrefs.GetInt("elixir"));
		Assert.Equal(1, PlayerPrefs.GetInt("gstorage"));
	}

	[Fact]
	public void gecomprasoutros_at_its_limit_buys_nothing()
	{
		PlayerPrefs.SetInt("moeda", 5000);
		PlayerPrefs.SetInt("wp_tower", 1);
		PlayerPrefs.SetInt("maxtotaltower", 1);
		// Category 18 is counted against maxtotaltower; with one wp_tower at a limit of one,
		// desativo shows and the purchase is refused even with 5000 gold.
		gecomprasoutros item = Engine.Spawn<gecomprasoutros>(g => g.categoria = 18);
		Engine.Frame();
		Assert.True(item.desativo.activeSelf);
		Assert.False(item.ativo.activeSelf);
		item.comprar();
		Assert.Equal(5000, PlayerPrefs.GetInt("moeda"));
		Assert.Equal(1, PlayerPrefs.GetInt("wp_tower"));
	}

	// A training countdown of troop 2 that ended a second ago, with queued units waiting.
	static sampletimer3 Training(int queued, int trained, int total)
	{
		// tempoheroblock2 is the length of the countdown that restarts, totalboneco2 the queue,
		// and treinadas against totaltropas decides whether the next unit may start.
		PlayerPrefs.SetFloat("tempoheroblock2", 120);
		PlayerPrefs.SetInt("totalboneco2", queued);
		PlayerPrefs.SetInt("treinadas", trained);
		PlayerPrefs.SetInt("totaltropas", total);
		SaveEnd("novotempo2", -1);
		return Engine.Spawn<sampletimer3>(s => s.tipo = 2);
	}

	[Fact]
	public void sampletimer3_end_adds_the_troop_and_starts_the_next_queued_unit()
	{
		sampletimer3 timer = Training(2, 3, 10);
		// One frame finishes the ended countdown: the troop count becomes 1, the queue drops from
		// 2 to 1 and a new 120 s countdown starts; the next frame shows it running.
		Engine.Frame();
		Assert.Equal("Completed!", timer.tempo1.text);
		Assert.Equal(1, PlayerPrefs.GetInt("tropa2"));
		Assert.Equal(1, PlayerPrefs.GetInt("totalboneco2"));
		Assert.InRange(SecondsLeft("novotempo2"), 119, 120);
		Engine.Frame();
		Assert.StartsWith("0:01:5", timer.tempo1.text);
		Assert.Equal(1, PlayerPrefs.GetInt("tropa2"));
		Assert.Equal("2", timer.custotx.text);
	}

	[Fact]
	public void sampletimer3_full_army_does_not_start_the_next_unit()
	{
		// With 10 of 10 trained, the finished unit is still added and dequeued, but no new
		// countdown starts and desligartela stays on.
		sampletimer3 timer = Training(1, 10, 10);
		Frames(3);
		Assert.Equal(1, PlayerPrefs.GetInt("tropa2"));
		Assert.Equal(0, PlayerPrefs.GetInt("totalboneco2"));
		Assert.True(SecondsLeft("novotempo2") < 0);
		Assert.True(timer.desligartela.activeSelf);
	}

	[Fact]
	public void sampletimer3_end_with_nothing_queued_hides_the_screen()
	{
		sampletimer3 timer = Training(0, 3, 10);
		Engine.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("tropa2"));
		Assert.False(timer.desligartela.activeSelf);

		// A new instance over the same past end time adds no second troop, so an ended countdown
		// is counted only once.
		Object.Destroy(timer.gameObject);
		Engine.Spawn<sampletimer3>(s => s.tipo = 2);
		Frames(2);
		Assert.Equal(1, PlayerPrefs.GetInt("tropa2"));
	}

	[Fact]
	public void sampletimer3_concluir_finishes_training_early_for_gems()
	{
		PlayerPrefs.SetFloat("tempoheroblock1", 5400);
		PlayerPrefs.SetInt("gema", 10);
		PlayerPrefs.SetInt("nivel1", 1);
		PlayerPrefs.SetInt("totaltropas", 10);
		// 3000 of 5400 seconds remain and finishing now costs 6 gems: 10 fall to 4, the troop is
		// added and nivel1 goes from 1 to 2.
		SaveEnd("novotempo1", 3000);
		sampletimer3 timer = Engine.Spawn<sampletimer3>(s => s.tipo = 1);
		Frames(2);
		Assert.Equal("6", timer.valorpraconcluirtx.text);
		timer.concluir();
		Assert.Equal(4, PlayerPrefs.GetInt("gema"));
		Assert.Equal(1, PlayerPrefs.GetInt("tropa1"));
		Assert.Equal(2, PlayerPrefs.GetInt("nivel1"));
		Assert.False(timer.desligartela.activeSelf);
	}

	[Fact]
	public void sampletimer3_concluir_short_of_gems_changes_nothing()
	{
		PlayerPrefs.SetFloat("tempoheroblock1", 5400);
		// 5 gems is one short of the 6 needed, so concluir changes none of the checked values.
		PlayerPrefs.SetInt("gema", 5);
		SaveEnd("novotempo1", 3000);
		sampletimer3 timer = Engine.Spawn<sampletimer3>(s => s.tipo = 1);
		Frames(2);
		timer.concluir();
		Assert.Equal(5, PlayerPrefs.GetInt("gema"));
		Assert.Equal(0, PlayerPrefs.GetInt("tropa1"));
		Assert.Equal(0, PlayerPrefs.GetInt("nivel1"));
	}

	[Fact]
	public void gerenciartreino_counts_trained_troops_against_the_barracks()
	{
		// Trained troops add tropa0 and tropa11, 2 + 3 = 5, and capacity adds maxtropa40 and
		// maxtropa43, 10 + 5 = 15.
		PlayerPrefs.SetInt("tropa0", 2);
		PlayerPrefs.SetInt("tropa11", 3);
		PlayerPrefs.SetInt("maxtropa40", 10);
		PlayerPrefs.SetInt("maxtropa43", 5);
		PlayerPrefs.SetInt("heroblock", 2);
		PlayerPrefs.SetInt("gema", 7);
		PlayerPrefs.SetInt("elixir", 90);
		gerenciartreino screen = Engine.Spawn<gerenciartreino>();
		// Both panels are hidden first; heroblock 2 turns ativo3 on but leaves ativo4 off.
		screen.ativo3.SetActive(false);
		screen.ativo4.SetActive(false);
		Frames(3);
		Assert.Equal(5, PlayerPrefs.GetInt("treinadas"));
		Assert.Equal(15, PlayerPrefs.GetInt("totaltropas"));
		Assert.Equal("5/15", screen.totaltropastx.text);
		Assert.Equal("7", screen.gematx.text);
		Assert.Equal("90", screen.elixir2tx.text);
		Assert.True(screen.ativo3.activeSelf);
		Assert.False(screen.ativo4.activeSelf);
		screen.fechareli();
		Assert.False(screen.avisoelixir.activeSelf);
	}

	[Fact]
	public void meuexercito_shows_the_troop_marker_only_above_0()
	{
		// The marker follows tropa3 each frame: at 0 it is hidden and at 4 it shows.
		meuexercito army = Engine.Spawn<meuexercito>(m => m.tipo = 3);
		Engine.Frame();
		Assert.Equal("0", army.valortropa.text);
		Assert.False(army.ativo.activeSelf);
		PlayerPrefs.SetInt("tropa3", 4);
		Engine.Frame();
		Assert.Equal("4", army.valortropa.text);
		Assert.True(army.ativo.activeSelf);
	}

	[Fact]
	public void liberacarta_unlocks_the_card_and_its_generator_by_modo()
	{
		// The card unlocks once totalboneco1 is 1; the generator for tipo2 shows while
		// totalboneco2 is 0, and with it at 1 only modo 1 brings it back.
		liberacarta card = Engine.Spawn<liberacarta>(l => { l.tipo = 1; l.tipo2 = 2; });
		Engine.Frame();
		Assert.False(card.ativo.activeSelf);
		Assert.True(card.desativo.activeSelf);
		Assert.False(card.ativogerador.activeSelf);
		PlayerPrefs.SetInt("totalboneco1", 1);
		Engine.Frame();
		Assert.True(card.ativo.activeSelf);
		Assert.False(card.desativo.activeSelf);
		Assert.True(card.ativogerador.activeSelf);
		PlayerPrefs.SetInt("totalboneco2", 1);
		Engine.Frame();
		Assert.False(card.ativogerador.activeSelf);
		card.modo = 1;
		Engine.Frame();
		Assert.True(card.ativogerador.activeSelf);
	}

	[Fact]
	public void zerarbuild_keeps_troops_at_0_and_sets_the_training_times()
	{
		PlayerPrefs.SetInt("tropa5", 3);
		PlayerPrefs.SetInt("treinadas", 3);
		// Frames keep zeroing troop counts and treinadas and set training times such as 150 s for
		// troop 4; a count set between frames is zeroed again.
		Engine.Spawn<zerarbuild>();
		Engine.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("tropa5"));
		Assert.Equal(0, PlayerPrefs.GetInt("treinadas"));
		Assert.Equal(150f, PlayerPrefs.GetFloat("tempoheroblock4"));
		PlayerPrefs.SetInt("tropa11", 2);
		Engine.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("tropa11"));
	}
}
