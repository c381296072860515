using UnityEngine;
using Xunit;

public class BattleTests : GameTest
{
	[Fact]
	public void modobatalha_shows_stars_trophies_price_and_loot_and_pays_an_online_battle()
	{
		PlayerPrefs.SetInt("estrela11", 3);
		PlayerPrefs.SetInt("estrela112", 2);
		PlayerPrefs.SetInt("trofeu", 40);
		PlayerPrefs.SetInt("nivel100", 3);
		PlayerPrefs.SetInt("moeda", 500);
		PlayerPrefs.SetInt("level_goblin", 4);
		PlayerPrefs.SetInt("saque_moeda4", 120);
		PlayerPrefs.SetInt("saque_elixir4", 80);
		modobatalha battle = Engine.Spawn<modobatalha>();
		Frames(2);
		Assert.Equal("5/36", battle.geralestrelastx.text);
		Assert.Equal("40", battle.trofeutx.text);
		Assert.Equal("150", battle.precobatalhatx.text);
		Assert.Equal("120", battle.saldogold.text);
		Assert.Equal("80", battle.saldoelixir.text);

		battle.chamaronline();
		Assert.Equal(350, PlayerPrefs.GetInt("moeda"));
		Assert.Equal(1, PlayerPrefs.GetInt("modoonline"));
		Assert.Equal(0, PlayerPrefs.GetInt("level_goblin"));
		Engine.Run(0.08f);
		Assert.Null(Application.loadedLevelName);
		Engine.Run(0.04f);
		Assert.Equal("load_battleon", Application.loadedLevelName);
	}

	[Fact]
	public void modobatalha_online_battle_without_enough_gold_only_warns()
	{
		PlayerPrefs.SetInt("nivel100", 3);
		PlayerPrefs.SetInt("moeda", 149);
		PlayerPrefs.SetInt("level_goblin", 4);
		modobatalha battle = Engine.Spawn<modobatalha>();
		battle.avisonao.SetActive(false);
		Frames(2);
		battle.chamaronline();
		Assert.True(battle.avisonao.activeSelf);
		Engine.Run(0.2f);
		Assert.Equal(149, PlayerPrefs.GetInt("moeda"));
		Assert.Equal(0, PlayerPrefs.GetInt("modoonline"));
		Assert.Equal(4, PlayerPrefs.GetInt("level_goblin"));
		Assert.Null(Application.loadedLevelName);
		battle.fechar();
		Assert.False(battle.avisonao.activeSelf);
	}

	[Fact]
	public void gerlevel_unlocked_card_shows_its_stars_selects_and_loads_the_battle()
	{
		PlayerPrefs.SetInt("level_geral_campanha", 3);
		PlayerPrefs.SetInt("estrela12", 2);
		PlayerPrefs.SetInt("modoonline", 1);
		gerlevel card = Engine.Spawn<gerlevel>(g => g.level = 2);
		card.est1.SetActive(false);
		card.est3.SetActive(false);
		Engine.Frame();
		Assert.True(card.ativo.activeSelf);
		Assert.False(card.desativo.activeSelf);
		Assert.True(card.est1.activeSelf);
		Assert.True(card.est2.activeSelf);
		Assert.False(card.est3.activeSelf);
		Assert.False(card.botaoatacar.activeSelf);

		card.chamar();
		Assert.Equal(0, PlayerPrefs.GetInt("modoonline"));
		Engine.Frame();
		Assert.Equal(2, PlayerPrefs.GetInt("level_goblin"));
		Assert.True(card.botaoatacar.activeSelf);
		card.chamar2();
		Engine.Run(0.22f);
		Assert.Equal("load_battle", Application.loadedLevelName);
	}

	[Fact]
	public void gerlevel_card_beyond_the_campaign_is_locked()
	{
		PlayerPrefs.SetInt("level_geral_campanha", 3);
		gerlevel card = Engine.Spawn<gerlevel>(g => g.level = 4);
		Engine.Frame();
		Assert.False(card.ativo.activeSelf);
		Assert.True(card.desativo.activeSelf);
	}

	[Fact]
	public void saque_and_saque2_add_their_loot_after_0_2_seconds()
	{
		PlayerPrefs.SetInt("saque_moeda", 100);
		PlayerPrefs.SetInt("saque_elixir", 50);
		saque gold = Engine.Spawn<saque>();
		saque2 elixir = Engine.Spawn<saque2>();
		Engine.Run(0.18f);
		Assert.Equal(100, PlayerPrefs.GetInt("saque_moeda"));
		Assert.Equal(50, PlayerPrefs.GetInt("saque_elixir"));
		Engine.Run(0.06f);
		Assert.InRange(gold.valor, 200, 349);
		Assert.InRange(elixir.valor, 200, 399);
		Assert.Equal(100 + gold.valor, PlayerPrefs.GetInt("saque_moeda"));
		Assert.Equal(50 + elixir.valor, PlayerPrefs.GetInt("saque_elixir"));
		Engine.Run(1);
		Assert.Equal(100 + gold.valor, PlayerPrefs.GetInt("saque_moeda"));
	}

