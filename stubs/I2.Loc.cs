// Replacement for I2 Localization (a paid asset no registry serves): the game's terms table,
// Resources/I2Languages.csv beside the program, read once. A term gives its cell in the current
// language, or the English one where that cell is empty.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		public static string CurrentLanguage { get; set; } = "English";
	}

	public static class ScriptLocalization
	{
		static List<string> languages;
		static Dictionary<string, List<string>> terms;

		public static string Get(string term)
		{
			if (terms == null)
			{
				var lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "I2Languages.csv"));
				languages = Cells(lines[0]);
				terms = lines.Skip(1).Select(Cells).ToDictionary(row => row[0]);
			}
			if (!terms.TryGetValue(term, out List<string> cells))
			{
				return null;
			}
			int column = languages.IndexOf(LocalizationManager.CurrentLanguage);
			return column > 0 && column < cells.Count && cells[column] != string.Empty ? cells[column] : cells[1];
		}

		/// <summary>Comma-separated cells; a cell in double quotes may hold commas and doubled quotes.</summary>
		static List<string> Cells(string line)
		{
			return Regex.Matches(line, "(?<=^|,)(\"(?:[^\"]|\"\")*\"|[^,]*)").Select(m => m.Value.StartsWith("\"") ? m.Value[1..^1].Replace("\"\"", "\"") : m.Value).ToList();
		}
	}
}
