// The start: plays the engine's part for the village scene. It spawns the village's scripts with
// their inspector values, runs the frame loop, taps the gold mine and prints what the game saved.
using System;
using UnityEngine;

// The save this run starts from: some resources, a built elixir collector, and a gold mine whose
// countdown ended five minutes ago.
PlayerPrefs.SetInt("moeda", 500);
PlayerPrefs.SetInt("elixir", 300);
PlayerPrefs.SetInt("gema", 10);
PlayerPrefs.SetInt("nivel2", 1);
PlayerPrefs.SetString("unbiasedTimer1", DateTime.Now.AddSeconds(-300).ToBinary().ToString());

TownHall1 hall = Engine.Spawn<TownHall1>(t => { t.tipo = 100; t.nomepredio = "Town Hall"; });
Engine.Spawn<ger_building2>(g => g.tipo = 100);
goldmine mine = Engine.Spawn<goldmine>(m => { m.tipo = 1; m.nomepredio = "Gold Mine"; });
Engine.Spawn<ger_building>(g => { g.tipo = 1; g.scriptgold = mine; });
Engine.Spawn<Sample2timer>(s => { s.tipo = 1; s.tipo2 = 1001; });
elixirmine collector = Engine.Spawn<elixirmine>(m => { m.tipo = 2; m.nomepredio = "Elixir Collector"; });
Engine.Spawn<loja>();

Engine.Run(2);
mine.gameObject.SendMessage("OnMouseDown");
Engine.Run(1);

Console.WriteLine(hall.nomeprediotx.text + ": " + hall.niveltx.text);
Console.WriteLine(mine.nomeprediotx.text + ": " + mine.niveltx.text);
Console.WriteLine(collector.nomeprediotx.text + ": " + collector.niveltx.text);
Console.WriteLine("gold " + PlayerPrefs.GetInt("moeda") + ", elixir " + PlayerPrefs.GetInt("elixir")
	+ ", gems " + PlayerPrefs.GetInt("gema") + ", xp " + PlayerPrefs.GetInt("xp"));
