/*
 * Adds an assembly-category time to the base part time, but only on assembly-type workstations and
 * only when the part has a tool row. The assembly id is AssId or, when that is not positive, the
 * ASS_ID of the first KeyAss row found for the part's PceId. The assembly infos row must name this
 * part in PIn_PAn and have a positive Ass_THei before the category time is added; otherwise an
 * error is logged and the base time is returned.
 */
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.KeyAss;

namespace Jalvavel.Processes.Plm.TimeCalculation.Part
{
	public sealed class AssemblyPartTimeCalc : PartTimeCalc
    {
		//
		// OVERRIDED: PartTimeCalc base class methods
		//
		public override double Calculate()
        {
            double num = base.Calculate();

            ValvoNia.Base.WorkstationType.WsType eWsTyp = (ValvoNia.Base.WorkstationType.WsType)this.Parameters.GetWsRow(this.WsId).WS_TYPint;
            if (eWsTyp == ValvoNia.Base.WorkstationType.WsType.Assembly || eWsTyp == ValvoNia.Base.WorkstationType.WsType.AssembleWithStatistics)
            {
                if (this.PartToolRow != null)
                {
                    // A non-positive AssId triggers the lookup by part id; if that also finds
                    // nothing, dtlId stays non-positive and the method returns the base time
                    // without logging.
                    int dtlId = this.AssId;
                    if (dtlId <= 0)
                    {
                        KeyAss_Row byPceId = KeyAss_Factory.GetByPceId(this.PceId).GetFirst();
                        if (byPceId != null)
                            dtlId = byPceId.ASS_ID.ToInt32(0);
                    }

                    if (dtlId > 0)
                    {
                        DataRow assemblyInfos = this.Parameters.GetAssemblyInfos(dtlId, -1);
                        // Value:  Parent level
                        if (assemblyInfos != null && assemblyInfos["PIn_PAn"].ToInt32(0) == this.PceId)
                        {
                            // Value:  Subassembly type
                            string str = assemblyInfos["Ass_TASass"].ToTrim();
                            // When Ass_THei is zero or missing, the logged error names the
                            // subassembly type read into str rather than the numeric id.
                            if (assemblyInfos["Ass_THei"].ToInt32(0) > 0)
                            {
                                // Value:  Assembly category
                                int ass_tocat = assemblyInfos["Ass_TOCat"].ToInt32(0);
                                int width = assemblyInfos["Ass_TWid"].ToInt32(0);
                                double dblIsJig = assemblyInfos["DBL_ISJIG"].ToDouble(0.0);
                                // For example, a base time of 120 and a category time of 30 give
                                // 150.
                                double assemblyCategoryTime = this.Parameters.GetAssemblyCategoryTime(ass_tocat, dtlId, width, dblIsJig);
                                num += assemblyCategoryTime;
                            }
                            else
                                Log.WriteLog(LogEventType.Error, "Assembly with ID: " + str + " without possebility to get aassembly informations", "", "");
                        }
                        else
                            Log.WriteLog(LogEventType.Error, "No assembly informations for part: " + this.PartInfo.PceNam, "", "");
                    }
                }
            }
            return num;
		}

	}
}
