// Stands in for the UnbiasedTime plug-in: a clock the player can't wind by changing the device time; here the machine's clock.
using System;

public class UnbiasedTime
{
	static UnbiasedTime instance;

	public static UnbiasedTime Instance
	{
		get
		{
			if (instance == null)
				instance = new UnbiasedTime();
			return instance;
		}
	}

	public DateTime Now()
	{
		return DateTime.Now;
	}
}
