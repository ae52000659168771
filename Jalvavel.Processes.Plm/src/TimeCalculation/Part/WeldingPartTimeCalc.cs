/*
 * Adds welding time to the base part time for parts on assembly-type workstations that have a tool
 * row and a positive AssId. Weld lines above and below from the first assembly in the assembly's
 * Cam3D are grouped by weld size, and a total length is built per size. Each total is divided by
 * 1000 and multiplied by the time found for that size in the workstation's welding time table, or
 * by a default when no row matches.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin.Plm.WsWeldingTime;

namespace Jalvavel.Processes.Plm.TimeCalculation.Part
{
	public sealed class WeldingPartTimeCalc : PartTimeCalc
    {
		//
		// OVERRIDED: PartTimeCalc base class methods
		//
		public override double Calculate()
        {
            double num1 = base.Calculate();
            ValvoNia.Base.WorkstationType.WsType eWsTyp = (ValvoNia.Base.WorkstationType.WsType) this.Parameters.GetWsRow(this.WsId).WS_TYPint;
            if (eWsTyp == ValvoNia.Base.WorkstationType.WsType.Assembly || eWsTyp == ValvoNia.Base.WorkstationType.WsType.AssembleWithStatistics)
            {
                if (this.PartToolRow != null)
                {
                    WsWeldingTime_Table wsWeldingTime = this.Parameters.GetWsWeldingTime(this.WsId);
                    // A missing or unconvertible W309 value becomes -1, so any negative result
                    // falls back to 420.
                    double defaultWeldingTime = this.Parameters.GetParameterValue(this.WsId, "W309", NormeLin.Plm.WSPARAM.WsParamType.IntParameter).ToDouble(-1.0);
                    if (defaultWeldingTime < 0.0)
                        defaultWeldingTime = 420.0;

                    // Unlike the assembly-category calculation, there is no lookup by PceId here,
                    // so a non-positive AssId adds no welding time.
                    int assId = this.AssId;
                    if (assId > 0)
                    {
                        Cam3D parameter = this.Parameters.GetAssemblyCam3D(assId);
                        if (parameter != null)
                        {
                            // Only the first assembly in the project structure is used; any
                            // further assemblies are ignored.
                            Assembly itm = parameter.ProjectStructure.Assemblies.GetFirst();
                            if (itm != null)
                            {
                                List<AssemblyWeldLine> source1 = new List<AssemblyWeldLine>();
                                Dictionary<double, double> dictionary = new Dictionary<double, double>();
                                if (itm.GetWelds() != null)
                                {
                                    // A weld with both lines set appears once per line, so it can
                                    // be counted twice within a size group.
                                    source1.AddRange(itm.GetWelds()
                                                        .Where(weld => weld.AboveLine != null && weld.AboveLine.Type != AssemblyWeldType.None)
                                                        .Select(weld => weld.AboveLine));
                                    source1.AddRange(itm.GetWelds()
                                                        .Where(weld => weld.BelowLine != null && weld.BelowLine.Type != AssemblyWeldType.None)
                                                        .Select(weld => weld.BelowLine));
                                }

                                // Grouping uses exact double equality on Size, so sizes that
                                // differ only slightly form separate groups.
                                foreach (IGrouping<double, AssemblyWeldLine> current in source1.GroupBy(assemblyWeldLine => assemblyWeldLine.Size))
                                {
                                    double d = current.Key;
                                    List<Path3D> source2 = new List<Path3D>();
                                    double num5 = 0.0;
                                    foreach (AssemblyWeldLine weldLine in current)
                                    {
                                        AssemblyWeld weld = weldLine.Weld;
                                        // Each entry takes its path from the weld itself, not from
                                        // the line. AbovePath is used when it has curves, then
                                        // BelowPath, and plain Length only when neither has
                                        // curves.
                                        if (weld.AbovePath?.Curves?.Count > 0)
                                            source2.AddRange(weld.GetWeldLineGeometries(weld.AbovePath, weld.Shape, weld.ShapeAboveLine, true));
                                        else if (weld.BelowPath?.Curves?.Count > 0)
                                            source2.AddRange(weld.GetWeldLineGeometries(weld.BelowPath, weld.Shape, weld.ShapeBelowLine, false));
                                        else
                                            num5 += weld.Length;
                                    }
                                    // When any weld in the group yields geometry, the plain
                                    // lengths gathered in num5 for path-less welds in that group
                                    // are not counted.
                                    if (source2 != null && source2.Count > 0)
                                        dictionary[d] = source2.Sum(path3D => path3D.Length);
                                    else
                                        dictionary[d] = num5;
                                }

                                if (dictionary.Any())
                                {
                                    foreach (KeyValuePair<double, double> keyValuePair in dictionary)
                                    {
                                        // The filter uses the invariant string form of the double
                                        // key, so a size such as 3.5 is always written with a
                                        // dot as decimal separator.
                                        WsWeldingTime_Row wsWeldingTime_Row = wsWeldingTime.SelectFirst("S = " + keyValuePair.Key.ToString(CultureInfo.InvariantCulture));
                                        // A matching row whose WWT_TIM cannot be converted gives
                                        // 0, not the default time.
                                        double num4 = defaultWeldingTime;
                                        // Source: EXTERN WSWELDINGTIME
                                        // Value:  Mean welding time (second)
                                        if (wsWeldingTime_Row != null)
                                            num4 = wsWeldingTime_Row.WWT_TIM.ToDouble(0.0);
                                        // For example, a size group with length 2500 and a table
                                        // time of 60 adds 2.5 × 60 = 150.
                                        double num6 = keyValuePair.Value / 1000.0;
                                        num1 += num6 * num4;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return num1;
        }
	}
}
