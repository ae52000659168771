/*
 * Holds three integer ids and a Unite value, set once by the constructor and exposed read-only
 * through matching properties.
 */
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.AssemblyView
{
    public class AssemblyView_DefaultValues
    {
        /// <summary>
        /// These -1 and MILLIMETRE initializers are always overwritten, since the one constructor
        /// assigns every field.
        /// </summary>
        int matId = -1;
        int trtId = -1;
        int pntId = -1;
        Unite assUni = Unite.MILLIMETRE;

        public int MatId => matId;
        public int TrtId => trtId;
        public int PntId => pntId;
        public Unite AssUni => assUni;

        public AssemblyView_DefaultValues(int matId, int trtId, int pntId, Unite assUni)
        {
            this.matId = matId;
            this.trtId = trtId;
            this.pntId = pntId;
            this.assUni = assUni;
        }
    }
}
