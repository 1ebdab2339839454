using UnityEngine;

public enum CURRENT_MENU_SELECTION { SETTINGS }

/// <summary>
/// Opens the app behind a home-screen icon.
/// </summary>
public class GraphicController : MonoBehaviour
{
	public static GraphicController me;

	void Awake()
	{
		me = this;
	}

	public void StartAppsClicked(CURRENT_MENU_SELECTION selection)
	{
		if (GameController.me.IsTouchAvailable)
		{
			if (selection == CURRENT_MENU_SELECTION.SETTINGS)
			{
				SettingsControl.me.AppStart();
			}
		}
	}
}
