using System.IO;
using c;

namespace j
{
	internal static class aq
	{
		private static y settings;

		/// <summary>
		/// The program's own settings, in the .ini file beside its assembly: one store, made on
		/// the first call.
		/// </summary>
		internal static y ayy()
		{
			if (settings == null)
			{
				settings = new y(Path.ChangeExtension(typeof(aq).Assembly.Location, ".ini"));
			}
			return settings;
		}

		internal static y azb(string text)
		{
			return new y(text);
		}
	}
}
