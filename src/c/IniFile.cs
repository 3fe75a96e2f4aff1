using System.Collections.Generic;
using System.IO;

namespace c
{
	/// <summary>
	/// Settings in one INI-style text file: key=value lines, grouped under [section] lines. The
	/// lines before the first section are the main part.
	/// </summary>
	internal class IniFile
	{
		private readonly string path;

		private readonly Dictionary<string, string> main = new Dictionary<string, string>();

		private readonly Dictionary<string, Dictionary<string, string>> sections = new Dictionary<string, Dictionary<string, string>>();

		/// <summary>
		/// A missing file is an empty store.
		/// </summary>
		internal IniFile(string path)
		{
			this.path = path;
			if (!File.Exists(path))
			{
				return;
			}
			Dictionary<string, string> current = main;
			foreach (string line in File.ReadAllLines(path))
			{
				string trimmed = line.Trim();
				int equals = line.IndexOf('=');
				if (trimmed.StartsWith("[") && trimmed.EndsWith("]"))
				{
					current = GetOrAddSection(trimmed.Substring(1, trimmed.Length - 2));
				}
				else if (equals > 0)
				{
					current[line.Substring(0, equals).Trim()] = line.Substring(equals + 1);
				}
			}
		}

		/// <summary>
		/// The value of key in the main part, or null.
		/// </summary>
		internal string Get(string key)
		{
			string value;
			return main.TryGetValue(key, out value) ? value : null;
		}

		/// <summary>
		/// The section of that name, or null.
		/// </summary>
		internal Dictionary<string, string> GetSection(string name)
		{
			Dictionary<string, string> values;
			return sections.TryGetValue(name, out values) ? values : null;
		}

		internal void Set(string key, string value)
		{
			main[key] = value;
		}

		internal void SetInSection(string section, string key, string value)
		{
			GetOrAddSection(section)[key] = value;
		}

		/// <summary>
		/// Writes the whole store to its file.
		/// </summary>
		internal void Save()
		{
			StringWriter text = new StringWriter();
			Write(text, main);
			foreach (KeyValuePair<string, Dictionary<string, string>> pair in sections)
			{
				text.WriteLine("[" + pair.Key + "]");
				Write(text, pair.Value);
			}
			File.WriteAllText(path, text.ToString());
		}

		private Dictionary<string, string> GetOrAddSection(string name)
		{
			Dictionary<string, string> values;
			if (!sections.TryGetValue(name, out values))
			{
				values = new Dictionary<string, string>();
				sections[name] = values;
			}
			return values;
		}

		private static void Write(TextWriter text, Dictionary<string, string> values)
		{
			foreach (KeyValuePair<string, string> pair in values)
			{
				text.WriteLine(pair.Key + "=" + pair.Value);
			}
		}
	}
}
