using UnityEngine;

/// <summary>
/// The build's flavour, set in each scene: where the game runs and, on mobile, the kind of device.
/// </summary>
public class GameModeControl : MonoBehaviour
{
	public enum GameMode { MOBILE, STEAM, CHINA_DRMFREE }
	public enum AndroidDevice { GOOGLE, NOT_GOOGLE, JAPAN_APK, NOT_GOOGLE_FORWORLD }

	public static GameModeControl me;

	public GameMode gameMode;
	public AndroidDevice AndroidDeviceFound;

	void Awake()
	{
		me = this;
	}
}
