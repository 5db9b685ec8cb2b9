using System;

#pragma warning disable 0067

/// <summary>
/// Judges the player's behaviour at login. AlwaysFine finds every player fine.
/// </summary>
public class BehaviouralMonitor
{
	public event Action PlayerFineEvent;
	public event Action PlayerSuspiciousEvent;
	public event Action PlayerCheaterEvent;
	public event Action<string> CheckFailedEvent;

	public static BehaviouralMonitor AlwaysFine()
	{
		return new BehaviouralMonitor();
	}

	public void CheckPlayerBehaviour()
	{
		if (PlayerFineEvent != null) PlayerFineEvent();
	}
}
