using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.PhaseView
{
    public static partial class PhaseView_Factory
    {
        /// <summary>
        /// The query text for one contract element of a project launch (Job_Factory.GetJobDetPossible joins one per element).
        /// </summary>
        public static string sRequeteDwgNamAssNamPceNamForProject(int iComId, int iLanId, ParamLancement level, ContractElementDef element, bool bMax, bool bSupZero, bool last)
        {
            throw new NotSupportedException("PhaseView_Factory.sRequeteDwgNamAssNamPceNamForProject: its body did not come with the commit");
        }
    }
}
