/*
 * Connects the tube editor application to the remoting layer by giving its executable name and
 * version, and by fetching technology parameters: it selects the current 3D machine from the
 * current technology, then queries the tube editor with that machine.
 */
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.DorviLia.Loader;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;

namespace Jalvavel.Solrozo.DorviLia
{
    class RscTubeEditor : RscTubeEditorApplication
	{
		private DorviLiaRemoting _dorviLiaRem;
		/// <summary>
		/// Fetched on first access and then reused; if the fetch returns null, it is retried on the
		/// next access.
		/// </summary>
		private DorviLiaRemoting DorviLiaRem { get { if (_dorviLiaRem == null) _dorviLiaRem = DorviLiaBase.DorviLiaRemoting; return _dorviLiaRem; } }

        public override string ExeName
        {
            get
            {
                return "RSC_Tube_Editor.exe";
            }
        }

        public override ActcutVersion Version
        {
            get
            {
                return ActcutVersion.SolrozoCam;
            }
        }

        /// <summary>
        /// Uses the 3D machine setter, unlike the plate editor, but reads back the same
        /// CurrentMachine property.
        /// </summary>
        public override GenericTechnoParamsList GetTechnoParametersList()
        {
            // Must run before the next line, which reads CurrentMachine and so depends on this
            // selection.
            DorviLiaRem.SetCurrentMachine3D(SolrozoHelper.CurrentSolrozoCamTechnology);
            return DorviLiaRem.RscTubeEditor.GetTechnoParametersList(DorviLiaRem.Context, DorviLiaRem.CurrentMachine);
        }
    }
}
