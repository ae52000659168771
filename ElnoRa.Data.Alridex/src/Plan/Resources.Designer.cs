namespace ElnoRa.Data.Alridex.Plan
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
			get
			{
				if (ReferenceEquals(resourceMan, null))
				{
					global::System.Resources.ResourceManager resourceManager = (resourceMan = new global::System.Resources.ResourceManager(global::cx.dmd(19625), typeof(Resources).Assembly));
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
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

		internal static global::System.Drawing.Icon Droite => (global::System.Drawing.Icon)ResourceManager.GetObject(global::cx.dmd(19597), resourceCulture);

		internal static global::System.Drawing.Icon Employe => (global::System.Drawing.Icon)ResourceManager.GetObject(global::cx.dmd(19586), resourceCulture);

		internal static global::System.Drawing.Icon Gauche => (global::System.Drawing.Icon)ResourceManager.GetObject(global::cx.dmd(19610), resourceCulture);

		internal static global::System.Drawing.Icon StdVehicleIcon32 => (global::System.Drawing.Icon)ResourceManager.GetObject(global::cx.dmd(19603), resourceCulture);

		internal static global::System.Drawing.Icon Today => (global::System.Drawing.Icon)ResourceManager.GetObject(global::cx.dmd(19682), resourceCulture);

		internal static global::System.Drawing.Icon UndefinedResource32 => (global::System.Drawing.Icon)ResourceManager.GetObject(global::cx.dmd(19704), resourceCulture);

		internal Resources()
		{
		}
	}
}
