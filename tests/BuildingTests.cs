using UnityEngine;
using Xunit;

public class BuildingTests : GameTest
{
	[Fact]
	public void Sample2timer_shows_the_time_left_and_the_bar()
	{
		PlayerPrefs.SetFloat("tempobuild1", 172800);
		SaveEnd("unbiasedTimer7", 169200.5);
		Sample2timer timer = Engine.Spawn<Sample2timer>(s => { s.tipo = 1; s.tipo2 = 7; });
		Frames(3);
		Assert.StartsWith("47:00:0", timer.tempo1.text);
		Assert.Equal(timer.tempo1.text, timer.tempo2.text);
		Assert.InRange(timer.barrasobe.fillAmount, 0.979f, 0.98f);
		Assert.Equal("192", timer.valorpraconcluirtx.text);
	}

	[Fact]
	public void Sample2timer_end_of_an_upgrade_frees_the_builder_and_raises_level_xp_and_heroblock()
	{
		PlayerPrefs.SetInt("build40", 1);
		PlayerPrefs.SetInt("nivel40", 1);
		PlayerPrefs.SetInt("heroblock", 1);
		PlayerPrefs.SetInt("construindo40", 3);
		PlayerPrefs.SetInt("builder3", 1);
		PlayerPrefs.SetInt("xp", 5);
		SaveEnd("unbiasedTimer40", -1);
		Sample2timer timer = Engine.Spawn<Sample2timer>(s => { s.tipo = 40; s.tipo2 = 40; });
		Frames(2);
		Assert.Equal("Completed!", timer.tempo1.text);
		Assert.Equal(0, PlayerPrefs.GetInt("builder3"));
		Assert.Equal(2, PlayerPrefs.GetInt("build40"));
		Assert.Equal(2, PlayerPrefs.GetInt("nivel40"));
		Assert.Equal(25, PlayerPrefs.GetInt("xp"));
		Assert.Equal(2, PlayerPrefs.GetInt("heroblock"));
	}

	[Fact]
	public void Sample2timer_end_of_a_new_building_gives_10_xp()
	{
		SaveEnd("unbiasedTimer3", -1);
		Engine.Spawn<Sample2timer>(s => { s.tipo = 3; s.tipo2 = 3; });
		Frames(2);
		Assert.Equal(2, PlayerPrefs.GetInt("build3"));
		Assert.Equal(1, PlayerPrefs.GetInt("nivel3"));
		Assert.Equal(10, PlayerPrefs.GetInt("xp"));
	}

	[Fact]
	public void Sample2timer_concluir_finishes_at_once_for_gems()
	{
		PlayerPrefs.SetFloat("tempobuild41", 7200);
		PlayerPrefs.SetInt("build41", 1);
		PlayerPrefs.SetInt("nivel41", 2);
		PlayerPrefs.SetInt("heroblock", 1);
		PlayerPrefs.SetInt("construindo41", 2);
		PlayerPrefs.SetInt("builder2", 1);
		PlayerPrefs.SetInt("gema", 10);
		SaveEnd("unbiasedTimer41", 3600);
		Sample2timer timer = Engine.Spawn<Sample2timer>(s => { s.tipo = 41; s.tipo2 = 41; });
		Engine.Frame();
		timer.concluir();
		Assert.Equal(2, PlayerPrefs.GetInt("gema"));
		Assert.Equal(2, PlayerPrefs.GetInt("build41"));
		Assert.Equal(3, PlayerPrefs.GetInt("nivel41"));
		Assert.Equal(0, PlayerPrefs.GetInt("builder2"));
		Assert.Equal(2, PlayerPrefs.GetInt("heroblock"));
	}

