/*
 * Runs a new ReBot window as the application's main form.
 */
using System;
using System.Windows.Forms;

namespace ReBot
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.Run(new ReBot());
		}
	}
}
