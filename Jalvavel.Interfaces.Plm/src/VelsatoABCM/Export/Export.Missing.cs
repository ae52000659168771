// Members of the VelsatoABCM export link (Export) that its built pieces (Export.cs, Export..cs) use and no built piece holds.
using System;
using System.Collections.Generic;
using NormeLin.Plm.Cam3D;

namespace Jalvavel.Interfaces.Plm.VelsatoABCM.Export
{
    public partial class Export
    {
        /// <summary>Whether the options dialog opens read-only (SetReadOnly sets it).</summary>
        private bool _readOnly;

        /// <summary>
        /// Returns the direction from point 1 to point 0 in degrees, in the range -180..180 from
        /// Atan2. For vertical lines it returns 90 or 270 instead. Example: (1,1) from (0,0) gives
        /// 45. The cut writer's piece (Export.WriteLeadcut.cs, out) holds this routine too; one copy is built while it stays out.
        /// </summary>
        public static double Angle_2_Points(double x0, double y0, double x1, double y1)
        {
            double newOngel;
            if (x0 != x1)
            {
                newOngel = Math.Atan2(y0 - y1, x0 - x1) * 180 / System.Math.PI;
            }
            else
            {
                if (y1 < y0)
                    newOngel = 90d;
                else
                    newOngel = 270d;
            }

            return newOngel;
        }

        /// <summary>Writes the machine file of one nest bar. No built piece shows how (the machining writer, Export.Machining.cs, is another version's and stays out): it throws.</summary>
        private void CreateNestBarFile(string exportFolderPath, string exportName, string cuttingSheet, List<string> wsNames, List<string> wsDescriptions, Cam3DNestBarRowManager barRowManager)
        {
            throw new NotSupportedException("VelsatoABCM Export.CreateNestBarFile: the bar file writer is in no built piece");
        }

        /// <summary>Writes the machine file of one part (a single profile). No built piece shows how (as CreateNestBarFile): it throws.</summary>
        private void CreateProfileFile(string exportFolderPath, string exportName, Cam3DPartRowManager partRow)
        {
            throw new NotSupportedException("VelsatoABCM Export.CreateProfileFile: the profile file writer is in no built piece");
        }
    }
}