	[Fact]
	public void Sample2timer_concluir2_pays_gold_and_concluir3_short_of_elixir_shows_telaviso()
	{
		PlayerPrefs.SetInt("build5", 1);
		PlayerPrefs.SetInt("moeda", 10);
		PlayerPrefs.SetInt("elixir", 1);
		SaveEnd("unbiasedTimer5", 600);
		Sample2timer timer = Engine.Spawn<Sample2timer>(s => { s.tipo = 5; s.tipo2 = 5; });
		timer.telaviso.SetActive(false);
		Engine.Frame();
		timer.concluir3();
		Assert.True(timer.telaviso.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("elixir"));
		Assert.Equal(1, PlayerPrefs.GetInt("build5"));
		timer.concluir2();
		Assert.Equal(8, PlayerPrefs.GetInt("moeda"));
		Assert.Equal(2, PlayerPrefs.GetInt("build5"));
		Assert.False(timer.telaconcluir.activeSelf);
	}

	[Fact]
	public void Sample2timer_addtempoQuarto_saves_the_later_end_under_its_own_key()
	{
		PlayerPrefs.SetFloat("tempobuild1", 600);
		SaveEnd("unbiasedTimer7", 300);
		Sample2timer timer = Engine.Spawn<Sample2timer>(s => { s.tipo = 1; s.tipo2 = 7; });
		Frames(2);
		float before = timer.atual;
		timer.addtempoQuarto();
		Object.Destroy(timer.gameObject);
		Engine.Frame();

		Sample2timer again = Engine.Spawn<Sample2timer>(s => { s.tipo = 1; s.tipo2 = 7; });
		Frames(2);
		Assert.InRange(again.atual, before + 290, before + 310);
	}

	[Fact]
	public void ger_building_shows_the_state_enables_the_mine_and_the_arrow()
	{
		goldmine mine = Engine.Spawn<goldmine>(m => m.tipo = 1);
		ger_building building = Engine.Spawn<ger_building>(g => { g.tipo = 1; g.scriptgold = mine; });
		building.base1.transform.localScale = new Vector3(4.4f, 4.4f, 4.4f);
		Engine.Frame();
		Assert.False(mine.enabled);
		Assert.True(building.progresso.activeSelf);
		Assert.False(building.pronto.activeSelf);
		Assert.True(building.setaverde.activeSelf);

		PlayerPrefs.SetInt("build1", 1);
		PlayerPrefs.SetInt("nivel1", 1);
		building.base1.transform.localScale = new Vector3(1, 1, 1);
		Engine.Frame();
		Assert.True(mine.enabled);
		Assert.True(building.progresso.activeSelf);
		Assert.True(building.pronto.activeSelf);
		Assert.False(building.setaverde.activeSelf);

		PlayerPrefs.SetInt("build1", 2);
		Engine.Frame();
		Assert.False(building.progresso.activeSelf);
		building.gameObject.SendMessage("OnMouseDown");
		Assert.Equal(1, PlayerPrefs.GetInt("building"));
	}

	[Fact]
	public void ger_building_upgrade_of_an_unbuilt_mine_keeps_it_off()
	{
		PlayerPrefs.SetInt("build1", 1);
		goldmine mine = Engine.Spawn<goldmine>(m => m.tipo = 1);
		Engine.Spawn<ger_building>(g => { g.tipo = 1; g.scriptgold = mine; });
		Engine.Frame();
		Assert.False(mine.enabled);
	}

	[Fact]
	public void ger_building2_saves_an_unset_building_as_complete()
	{
		ger_building2 building = Engine.Spawn<ger_building2>(g => g.tipo = 100);
		building.base1.transform.localScale = new Vector3(4.4f, 1, 1);
		Engine.Frame();
		Assert.Equal(2, PlayerPrefs.GetInt("build100"));
		Assert.True(building.setaverde.activeSelf);
		building.gameObject.SendMessage("OnMouseDown");
		Assert.Equal(100, PlayerPrefs.GetInt("building"));
	}

