// Replacement for the Unbiased Time plugin: this one always reads the system's local clock.
using System;

public class UnbiasedTime
{
	static UnbiasedTime instance;

	public static UnbiasedTime Instance
	{
		get
		{
			if (instance == null) instance = new UnbiasedTime();
			return instance;
		}
	}

	public DateTime Now()
	{
		return DateTime.Now;
	}

	public bool IsUsingSystemTime()
	{
		return true;
	}
}