	[Fact]
	public void saqueamento_reads_the_tutorial_loot_only_in_tutorial_30_at_level_0()
	{
		PlayerPrefs.SetInt("tutorial1", 30);
		PlayerPrefs.SetInt("saque_moeda", 250);
		PlayerPrefs.SetInt("saque_elixir", 260);
		PlayerPrefs.SetInt("saque_moeda0", 9);
		PlayerPrefs.SetInt("saque_moeda3", 70);
		saqueamento loot = Engine.Spawn<saqueamento>();
		Frames(2);
		Assert.Equal("250", loot.lotmoeda.text);
		Assert.Equal("260", loot.lotelixir.text);
		PlayerPrefs.SetInt("level_goblin", 3);
		Frames(2);
		Assert.Equal("70", loot.lotmoeda.text);
		PlayerPrefs.SetInt("level_goblin", 0);
		PlayerPrefs.SetInt("tutorial1", 15);
		Frames(2);
		Assert.Equal("9", loot.lotmoeda.text);
	}

	[Fact]
	public void ganhoelixir_pays_both_prizes_after_0_4_seconds()
	{
		PlayerPrefs.SetInt("elixir", 100);
		PlayerPrefs.SetInt("moeda", 50);
		Engine.Spawn<ganhoelixir>(g => { g.valorpremio = 30; g.valorpremio2 = 20; });
		Engine.Run(0.38f);
		Assert.Equal(100, PlayerPrefs.GetInt("elixir"));
		Assert.Equal(50, PlayerPrefs.GetInt("moeda"));
		Engine.Run(0.12f);
		Assert.Equal(130, PlayerPrefs.GetInt("elixir"));
		Assert.Equal(70, PlayerPrefs.GetInt("moeda"));
	}

	[Fact]
	public void ganhotrofeus_online_adds_the_prize_once()
	{
		PlayerPrefs.SetInt("modoonline", 1);
		PlayerPrefs.SetInt("trofeu", 10);
		Engine.Spawn<ganhotrofeus>(g => g.premio = 5);
		Frames(3);
		Assert.Equal(15, PlayerPrefs.GetInt("trofeu"));
	}

	[Fact]
	public void ganhotrofeus_offline_adds_nothing()
	{
		PlayerPrefs.SetInt("trofeu", 10);
		Engine.Spawn<ganhotrofeus>(g => g.premio = 5);
		Engine.Frame();
		Assert.Equal(10, PlayerPrefs.GetInt("trofeu"));
	}

	static void AssertOnTheGround(Vector3 p)
	{
		Assert.InRange(p.x, -16, 30);
		Assert.Equal(0, p.y);
		Assert.InRange(p.z, -31, 26);
	}

	[Fact]
	public void posicaomultiplayer_places_the_house_and_moves_it_off_a_building()
	{
		posicaomultiplayer place = Engine.Spawn<posicaomultiplayer>();
		Engine.Frame();
		AssertOnTheGround(place.casa.transform.localPosition);
		place.casa.transform.localPosition = new Vector3(100, 5, 100);
		place.gameObject.SendMessage("OnTriggerEnter", Touching("predio"));
		AssertOnTheGround(place.casa.transform.localPosition);
	}

	[Fact]
	public void posicaomultiplayer_ignores_a_trigger_of_another_tag()
	{
		posicaomultiplayer place = Engine.Spawn<posicaomultiplayer>();
		Engine.Frame();
		place.casa.transform.localPosition = new Vector3(100, 5, 100);
		place.gameObject.SendMessage("OnTriggerEnter", Touching("block"));
		Assert.Equal(100, place.casa.transform.localPosition.x);
	}

	[Fact]
	public void carregarcena_loads_its_scene_after_its_time()
	{
		Engine.Spawn<carregarcena>(c => { c.cena = "village"; c.tempo = 1; });
		Engine.Run(0.98f);
		Assert.Null(Application.loadedLevelName);
		Engine.Run(0.04f);
		Assert.Equal("village", Application.loadedLevelName);
	}

	[Fact]
	public void fecharplayer_destroys_the_player_20_seconds_after_fechar()
	{
		fecharplayer closer = Engine.Spawn<fecharplayer>();
		GameObject player = closer.playerok;
		closer.fechar();
		Engine.Run(19.9f);
		Assert.True(player);
		Engine.Run(0.2f);
		Assert.False(player);
	}

	[Fact]
	public void passartutorial_encerratutorial_and_tutorial_level_save_the_tutorial_state()
	{
		Engine.Spawn<passartutorial>();
		Engine.Frame();
		Assert.Equal(15, PlayerPrefs.GetInt("tutorial1"));
		Engine.Spawn<encerratutorial>();
		Engine.Frame();
		Assert.Equal(30, PlayerPrefs.GetInt("tutorial1"));

		Engine.Spawn<tutorial_level>(t => t.level_goblin = 4);
		Engine.Frame();
		PlayerPrefs.SetInt("level_goblin", 9);
		Engine.Frame();
		Assert.Equal(4, PlayerPrefs.GetInt("level_goblin"));
	}
}