	[Fact]
	public void tagReforma_upgrade_moves_one_flag_once_and_completion_hides_progress()
	{
		PlayerPrefs.SetInt("temevolucao2", 1);
		PlayerPrefs.SetInt("temevolucao4", 1);
		tagReforma reforma = Engine.Spawn<tagReforma>(t => t.tipo = 6);
		Frames(3);
		Assert.Equal(1, PlayerPrefs.GetInt("build6"));
		Assert.Equal(2, PlayerPrefs.GetInt("temevolucao2"));
		Assert.Equal(1, PlayerPrefs.GetInt("temevolucao4"));
		Assert.True(reforma.progress.activeSelf);

		PlayerPrefs.SetInt("build6", 2);
		Engine.Frame();
		Assert.Equal("completed", reforma.progress.tag);
		Assert.False(reforma.progress.activeSelf);
	}

	[Fact]
	public void tagReforma_new_building_moves_one_flag_a_frame()
	{
		PlayerPrefs.SetInt("temevolucao1", 1);
		PlayerPrefs.SetInt("temevolucao3", 1);
		tagReforma reforma = Engine.Spawn<tagReforma>(t => t.tipo = 6);
		Engine.Frame();
		PlayerPrefs.SetInt("temevolucao1", 1);
		PlayerPrefs.SetInt("build6", 0);
		Engine.Frame();
		Assert.Equal("progress", reforma.progress.tag);
		Assert.Equal(2, PlayerPrefs.GetInt("temevolucao1"));
		Assert.Equal(1, PlayerPrefs.GetInt("temevolucao3"));
		Engine.Frame();
		Assert.Equal(2, PlayerPrefs.GetInt("temevolucao3"));
	}

