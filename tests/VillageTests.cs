/*
 * Checks the player manager's setup and the town hall's level, capacity, upgrade, tap and saved
 * countdown, reading each back from PlayerPrefs after spawning and running frames or engine time.
 */
using UnityEngine;
using Xunit;

public class VillageTests : GameTest
{
	[Fact]
	public void PlayerManager_gets_its_components_and_turns_the_UI_on()
	{
		PlayerManager manager = Engine.Spawn<PlayerManager>();
		// Player is the manager's own game object, and its character UI turns on only with the
		// first frame.
		Assert.Same(manager.gameObject, manager.Player);
		Assert.NotNull(manager.GetComponent<PlayerQuestManager>());
		Assert.NotNull(manager.GetComponent<PlayerSave>());
		Assert.NotNull(manager.GetComponent<PlayerInstance>());
		Assert.False(manager.GetComponent<PlayerCharacterUI>().Active);
		Engine.Frame();
		Assert.True(manager.GetComponent<PlayerCharacterUI>().Active);
	}

	[Fact]
	public void TownHall1_new_hall_reaches_level_1_and_upgrade_pays_with_enough_gold()
	{
		TownHall1 hall = Engine.Spawn<TownHall1>(t => t.tipo = 100);
		// A new hall stays at level 0 through 0.9 s and reaches level 1 by 1.1 s.
		Engine.Run(0.9f);
		Assert.Equal(0, PlayerPrefs.GetInt("nivel100"));
		Engine.Run(0.2f);
		Assert.Equal(1, PlayerPrefs.GetInt("nivel100"));
		PlayerPrefs.SetInt("moeda", 500);
		PlayerPrefs.SetInt("custoevolucao100", 100);
		Frames(2);
		Assert.Equal("Level 1", hall.niveltx.text);
		Assert.Equal(1000, PlayerPrefs.GetInt("maxgold100"));

		// Upgrading pays the stored cost, 100 of 500 gold, raises the level to 2 and doubles the
		// cost to 200; the next frame lifts the capacity from 1000 to 2500.
		hall.upgrade();
		Assert.Equal(400, PlayerPrefs.GetInt("moeda"));
		Assert.Equal(2, PlayerPrefs.GetInt("nivel100"));
		Assert.Equal(200, PlayerPrefs.GetInt("custoevolucao100"));
		Engine.Frame();
		Assert.Equal(2500, PlayerPrefs.GetInt("maxgold100"));
	}

	[Fact]
	public void TownHall1_upgrade_with_too_little_gold_changes_nothing()
	{
		PlayerPrefs.SetInt("nivel100", 2);
		PlayerPrefs.SetInt("moeda", 99);
		PlayerPrefs.SetInt("custoevolucao100", 100);
		TownHall1 hall = Engine.Spawn<TownHall1>(t => t.tipo = 100);
		Engine.Frame();
		hall.upgrade();
		Assert.Equal(99, PlayerPrefs.GetInt("moeda"));
		Assert.Equal(2, PlayerPrefs.GetInt("nivel100"));
		Assert.Equal(100, PlayerPrefs.GetInt("custoevolucao100"));
	}

	[Fact]
	public void TownHall1_capacity_from_level_11_up_is_2000000()
	{
		PlayerPrefs.SetInt("nivel100", 12);
		Engine.Spawn<TownHall1>(t => t.tipo = 100);
		Engine.Frame();
		Assert.Equal(2000000, PlayerPrefs.GetInt("maxgold100"));
	}

	[Fact]
	public void TownHall1_tap_selects_it_and_blocks_dragging()
	{
		TownHall1 hall = Engine.Spawn<TownHall1>(t => t.tipo = 100);
		// A tap stores the hall's tipo in building and blocks dragging.
		hall.gameObject.SendMessage("OnMouseDown");
		Assert.Equal(100, PlayerPrefs.GetInt("building"));
		Assert.Equal(1, PlayerPrefs.GetInt("blockdrag"));
	}

	[Fact]
	public void TownHall1_countdown_saved_on_pause_is_read_back_and_addtempo_saves_at_once()
	{
		TownHall1 hall = Engine.Spawn<TownHall1>(t => t.tipo = 100);
		Engine.Frame();
		Assert.Null(PlayerPrefs.GetString("unbiasedTimer100", null));
		// Pausing writes the running countdown's end, 55 to 60 s ahead. A new hall reads it back,
		// addtempo adds a minute and saves it at once, and quitting keeps it.
		hall.gameObject.SendMessage("OnApplicationPause", true);
		Assert.InRange(SecondsLeft("unbiasedTimer100"), 55, 60);
		Object.Destroy(hall.gameObject);
		Engine.Frame();

		TownHall1 again = Engine.Spawn<TownHall1>(t => t.tipo = 100);
		Frames(2);
		Assert.StartsWith("0:00:5", again.unbiasedFormatted);
		again.addtempo();
		Assert.InRange(SecondsLeft("unbiasedTimer100"), 115, 120);
		again.gameObject.SendMessage("OnApplicationQuit");
		Assert.InRange(SecondsLeft("unbiasedTimer100"), 115, 120);
	}
}
