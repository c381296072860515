/*
 * Checks the gold and elixir mines through saved values: each test seeds PlayerPrefs, spawns a
 * mine with its tipo and runs frames so it reads its level, countdown and caps. It then taps,
 * collects or upgrades and reads resources and builder slots back. GoldMine fixes the shared setup
 * of a level-1 mine.
 */
using UnityEngine;
using Xunit;

public class MineTests : GameTest
{
	// A built level-1 gold mine whose countdown ended secondsAgo seconds ago; after three frames
	// its gold ready and its level's cap are in place.
	static goldmine GoldMine(double secondsAgo)
	{
		PlayerPrefs.SetInt("nivel1", 1);
		// A negative offset puts the end time in the past, so the mine has produced for secondsAgo
		// seconds: 300 seconds give 30 ready and 15 give 1.5.
		SaveEnd("unbiasedTimer1", -secondsAgo);
		goldmine mine = Engine.Spawn<goldmine>(m => m.tipo = 1);
		Frames(3);
		return mine;
	}

	[Fact]
	public void goldmine_tap_pays_the_gold_ready_over_several_frames_then_restarts()
	{
		PlayerPrefs.SetInt("moeda", 100);
		goldmine mine = GoldMine(300);
		Assert.Equal(30, mine.goldmine1);
		Assert.Equal("Level 1", mine.niveltx.text);

		// tempogeral is the length of the countdown the tap restarts, seen below as an end 99 to
		// 100 seconds ahead.
		mine.tempogeral = 100;
		mine.gameObject.SendMessage("OnMouseDown");
		Assert.Equal(1, PlayerPrefs.GetInt("building"));
		Assert.Equal(1, PlayerPrefs.GetInt("blockdrag"));
		Engine.Frame();
		// The payout spreads over frames: 4 on the first frame and 28 in all by the eighth, after
		// which the ready count drops to 0.
		Assert.Equal(104, PlayerPrefs.GetInt("moeda"));
		Assert.True(mine.decoleta_gold.activeSelf);
		Assert.False(mine.nocoleta_gold.activeSelf);
		Frames(7);
		Assert.Equal(128, PlayerPrefs.GetInt("moeda"));
		Assert.InRange(SecondsLeft("unbiasedTimer1"), 99, 100);
		Frames(2);
		Assert.Equal(0, mine.goldmine1);
		Assert.Equal(128, PlayerPrefs.GetInt("moeda"));
	}

	[Fact]
	public void goldmine_with_2_or_less_ready_pays_nothing()
	{
		PlayerPrefs.SetInt("moeda", 100);
		goldmine mine = GoldMine(15);
		Assert.Equal(1.5f, mine.goldmine1);
		// With 1.5 ready, collecting pays nothing and leaves the ended countdown 15 to 20 seconds
		// in the past.
		mine.coletar();
		Frames(3);
		Assert.Equal(100, PlayerPrefs.GetInt("moeda"));
		Assert.InRange(SecondsLeft("unbiasedTimer1"), -20, -15);
	}

	[Fact]
	public void goldmine_gold_ready_is_capped_by_its_level()
	{
		// At the level-1 rate 90600 seconds would give 9060, but the ready count stops at the
		// level's cap of 500.
		goldmine mine = GoldMine(90600);
		Assert.Equal(500, PlayerPrefs.GetInt("maxgoldprod1"));
		Assert.Equal(500, mine.goldmine1);
	}

	[Fact]
	public void goldmine_alert_shows_with_gold_ready_unless_upgrading()
	{
		goldmine mine = GoldMine(300);
		Assert.False(mine.alerta_gold.activeSelf);
		// The alert shows only with the base building hidden, and goes off again once build1 marks
		// an upgrade under way.
		mine.basebuilding.SetActive(false);
		Engine.Frame();
		Assert.True(mine.alerta_gold.activeSelf);
		PlayerPrefs.SetInt("build1", 1);
		Engine.Frame();
		Assert.False(mine.alerta_gold.activeSelf);
	}

	[Fact]
	public void goldmine_upgrade_pays_elixir_and_takes_the_first_free_builder()
	{
		PlayerPrefs.SetInt("elixir", 500);
		PlayerPrefs.SetInt("builder1", 1);
		goldmine mine = GoldMine(0);
		Assert.Equal(400, PlayerPrefs.GetInt("hitpoint1"));
		Assert.Equal(60f, PlayerPrefs.GetFloat("tempobuild1"));
		Assert.Equal(7, PlayerPrefs.GetInt("xpbonus1"));
		Assert.Equal("150", mine.custoevoulcaotx.text);

		// builder1 is busy, so the upgrade takes builder2 and pays the shown 150 of the 500
		// elixir.
		mine.upgrade();
		Assert.Equal(350, PlayerPrefs.GetInt("elixir"));
		Assert.Equal(2, PlayerPrefs.GetInt("construindo1"));
		Assert.Equal(1, PlayerPrefs.GetInt("builder2"));
		Assert.Equal(1, PlayerPrefs.GetInt("build1"));
	}

	[Fact]
	public void goldmine_upgrade_short_of_elixir_shows_nopode()
	{
		PlayerPrefs.SetInt("elixir", 149);
		goldmine mine = GoldMine(0);
		// nopode is hidden first so the test can see the upgrade turn it on; 149 is one below the
		// cost.
		mine.nopode.SetActive(false);
		mine.upgrade();
		Assert.True(mine.nopode.activeSelf);
		Assert.Equal(149, PlayerPrefs.GetInt("elixir"));
		Assert.Equal(0, PlayerPrefs.GetInt("builder1"));
		Assert.Equal(0, PlayerPrefs.GetInt("build1"));
	}

	[Fact]
	public void goldmine_upgrade_with_all_five_builders_busy_does_nothing()
	{
		PlayerPrefs.SetInt("elixir", 500);
		for (int i = 1; i <= 5; i++) PlayerPrefs.SetInt("builder" + i, 1);
		goldmine mine = GoldMine(0);
		mine.nopode.SetActive(false);
		mine.upgrade();
		Assert.Equal(500, PlayerPrefs.GetInt("elixir"));
		Assert.Equal(0, PlayerPrefs.GetInt("construindo1"));
		Assert.False(mine.nopode.activeSelf);
	}

	[Fact]
	public void elixirmine_coletar_pays_elixir_and_upgrade_pays_gold()
	{
		PlayerPrefs.SetInt("nivel2", 1);
		PlayerPrefs.SetInt("elixir", 10);
		PlayerPrefs.SetInt("moeda", 200);
		SaveEnd("unbiasedTimer2", -86700);
		elixirmine mine = Engine.Spawn<elixirmine>(m => m.tipo = 2);
		Frames(3);
		Assert.Equal(500, PlayerPrefs.GetInt("maxelixirprod2"));
		Assert.Equal(500, mine.goldmine1);

		// Collecting adds 868 elixir over eight frames and leaves gold alone; the upgrade then
		// charges 150 gold and takes builder1.
		mine.coletar();
		Frames(8);
		Assert.Equal(878, PlayerPrefs.GetInt("elixir"));
		Assert.Equal(200, PlayerPrefs.GetInt("moeda"));

		mine.upgrade();
		Assert.Equal(50, PlayerPrefs.GetInt("moeda"));
		Assert.Equal(1, PlayerPrefs.GetInt("builder1"));
		Assert.Equal(1, PlayerPrefs.GetInt("construindo2"));
		Assert.Equal(1, PlayerPrefs.GetInt("build2"));
	}
}
