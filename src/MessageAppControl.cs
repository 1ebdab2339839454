using System.Collections.Generic;
using UnityEngine;

public class MessageAppControl : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; the latest instance wins.
	/// </summary>
	public static MessageAppControl me;

	public List<MessageHistory> HistoryList = new List<MessageHistory>();

	void Awake()
	{
		me = this;
	}
}
