// Stand-in for CloudOnce (Google Play Games sign-in, achievements and cloud save): the cloud is
// cloud.txt under persistentDataPath, "name=value" lines; unlocked awards are appended to
// achievements.txt beside it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Trollpants.CloudOnce
{
	public static class Cloud
	{
		internal static Dictionary<string, int> values = new Dictionary<string, int>();

		public static event Action OnInitializeComplete;

		internal static string FilePath(string name)
		{
			return Path.Combine(Application.persistentDataPath, name);
		}

		/// <summary>Signs in at once and loads the cloud's values into CloudVariables.</summary>
		public static void Initialize(bool cloudSaveEnabled, bool autoSignIn, bool autoCloudLoad)
		{
			string path = FilePath("cloud.txt");
			values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
			OnInitializeComplete?.Invoke();
		}

		public static class Storage
		{
			public static void Save()
			{
				File.WriteAllLines(FilePath("cloud.txt"), values.Select(p => p.Key + "=" + p.Value));
				Debug.Log("CloudOnce: saved to the cloud");
			}
		}
	}

	public static class CloudVariables
	{
		static int Get([CallerMemberName] string name = null)
		{
			return Cloud.values.TryGetValue(name, out int value) ? value : 0;
		}

		static void Set(int value, [CallerMemberName] string name = null)
		{
			Cloud.values[name] = value;
		}

		public static int Zero { get { return Get(); } set { Set(value); } }
		public static int First { get { return Get(); } set { Set(value); } }
		public static int Second { get { return Get(); } set { Set(value); } }
		public static int Third { get { return Get(); } set { Set(value); } }
		public static int Fourth { get { return Get(); } set { Set(value); } }
		public static int Fifth { get { return Get(); } set { Set(value); } }
		public static int Sixth { get { return Get(); } set { Set(value); } }
		public static int Seventh { get { return Get(); } set { Set(value); } }
		public static int Eighth { get { return Get(); } set { Set(value); } }
		public static int Ninth { get { return Get(); } set { Set(value); } }
		public static int Tenth { get { return Get(); } set { Set(value); } }
		public static int KillDickey { get { return Get(); } set { Set(value); } }
		public static int Break { get { return Get(); } set { Set(value); } }
		public static int Bonus { get { return Get(); } set { Set(value); } }
		public static int EmergencyBonus { get { return Get(); } set { Set(value); } }
		public static int StanleyBonus { get { return Get(); } set { Set(value); } }
		public static int PeepingTomBonus { get { return Get(); } set { Set(value); } }
		public static int PaperBonus { get { return Get(); } set { Set(value); } }
		public static int FastBonus { get { return Get(); } set { Set(value); } }
		public static int GandiBonus { get { return Get(); } set { Set(value); } }
		public static int DogBonus { get { return Get(); } set { Set(value); } }
	}

	public class UnifiedAchievement
	{
		readonly string id;

		public UnifiedAchievement(string id)
		{
			this.id = id;
		}

		public void Unlock()
		{
			File.AppendAllLines(Cloud.FilePath("achievements.txt"), new[] { id });
			// Unlocking the same award again appends a second line.
			Debug.Log("CloudOnce: achievement " + id + " unlocked");
		}
	}

	public static class Achievements
	{
		public static readonly UnifiedAchievement Medal = new UnifiedAchievement("Medal");
		public static readonly UnifiedAchievement Emergency = new UnifiedAchievement("Emergency");
		public static readonly UnifiedAchievement Room430 = new UnifiedAchievement("Room430");
		public static readonly UnifiedAchievement PeepingTom = new UnifiedAchievement("PeepingTom");
		public static readonly UnifiedAchievement Button = new UnifiedAchievement("Button");
		public static readonly UnifiedAchievement SpeedUp = new UnifiedAchievement("SpeedUp");
		public static readonly UnifiedAchievement Resist = new UnifiedAchievement("Resist");
		public static readonly UnifiedAchievement HuntingDog = new UnifiedAchievement("HuntingDog");
	}
}
