// Stands in for I2 Localization's LocalizationManager: terms read from the game's Localization/<language>.txt ("Term=Text" lines).
using System;
using System.Collections.Generic;
using System.IO;

namespace I2.Loc {
	public static class LocalizationManager {
		private static Dictionary<string, string> terms;

		public static string CurrentLanguage { get { return "English"; } }

		// The term's text ("\n" in the file is a line break), or null when the file has no such term.
		public static string GetTermTranslation(string term) {
			if (terms == null) {
				terms = new Dictionary<string, string>();
				string file = Path.Combine(AppContext.BaseDirectory, "Localization", CurrentLanguage + ".txt");
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file)) {
						int eq = line.IndexOf('=');
						if (eq > 0) terms[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Replace("\\n", "\n");
					}
			}
			string text;
			return terms.TryGetValue(term, out text) ? text : null;
		}
	}
}
