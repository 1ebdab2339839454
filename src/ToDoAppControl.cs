using System.Collections.Generic;
using UnityEngine;

public class ToDoAppControl : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; the latest instance wins.
	/// </summary>
	public static ToDoAppControl me;

	public List<ToDo> TodoList = new List<ToDo>();

	void Awake()
	{
		me = this;
	}
}
