using System.Collections.Generic;
using System.IO;

namespace c
{
	/// <summary>
	/// Settings in one INI-style text file: key=value lines, grouped under [section] lines. The
	/// lines before the first section are the main part.
	/// </summary>
	internal class y
	{
		private readonly string path;

		private readonly Dictionary<string, string> main = new Dictionary<string, string>();

		private readonly Dictionary<string, Dictionary<string, string>> sections = new Dictionary<string, Dictionary<string, string>>();

		/// <summary>
		/// A missing file is an empty store.
		/// </summary>
		internal y(string path)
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
					current = section(trimmed.Substring(1, trimmed.Length - 2));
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
		internal string bx(string key)
		{
			string value;
			return main.TryGetValue(key, out value) ? value : null;
		}

		/// <summary>
		/// The section named key, or null.
		/// </summary>
		internal Dictionary<string, string> bz(string key)
		{
			Dictionary<string, string> values;
			return sections.TryGetValue(key, out values) ? values : null;
		}

		internal void cb(string key, string value)
		{
			main[key] = value;
		}

		internal void ca(string section, string key, string value)
		{
			this.section(section)[key] = value;
		}

		/// <summary>
		/// Writes the whole store to its file.
		/// </summary>
		internal void ce()
		{
			StringWriter text = new StringWriter();
			write(text, main);
			foreach (KeyValuePair<string, Dictionary<string, string>> pair in sections)
			{
				text.WriteLine("[" + pair.Key + "]");
				write(text, pair.Value);
			}
			File.WriteAllText(path, text.ToString());
		}

		private Dictionary<string, string> section(string name)
		{
			Dictionary<string, string> values;
			if (!sections.TryGetValue(name, out values))
			{
				values = new Dictionary<string, string>();
				sections[name] = values;
			}
			return values;
		}

		private static void write(TextWriter text, Dictionary<string, string> values)
		{
			foreach (KeyValuePair<string, string> pair in values)
			{
				text.WriteLine(pair.Key + "=" + pair.Value);
			}
		}
	}
}
