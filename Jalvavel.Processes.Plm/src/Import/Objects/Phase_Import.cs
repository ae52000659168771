/*
 * Holds one phase to import, identified by the comNam and fasNam given to the constructor, with a
 * description filled from either a CCam header or a 3D Phase and then copied into a Phase_Row.
 * Equality and hashing use only the two names, so two imports that differ only in description
 * count as the same phase in sets and dictionaries.
 */
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D.Lotting;
using NormeLin.Plm.Phase;
using System;

namespace Jalvavel.Processes.Plm.Import.Objects
{
    public class Phase_Import : IEquatable<Phase_Import>
    {
        private string comNam;
        private string fasNam;
        private string fasDes;

        public string COM_NAM => comNam;
        public string FAS_NAM => fasNam;
        public string FAS_DES => fasDes;

        public Phase_Import(string comNam, string fasNam)
        {
            this.comNam = comNam;
            this.fasNam = fasNam;
        }

        public void SetWithCam(CCam cam)
        {
            fasDes = cam.ReadHead("6170002", 31);
        }

        public void SetWithCam3D(Phase phase)
        {
            fasDes = phase.Description.FormatStringName(31, false);
        }

        /// <summary>
        /// FAS_DES is still null here if neither Set method ran before this call.
        /// </summary>
        public void SetInRow(Phase_Row phaseRow)
        {
            phaseRow.FAS_DES = FAS_DES;
        }

        public bool Equals(Phase_Import FasImp)
        {
            return COM_NAM == FasImp.COM_NAM && FAS_NAM == FasImp.FAS_NAM;
        }

        public override bool Equals(object obj)
        {
            Phase_Import other = obj as Phase_Import;
            return other != null && Equals(other);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // A null name adds 0, so missing names still hash, and unchecked makes the
                // multiply by 397 wrap rather than throw when overflow checking is on.
                return ((COM_NAM?.GetHashCode() ?? 0) * 397) ^ (FAS_NAM?.GetHashCode() ?? 0);
            }
        }
    }
}
