using System.Collections.Generic;
using UnityEngine;

public class PhoneAppControl : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; the latest instance wins.
	/// </summary>
	public static PhoneAppControl me;

	public List<CallHistory> HistoryList = new List<CallHistory>();

	void Awake()
	{
		me = this;
	}
}
