using UnityEngine;

/// <summary>
/// The phone's touch gate, counted like MenuControl's, and the screen that is live.
/// </summary>
public class GameController : MonoBehaviour
{
	public enum LiveScreen { HOME, SETTINGS }

	public static GameController me;

	public LiveScreen liveScreen;

	public bool IsTouchAvailable = false;
	int touchStack = 0;

	void Awake()
	{
		me = this;
	}

	void Update()
	{
		if (touchStack == 0)
		{
			IsTouchAvailable = true;
		}
		else
		{
			IsTouchAvailable = false;
		}
	}

	public void UpTouchStack()
	{
		touchStack++;
	}

	public void DownTouchStack()
	{
		touchStack--;
	}
}
