using System.IO;
using c;

namespace j
{
	internal static class Settings
	{
		private static IniFile settings;

		/// <summary>
		/// The program's own settings, in the .ini file beside its assembly: one store, made on
		/// the first call.
		/// </summary>
		internal static IniFile Default()
		{
			if (settings == null)
			{
				settings = new IniFile(Path.ChangeExtension(typeof(Settings).Assembly.Location, ".ini"));
			}
			return settings;
		}

		internal static IniFile Open(string path)
		{
			return new IniFile(path);
		}
	}
}
