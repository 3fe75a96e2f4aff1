namespace ReBot.Properties
{
	/// <summary>
	/// The program's resources, in the shape that the resource designer generates.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCode()]
	[global::System.Runtime.CompilerServices.CompilerGenerated()]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal Resources()
		{
		}

		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					resourceMan = new global::System.Resources.ResourceManager("ReBot.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static global::System.Drawing.Bitmap playback_start
		{
			get
			{
				return (global::System.Drawing.Bitmap)ResourceManager.GetObject("playback_start", resourceCulture);
			}
		}

		internal static global::System.Drawing.Bitmap playback_stop
		{
			get
			{
				return (global::System.Drawing.Bitmap)ResourceManager.GetObject("playback_stop", resourceCulture);
			}
		}
	}
}
