 /*
  * Sets the process of each macro on a part from a macro technologies table. The part's profile
  * supplies a category, and each macro is looked up by its name together with that category. The
  * technology's default contour process is then mapped onto the macro. The profile is read once in
  * the constructor, and UpdatePart changes the macros in place on the part's toolings.
  */
 using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Analyzer3D;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Base;
using NormeLin.Base.Extensions;
using NormeLin.Base.MacroTechnologies;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.Import
{
	class CopingMacroUpdater:ICopingMacroUpdater
	{
        private Part _part;
        private Profile _profile;
        private IMacroTechnologiesList _macroTable;
        public IMacroTechnologiesList MacroTable
        {
            get { return _macroTable; }
			private set { _macroTable = value; }
		}
		/// <summary>
		/// A null part leaves the profile null as well, which makes UpdatePart return false.
		/// </summary>
		public CopingMacroUpdater(Part part, IMacroTechnologiesList macroTable)
        {
            _part = part;
            if(_part != null)
				_profile = _part.GetProfile();
            MacroTable = macroTable;
		}
        /// <summary>
        /// Returns true whenever part, profile and a non-empty table are all present, even when the
        /// category is Undefined or no macro changes. False means no macro was examined.
        /// </summary>
        public bool UpdatePart()
        {
            if (_part != null && _profile != null)
            {
                IMacroTechnologiesList table = MacroTable;
                if (table != null && table.Count > 0)
                {
                    // When the profile maps to Undefined, no macro is looked up, yet the method
                    // still returns true.
                    Profile_Category category = _profile.ToProfileCategory(Profile_Category.Undefined);
                    if (category != Profile_Category.Undefined)
                    {
                        List<PartMacro> macros = null;
                        if (_part != null)
                            macros = _part.GetToolings().Macros;
                        if (macros != null && macros.Count > 0)
                        {
                            foreach (PartMacro macro in macros)
                            {
                                // When Find gives null for this name and category, the macro keeps
                                // its current process.
                                IMacroTechnologies technology = MacroTable.Find(macro.Name,category);
                                if (technology != null)
                                {
                                    // A technology without a default value leaves the macro
                                    // unchanged. A Milling default, for example, sets Milling.
                                    PartMacroInfoProcess? contourProcess = technology.Default;
                                    if (contourProcess.HasValue)
                                    {
                                        // A technology default outside Oxycutting, Plasma and
                                        // Milling resets the macro to None.
                                        PartMacroProcess newProcess = PartMacroProcess.None;
                                        if (contourProcess.HasValue)
                                        {
                                            switch (contourProcess.Value)
                                            {
                                                case PartMacroInfoProcess.Oxycutting:
                                                    newProcess = PartMacroProcess.Oxycutting;
                                                    break;
                                                case PartMacroInfoProcess.Plasma:
                                                    newProcess = PartMacroProcess.Plasma;
                                                    break;
                                                case PartMacroInfoProcess.Milling:
                                                    newProcess = PartMacroProcess.Milling;
                                                    break;
                                            }
                                        }

                                        // The process is assigned only when it differs, so macros
                                        // that already match are not written.
                                        if (newProcess != macro.Process)
                                            macro.Process = newProcess;
                                    }
                                }
                            }
                        }
                    }
                    return true;
                }
            }
            return false;
        }
    }
}
