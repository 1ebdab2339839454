using UnityEngine;

public class BGMController : MonoBehaviour
{
	public enum Status { MENU }

	public static BGMController me;

	[SerializeField] public AudioSource MenuBGM;

	void Awake()
	{
		me = this;
	}

	public void StartBGM(Status status)
	{
		// MENU is the only status; other values do nothing.
		if (status == Status.MENU)
		{
			MenuBGM.Play();
		}
	}

	public void StopBGM(Status status)
	{
		if (status == Status.MENU)
		{
			MenuBGM.Stop();
		}
	}
}
