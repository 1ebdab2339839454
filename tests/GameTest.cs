using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameModeControl;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays in its own save folder, through the start's scene builders.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string save = Directory.CreateTempSubdirectory("game").FullName;

	protected GameTest()
	{
		Application.persistentDataPath = save;
		I2.Loc.LocalizationManager.CurrentLanguage = "English";
		Scenes.Register();
	}

	public void Dispose()
	{
		Directory.Delete(save, true);
	}

	/// <summary>Builds the scene as the start does and runs its first frame.</summary>
	protected static void Load(string scene, GameMode mode = GameMode.MOBILE, AndroidDevice device = AndroidDevice.GOOGLE)
	{
		Scenes.Mode = mode;
		Scenes.Device = device;
		Engine.LoadScene(scene);
		Engine.Frame();
	}

	protected static void Wait(float seconds)
	{
		Engine.Wait(seconds);
	}

	/// <summary>The scene's script of that type, or null.</summary>
	protected static T Find<T>() where T : class
	{
		return Engine.Objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
	}

	/// <summary>A player who has picked a language in this version.</summary>
	protected static void Returning(int language)
	{
		PlayerPrefs.SetInt("LANGUAGE", language);
		PlayerPrefs.SetInt("GAMEVERSION", 1103);
		PlayerPrefs.SetFloat("MOBILEVERSION", 1.0f);
	}

	/// <summary>The phone after its boot sequence, in English.</summary>
	protected static void Boot()
	{
		Load("BaseScene");
		Wait(6.0f);
	}

	protected string SaveFile(string name)
	{
		string path = Path.Combine(save, name);
		return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
	}
}
