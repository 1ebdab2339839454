using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's variables; ProgressSaveControl saves and loads them with the progress.
/// </summary>
public class PlayerPrefsControl : MonoBehaviour
{
	public static PlayerPrefsControl me;

	public Dictionary<string, int> dictionaryVariables = new Dictionary<string, int>();

	void Awake()
	{
		me = this;
		// SettingsControl also writes these three straight to PlayerPrefs, so they outlive a new game.
		SetVars("SFX", PlayerPrefs.GetInt("SFX", 0));
		SetVars("Vibration", PlayerPrefs.GetInt("Vibration", 0));
		SetVars("AutoRotation", PlayerPrefs.GetInt("AutoRotation", 0));
	}

	public int GetVars(string key)
	{
		int value;
		if (dictionaryVariables.TryGetValue(key, out value))
		{
			return value;
		}
		return 0;
	}

	public void SetVars(string key, int value)
	{
		dictionaryVariables[key] = value;
	}
}
