// The start: does the engine's part for the game's scripts. Builds "StartScene" for the mode and
// device given (MOBILE GOOGLE by default), then takes typed commands as a player's touches, each
// followed by one frame:
//   wait SECONDS | call TYPE METHOD [ARG...] | click OBJECT | set TYPE.FIELD[.MEMBER...] VALUE |
//   get TYPE.FIELD[.MEMBER...] | quit
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Instance members, public or not, so commands can reach the scripts' private fields and
	/// methods too.
	/// </summary>
	const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	public static void Main(string[] args)
	{
		if (args.Length > 0)
		{
			Scenes.Mode = Enum.Parse<GameModeControl.GameMode>(args[0]);
		}
		if (args.Length > 1)
		{
			Scenes.Device = Enum.Parse<GameModeControl.AndroidDevice>(args[1]);
		}
		// Scenes must be in Engine.Scenes before StartScene is loaded by its name.
		Scenes.Register();
		Engine.LoadScene("StartScene");
		Engine.Frame();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Repeated spaces give no empty words; a blank line gives none at all and is skipped.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				continue;
			}
			if (words[0] == "quit")
			{
				break;
			}
			// A failing command only prints its message; no frame follows it and the loop goes on.
			try
			{
				Run(words);
				Engine.Frame();
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	static void Run(string[] words)
	{
		switch (words[0])
		{
			case "wait":
				Engine.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
				break;
			case "call":
				Component target = Find(words[1]);
				// Picks the first method with that name and argument count; argument types are not
				// compared. With no match, First throws and the error is printed.
				MethodInfo method = target.GetType().GetMethods(Members).First(m => m.Name == words[2] && m.GetParameters().Length == words.Length - 3);
				// Without DoNotWrapExceptions the message printed would be the reflection
				// wrapper's, not the script's own.
				method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Select((p, i) => Parse(words[i + 3], p.ParameterType)).ToArray(), null);
				break;
			case "click":
				// The first object of that name that carries a Button; throws if there is none.
				Button button = Engine.Objects.Where(o => o.name == words[1]).Select(o => o.GetComponent<Button>()).First(b => b != null);
				if (button.gameObject.activeSelf && button.interactable)
				{
					button.onClick.Invoke();
				}
				else
				{
					Console.WriteLine(words[1] + " is not clickable");
				}
				break;
			case "set":
			case "get":
				string[] path = words[1].Split('.');
				object owner = Find(path[0]);
				// The middle parts are read in turn and the last is read or written;
				// "MenuControl.GoButton.interactable" reads GoButton, then touches interactable.
				for (int i = 1; i < path.Length - 1; i++)
				{
					owner = Read(owner, path[i]);
				}
				if (words[0] == "get")
				{
					Console.WriteLine(words[1] + " = " + Convert.ToString(Read(owner, path[^1]), CultureInfo.InvariantCulture));
				}
				else
				{
					Write(owner, path[^1], words[2]);
				}
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
		}
	}

	/// <summary>
	/// The first component, over all objects, whose short type name matches; throws if none.
	/// </summary>
	static Component Find(string typeName)
	{
		return Engine.Objects.SelectMany(o => o.GetComponents<Component>()).First(c => c.GetType().Name == typeName);
	}

	/// <summary>A field, a property or a method without arguments.</summary>
	static object Read(object owner, string name)
	{
		Type type = owner.GetType();
		// Looks for a field first, then a property, then a method with no parameters. With none of
		// them, GetMethod gives null and the Invoke fails.
		FieldInfo field = type.GetField(name, Members);
		if (field != null)
		{
			return field.GetValue(owner);
		}
		PropertyInfo property = type.GetProperty(name, Members);
		if (property != null)
		{
			return property.GetValue(owner);
		}
		return type.GetMethod(name, Members, Type.EmptyTypes).Invoke(owner, null);
	}

	/// <summary>
	/// Only fields and properties can be set; any other name leaves property null and the SetValue
	/// fails.
	/// </summary>
	static void Write(object owner, string name, string text)
	{
		Type type = owner.GetType();
		FieldInfo field = type.GetField(name, Members);
		if (field != null)
		{
			field.SetValue(owner, Parse(text, field.FieldType));
			return;
		}
		PropertyInfo property = type.GetProperty(name, Members);
		property.SetValue(owner, Parse(text, property.PropertyType));
	}

	static object Parse(string text, Type type)
	{
		// Convert.ChangeType cannot turn a string into an enum, so enums are parsed by member
		// name.
		if (type.IsEnum)
		{
			return Enum.Parse(type, text);
		}
		if (type == typeof(DateTime))
		{
			return DateTime.Parse(text, CultureInfo.InvariantCulture);
		}
		return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}
}
