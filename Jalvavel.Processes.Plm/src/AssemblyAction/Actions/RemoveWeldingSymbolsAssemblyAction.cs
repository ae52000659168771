/*
 * Removes welding scribings from the parts of an assembly and rebuilds each part's BradavanUsi
 * tool list. A row is worked on only when the assembly has a PartRemoveWeldingSymbols tooling and
 * welding scribings; otherwise an error naming the element is logged. Each part of the assembly is
 * matched to its row in the supplied part table. Its welding scribings are deleted, tool
 * correspondence is reassigned through PartTool_Factory, and the ids of the part's filtered tools
 * are collected. Exceptions are logged rather than rethrown, and the row result is returned as a
 * tuple.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;
using System;
using Data = NormeLin;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    /// <summary>
    /// -> Remove welding symbol from assembly
    /// </summary>
    public class RemoveWeldingSymbolsAssemblyAction : AssemblyActionBase
    {
        #region Properties (and Fields)

        public override string Name => Traduction.TradWord("#ASS_RM_WELD_NAME");

        #endregion
        #region Constructor

        public RemoveWeldingSymbolsAssemblyAction(IAssemblyActionContext assemblyActionForm)
            : base(assemblyActionForm, null)
        {

        }

        #endregion
        #region Methods

        protected override string GetDescription()
        {
            return Traduction.TradWord("#ASS_RM_WELD_DESC");
        }

        protected override (ActionAssemblyRowResult, bool) ActionAssemblyRow(Data.Plm.Assembly.Assembly_Row assemblyRow, Data.Plm.Part.Part_Table partTable, Data.Plm.PartTool.PartTool_Table parttoolTable, string checkedElementName, object param)
        {
            OnProcessStarting(param);
            var isValid = false;
            // The defaults, NotUpdated and false, stand when the guard fails.
            ActionAssemblyRowResult result = ActionAssemblyRowResult.NotUpdated;
            if (Assembly_Factory.HasToolings(assemblyRow.ASS_ID.ToInt32(), (int)PartToolType.PartRemoveWeldingSymbols) &&
                Assembly_Factory.HasScribings(assemblyRow.ASS_ID.ToInt32(), (int)PartScribingType.Welding))
            {
                try
                {
                    var partInAssemblyTable = Part_Factory.GetByAssId(assemblyRow.ASS_ID.ToInt32());
                    // Result becomes Processed only if the assembly has at least one part. isValid
                    // is set to true further down even when there are no parts.
                    if (partInAssemblyTable != null && partInAssemblyTable.Count > 0)
                    {
                        foreach (var pce in partInAssemblyTable)
                        {
                            // Parts of the assembly that are missing from the supplied partTable
                            // are skipped.
                            var partRows = partTable.Select($"PCE_ID = {pce.PCE_ID.ToInt32()}");
                            if (partRows != null && partRows.Length != 0)
                            {
                                var partRow = partRows[0];
                                // The value assigned here is replaced by true once the loop ends
                                // without an exception, so it is kept only if a later step throws.
                                OnInvokeMethod(() => isValid = partRow.DeleteScribings(PartScribingType.Welding));
                                // The list is replaced before being refilled, so it holds only the
                                // tools found in this pass.
                                partRow.BradavanUsi = new System.Collections.Generic.List<int>();
                                // The filter limits parttoolTable to this part, so both
                                // AffecteUsiCorrespondance and the loop below see only its tools.
                                parttoolTable.Filter = $"PCE_ID = {partRow.PCE_ID}";
                                PartTool_Factory.AffecteUsiCorrespondance(partRow.PCE_ID.ToInt32(), partRow.GetManager(false).Cam, parttoolTable, partRow.ComNbRev, partRow, partRow.PRF_CAT, null);
                                foreach (var tool in parttoolTable)
                                {
                                    partRow.BradavanUsi.Add(Convert.ToInt32(tool.TOL_ID));
                                }
                                // Clearing the filter lets the next part, and the caller, see the
                                // whole tool table again.
                                parttoolTable.Filter = null;
                            }
                        }
                        result = ActionAssemblyRowResult.Processed;
                    }
                    isValid = true;
                }
                catch (Exception ex)
                {
                    // The error is logged and not rethrown. result and isValid keep whatever
                    // values they reached before the failure.
                    ValvoNia.Base.Log.WriteLog(ex, "RemoveWeldingSymbolsAssemblyAction.ActionAssemblyRow", "", false);
                }
            }
            else
            {
                // Taken when either check fails. result stays NotUpdated and isValid stays false.
                OnLog(LogEventType.Error, string.Format("#Assemblage {0} est verrouille  par un {1}.", checkedElementName, Traduction.TradWord("#PROBING")));
            }
            return new ValueTuple<ActionAssemblyRowResult, bool>(result, isValid);
        }
        #endregion
    }
}
