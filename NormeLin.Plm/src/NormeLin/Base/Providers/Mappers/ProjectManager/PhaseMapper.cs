/*
 * Converts phase rows from the Plm data layer into IPhase objects, singly or as a list built from
 * a table. The list overload runs each row through the row overload in table order. Null input
 * maps to null, and an empty table maps to an empty list.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects.ProjectManager;
using System.Collections.Generic;
using Logic = Jalvavel.Logic;

namespace NormeLin.Base.Providers.Mappers.ProjectManager
{
    static class PhaseMapper
    {
        internal static IPhase ToPoco(this Plm.Phase.Phase_Row phaseRow)
        {
            IPhase phase = null;

            if (phaseRow != null)
            {
                // The fields below are written onto the object that GetLogicObjectReference
                // returns for this row.
                phase = phaseRow.GetLogicObjectReference<Logic.Objects.ProjectManager.Phase>();

                phase.ProductionStartDate = phaseRow.FAS_DEB_PROD.ToDateTimeNullable();
                phase.ProductionEndDate = phaseRow.FAS_FIN_PROD.ToDateTimeNullable();
                // Id and ProjectId both take 0 as their fallback, and unlike the other mappers
                // this one reads no status.
                phase.Id = phaseRow.FAS_ID.ToInt32(0);
                phase.ProjectId = phaseRow.COM_ID.ToInt32(0);
                phase.Name = phaseRow.FAS_NAM.ToTrim();
                phase.ProjectName = phaseRow.COM_NAM.ToTrim();
            }
            
            return phase;
        }

        internal static List<IPhase> ToPoco(this Plm.Phase.Phase_Table phaseTable)
        {
            List<IPhase> phaseList = null;

            if (phaseTable != null)
            {
                // Created before the Count check, so an empty table yields an empty list rather
                // than null.
                phaseList = new List<IPhase>();

                if (phaseTable.Count > 0)
                {
                    foreach (var phaseRow in phaseTable)
                    {
                        phaseList.Add(phaseRow.ToPoco());
                    }
                }
            }

            return phaseList;
        }
    }
}
