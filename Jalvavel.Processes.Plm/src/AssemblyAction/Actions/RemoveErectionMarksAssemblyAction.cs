/*
 * Removes erection-mark scribings and markings from the parts of one assembly and then refreshes
 * each part's tool list. The factory is first asked whether the assembly has either kind of mark.
 * Only then are its parts loaded and matched to rows of the supplied part table by PCE_ID. Each
 * matched part has its marks cleared inside the invoked delegate and gets new tool
 * correspondences, and BradavanUsi is rebuilt from the tool table filtered to that part.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using Core = ValvoNia;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    public class RemoveErectionMarksAssemblyAction : AssemblyActionBase
    {
        public override string Name
        {
            get { return @"assemblyAction.removeErectionMarks"; }
        }

        public RemoveErectionMarksAssemblyAction(IAssemblyActionContext assemblyActionForm) : base(assemblyActionForm)
        {
        }

        protected override string GetDescription()
        {
            return "";
        }

        protected override (ActionAssemblyRowResult, bool) ActionAssemblyRow(
            Assembly_Row assemblyRow, Part_Table partTable,
            PartTool_Table parttoolTable, string checkedElementName, object param)
        {
            var result = ActionAssemblyRowResult.NotUpdated;
            var isValid = false;
            var hasErectionMarkScribing = false;
            var hasErectionMarkMarking = false;

            OnProcessStarting(param);

            hasErectionMarkScribing = Assembly_Factory.HasScribings(assemblyRow.ASS_ID.ToInt32(), (int) PartScribingType.ErectionMark);
            hasErectionMarkMarking = Assembly_Factory.HasMarkings(assemblyRow.ASS_ID.ToInt32(), (int) PartMarkingType.ErectionMark);
            // With neither kind of mark present, the assembly is only logged as already lacking
            // them and returned as (NotUpdated, false).
            if (hasErectionMarkScribing || hasErectionMarkMarking)
            {
                try
                {
                    var parts =
                        Part_Factory.GetByAssId(assemblyRow.ASS_ID.ToInt32());

                    if (parts != null && parts.Count > 0)
                    {
                        foreach (var part in parts)
                        {
                            var partRows =
                                partTable.Select(string.Format(@"PCE_ID={0}", part.PCE_ID.ToInt32()));
                            // Parts with no matching row in partTable are skipped; when several
                            // rows match, the first is used.
                            if (partRows == null) continue;
                            if (partRows.Length == 0) continue;
                            var partRow = partRows[0];
                            OnInvokeMethod(delegate
                            {
                                if (hasErectionMarkScribing)
                                {
                                    isValid = partRow.DeleteScribings(Core.Cad.Cam3D.PartScribingType.ErectionMark);
                                }

                                if (hasErectionMarkMarking)
                                {
                                    // The non-short-circuit & still runs DeleteMarkings when the
                                    // scribing delete returned false, and the flag stays false
                                    // once any earlier result was false.
                                    isValid = isValid & partRow.DeleteMarkings(Core.Cad.Cam3D.PartMarkingType.ErectionMark);
                                }
                            });

                            PartTool_Factory.AffecteUsiCorrespondance(partRow.PCE_ID.ToInt32(),
                                partRow.GetManager().Cam,
                                parttoolTable,
                                partRow.ComNbRev, partRow, partRow.PRF_CAT);
                            // The filter limits the enumeration below to this part's tools and is
                            // cleared afterwards, so the table is not left narrowed for the next
                            // part.
                            parttoolTable.Filter = string.Format(@"PCE_ID={0}", partRow.PCE_ID);
                            // A new list replaces any previous one, so the part ends up with
                            // exactly the TOL_IDs found in the filtered table.
                            partRow.BradavanUsi = new List<int>();

                            foreach (PartTool_Row parttoolRow in parttoolTable)
                            {
                                partRow.BradavanUsi.Add(Convert.ToInt32(parttoolRow.TOL_ID));
                            }

                            parttoolTable.Filter = null;
                        }
                        // Processed is set once the factory returned at least one part, even if
                        // every part was skipped for lack of a row; an exception inside the loop
                        // leaves NotUpdated.
                        result = ActionAssemblyRowResult.Processed;
                    }

                    // Completing the try without an exception reports the row as valid, whatever
                    // the delete calls returned.
                    isValid = true;
                }
                catch (Exception e)
                {
                    // The exception is logged and not rethrown, so the caller still receives the
                    // tuple.
                    ValvoNia.Base.Log.WriteLog(e, "projectMessages.updateModel", "");
                }
            }
            else
            {
                OnLog(LogEventType.Info,
                    string.Format("projectMessages.assemblyAlreadyNotContainsErectionMarks",
                        checkedElementName, Traduction.TradWord("cad.woWEM")), "");
            }

            return (result, isValid);
        }
    }
}
