using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty engine and an empty save.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Engine.Reset();
	}

	/// <summary>
	/// Saves a countdown's end time, seconds from now, as the scripts store it.
	/// </summary>
	protected static void SaveEnd(string key, double seconds)
	{
		PlayerPrefs.SetString(key, DateTime.Now.AddSeconds(seconds).ToBinary().ToString());
	}

	protected static double SecondsLeft(string key)
	{
		return (DateTime.FromBinary(long.Parse(PlayerPrefs.GetString(key, "0"))) - DateTime.Now).TotalSeconds;
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Engine.Frame();
	}

	protected static Collider Touching(string tag)
	{
		BoxCollider other = new GameObject(tag).AddComponent<BoxCollider>();
		other.tag = tag;
		return other;
	}
}
