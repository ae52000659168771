/*
 * Loads an assembly from the executable folder by reflection and instantiates a class in it that
 * implements ITeklaLink, passing the requested application type to that class's constructor.
 */
using System;
using System.IO;
using System.Reflection;
using ValvoNia.Base;
using ValvoNia.Cad.Tekla.Import;

namespace ValvoNia.Cad.Tekla
{
	public class TeklaHelper
	{
		/// <summary>
		/// Return link dll application.
		/// </summary>
		public static bool LoadLibrary(TeklaApplication applicationType, out ITeklaApplication application)
		{
			bool flag = false;
			string text = "";
			string text2 = Path.Combine(Variables.ExecutableFolder, text);
			application = null;
			// Only TeklaLink is handled; any other type returns false and leaves application null.
			if (applicationType != TeklaApplication.TeklaLink)
			{
				return flag;
			}
			if (File.Exists(text2))
			{
				Assembly assembly = Assembly.LoadFrom(text2);
				if (assembly != null)
				{
					// The loop does not stop at a match, so if several classes qualify, the last
					// one created is returned.
					foreach (Type type in assembly.GetTypes())
					{
						if (applicationType == TeklaApplication.TeklaLink && type.IsClass && type.GetInterface(typeof(ITeklaLink).FullName) != null)
						{
							ITeklaLink teklaLink = Activator.CreateInstance(type, new object[] { applicationType }) as ITeklaLink;
							if (teklaLink != null)
							{
								application = teklaLink;
								flag = true;
							}
						}
					}
				}
			}
			return flag;
		}
	}
}
