/*
 * Describes the protection manager application to the base framework through its executable name,
 * Protection_Manager_API.exe, and the SolrozoCam version.
 */
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.DorviLia.Loader;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;

namespace Jalvavel.Solrozo.DorviLia
{
    class ProtectionManagerApi : ProtectionManagerApiApplication
	{
		private DorviLiaRemoting _dorviLiaRem;
		
		public override string ExeName
		{
			get
			{
				return "Protection_Manager_API.exe";
			}
		}

		public override ActcutVersion Version
		{
			get
			{
				return ActcutVersion.SolrozoCam;
			}
		}

	}
}
