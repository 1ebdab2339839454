using System.Collections;
using UnityEngine;

/// <summary>
/// The story's events around the boot, the power ending and the Bluetooth call.
/// </summary>
public class EventController_LB : MonoBehaviour
{
	public static EventController_LB me;

	// How long the chat after the Bluetooth pairing stays on screen.
	public float BluetoothChatTime = 3.0f;

	void Awake()
	{
		me = this;
	}

	public void BeforeEvent()
	{
		// ProgressSaveControl.ProgressSave sets this, so the next boot loads the saved game.
		if (PlayerPrefs.GetInt("ProgressShouldBeLoaded", 0) == 1)
		{
			ProgressSaveControl.me.ProgressLoad();
		}
		else
		{
			MainAppsControl.me.ResetApps();
		}
	}

	public IEnumerator EndingForPower()
	{
		// Waits until LogoControl has taken the boot panel away.
		while (LogoControl.me.FirstCV.blocksRaycasts)
		{
			yield return null;
		}

		// MenuControl opens the credits at once when CreditOn is set.
		PlayerPrefs.SetInt("CreditOn", 1);
		EndingControl.me.RestartTheGame();
	}

	public IEnumerator BluetoothConnectCall()
	{
		PlayerPrefsControl.me.SetVars("BluetoothConnectCall", 1);
		yield return new WaitForSeconds(BluetoothChatTime);

		// 2 is what SettingsControl shows as already connected.
		PlayerPrefsControl.me.SetVars("BluetoothConnectCall", 2);
		SettingsControl.me.ChatEnded();
	}
}