	// The info screen for barrack 40 at level 1, with heroblock 2.
	static gerenciatelainfo InfoScreen()
	{
		PlayerPrefs.SetInt("building", 40);
		PlayerPrefs.SetInt("nivel40", 1);
		PlayerPrefs.SetInt("hitpoint40", 300);
		PlayerPrefs.SetInt("custoevolucao40", 200);
		PlayerPrefs.SetInt("heroblock", 2);
		gerenciatelainfo info = Engine.Spawn<gerenciatelainfo>(g => g.heros = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() });
		Frames(3);
		return info;
	}

	[Fact]
	public void gerenciatelainfo_shows_the_building_and_upgrade2_pays_elixir()
	{
		PlayerPrefs.SetInt("elixir", 500);
		PlayerPrefs.SetInt("builder1", 1);
		gerenciatelainfo info = InfoScreen();
		Assert.Equal("300 + 340", info.valorhitpointtx.text);
		Assert.Equal(300, info.barra.value);
		Assert.Equal("200", info.custoevolucaotx.text);
		Assert.Equal("2", info.proximolevel.text);
		Assert.Same(info.heros[2], info.basehero.sprite);
		Assert.True(info.botao1.activeSelf);
		Assert.False(info.botao2.activeSelf);
		Assert.True(info.tempotreino.activeSelf);
		Assert.False(info.embreve.activeSelf);

		info.upgrade2();
		Assert.Equal(300, PlayerPrefs.GetInt("elixir"));
		Assert.Equal(1, PlayerPrefs.GetInt("builder2"));
		Assert.Equal(2, PlayerPrefs.GetInt("construindo40"));
		Assert.Equal(1, PlayerPrefs.GetInt("build40"));
		Assert.False(info.telabloqueio.activeSelf);
	}

	[Fact]
	public void gerenciatelainfo_upgrade2_short_of_elixir_shows_elixiraviso()
	{
		PlayerPrefs.SetInt("elixir", 199);
		gerenciatelainfo info = InfoScreen();
		info.elixiraviso.SetActive(false);
		info.upgrade2();
		Assert.True(info.elixiraviso.activeSelf);
		Assert.Equal(199, PlayerPrefs.GetInt("elixir"));
		Assert.Equal(0, PlayerPrefs.GetInt("builder1"));
	}

	[Fact]
	public void gerenciatelainfo_shows_embreve_while_heroblock_is_not_above_the_level()
	{
		gerenciatelainfo info = InfoScreen();
		PlayerPrefs.SetInt("heroblock", 1);
		Engine.Frame();
		Assert.True(info.embreve.activeSelf);
		Assert.False(info.tempotreino.activeSelf);
	}

	[Fact]
	public void novosimulador_counts_down_10_seconds_and_addtempo_and_resetar_save()
	{
		novosimulador sim = Engine.Spawn<novosimulador>(n => n.tipo = 4);
		Frames(2);
		Assert.InRange(sim.goldmine, 0.9f, 1f);
		sim.addtempo();
		Assert.InRange(SecondsLeft("unbiasedTimer4"), 65, 70);
		Frames(2);
		Assert.InRange(sim.goldmine, 6.9f, 7f);
		sim.resetar();
		Assert.InRange(SecondsLeft("unbiasedTimer4"), 9, 10);
		Frames(2);
		Assert.InRange(sim.goldmine, 0.9f, 1f);
	}

	[Fact]
	public void saveposition_restores_the_house_and_saves_it_every_2_seconds()
	{
		PlayerPrefs.SetFloat("casax2", 3);
		PlayerPrefs.SetFloat("casaz2", -2);
		saveposition save = Engine.Spawn<saveposition>(s => s.tipo = 2);
		Engine.Frame();
		Assert.Equal(3, save.casa.transform.localPosition.x);
		Assert.Equal(-2, save.casa.transform.localPosition.z);
		save.casa.transform.localPosition = new Vector3(5, 1, 7);
		Engine.Run(1.9f);
		Assert.Equal(3, PlayerPrefs.GetFloat("casax2"));
		Engine.Run(0.2f);
		Assert.Equal(5, PlayerPrefs.GetFloat("casax2"));
		Assert.Equal(1, PlayerPrefs.GetFloat("casay2"));
		save.casa.transform.localPosition = new Vector3(8, 0, 0);
		Engine.Run(2);
		Assert.Equal(8, PlayerPrefs.GetFloat("casax2"));
	}

	[Fact]
	public void temhut_marks_its_hut_present()
	{
		Engine.Spawn<temhut>(t => t.tipo = 3);
		Engine.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("construtor3"));
	}

	[Fact]
	public void velocidadeanima_hides_the_builder_at_home_and_speeds_up_walking()
	{
		velocidadeanima anima = Engine.Spawn<velocidadeanima>(v => v.tipo = 2);
		anima.gameObject.SendMessage("OnTriggerStay", Touching("home1"));
		Assert.True(anima.parte1.activeSelf);
		anima.gameObject.SendMessage("OnTriggerStay", Touching("home2"));
		Assert.False(anima.parte1.activeSelf);
		Assert.False(anima.parte4.activeSelf);
		anima.gameObject.SendMessage("OnTriggerExit", Touching("home2"));
		Assert.True(anima.parte1.activeSelf);
		Assert.True(anima.parte4.activeSelf);

		anima.boneco.Play("Walk");
		Engine.Frame();
		Assert.Equal(4f, anima.boneco["Walk"].speed);
		Assert.False(anima.somtrabalhando.activeSelf);
	}

	[Fact]
	public void velocidadeanima_working_sound_needs_descanso_1_and_work_playing()
	{
		velocidadeanima anima = Engine.Spawn<velocidadeanima>(v => v.tipo = 2);
		anima.boneco.Play("work");
		Engine.Frame();
		Assert.False(anima.somtrabalhando.activeSelf);
		PlayerPrefs.SetInt("descanso2", 1);
		Engine.Frame();
		Assert.True(anima.somtrabalhando.activeSelf);
		anima.boneco.Play("Walk");
		Engine.Frame();
		Assert.False(anima.somtrabalhando.activeSelf);
	}
}
