/*
 * Applies the registered macro tool groups to a Part or a CCam and reports whether anything
 * changed. For a part, each OPERATION macro that has a matching group is transformed in place. For
 * a CCam, notch macros that transform successfully are collected, removed after the loop, and then
 * the contour and hole input are rebuilt once.
 */
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using System;

namespace Jalvavel.Processes.Plm.NotchTool
{
    public class NotchToolProcess
    {
        private MacroToolsList toolsList;

        public NotchToolProcess(MacroToolsList macroToolList)
        {
            if (macroToolList == null)
                throw new ArgumentNullException(nameof(macroToolList));
            this.toolsList = macroToolList;
        }

        public bool Run(Part part)
        {
            bool isModified = false;

            if (part == null)
                throw new ArgumentNullException(nameof(part));

            foreach (var macro in part.GetToolings().Macros)
            {
                // The macro type is checked here as well, because Transform throws on
                // non-OPERATION macros rather than skipping them.
                if (macro.Type == PartMacroType.OPERATION && toolsList.Contains(macro.Name))
                {
                    if (toolsList[macro.Name].Transform(macro))
                        isModified = true;
                }
            }

            return isModified;
        }

        public bool Run(CCam cam)
        {
            bool isModified = false;

            if (cam == null)
                throw new ArgumentNullException(nameof(cam));

            // Removal is deferred because cam.Notch cannot be modified while foreach is
            // enumerating it.
            var notchesToDelete = new System.Collections.Generic.List<ValvoNia.Cad.Cam.Blocs.CamMacro>();
                            
            foreach (var macro in cam.Notch)
            {
                if (toolsList.Contains(macro.nom))
                {
                    if (toolsList[macro.nom].Transform(cam, macro))
                    {
                        notchesToDelete.Add(macro);
                        isModified = true;
                    }
                }
            }

            // Contour regeneration and hole rebuild run only when at least one notch was
            // transformed.
            if(isModified)
            {
                foreach(var notch in notchesToDelete)
                {
                    cam.Notch.Remove(notch);
                }

                cam.GenereContour(true);
                cam.RebuildHoleBlocInput();
            }

            return isModified;
        }
    }
}
