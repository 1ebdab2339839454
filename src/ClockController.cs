using System;
using UnityEngine;

/// <summary>
/// The in-game date. A new game starts before 2014-11-05, when the Bluetooth device can still be found.
/// </summary>
public class ClockController : MonoBehaviour
{
	public static ClockController me;

	DateTime currentDateTime = new DateTime(2014, 11, 1, 9, 0, 0);

	void Awake()
	{
		me = this;
	}

	public DateTime GetDateTime()
	{
		return currentDateTime;
	}

	public void SetDateTime(DateTime newDateTime)
	{
		currentDateTime = newDateTime;
	}
}
