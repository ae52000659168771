/*
 * Registers the tube application with the base framework, reporting the SolrozoCam version and no
 * executable name. It holds a lazily resolved remoting object that caches the first non-null
 * DorviLiaBase.DorviLiaRemoting.
 */
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.DorviLia.Loader;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using Jalvavel.Solrozo.Base;

namespace Jalvavel.Solrozo.DorviLia
{
    class TubeApplication : Solrozo.Base.Applications.TubeApplication
	{
		private DorviLiaRemoting _dorviLiaRem;

		public override string ExeName
		{
			get
			{
				return null;
			}
		}

		public override ActcutVersion Version
		{
			get
			{
				return ActcutVersion.SolrozoCam;
			}
		}

		private DorviLiaRemoting DorviLiaRem { get { if (_dorviLiaRem == null) _dorviLiaRem = DorviLiaBase.DorviLiaRemoting; return _dorviLiaRem; } }
	}
}
