/*
 * Implements an assembly action that removes assembly-level scribings and markings from the parts
 * of one assembly row and then refreshes those parts' CAM data. The base class calls
 * ActionAssemblyRow with the row, the part and part-tool tables and a parameter. The method first
 * asks Assembly_Factory whether the assembly has scribings or markings, and skips the row with a
 * warning when it has neither. Otherwise each part returned by Part_Factory is matched to its row
 * in partTable, its deletions run through the base OnInvokeMethod, and the SuspendManagerUpdating
 * flag on that row decides whether tool correspondence and the CAM update follow.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using NormeLin.Base.Tooling;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    public partial class RemoveScribingAssemblyAction : AssemblyActionBase
    {
        #region NAME PROPERTY

        /// <summary>
        /// The label goes through Traduction.TradWord on every read, so it follows whatever
        /// language that lookup returns at the time.
        /// </summary>
        public override string Name
        {
            get { return Traduction.TradWord("Suppression des traçages et marquages"); }
        }

        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// The context goes to the base with null as the second argument; nothing else is set up
        /// here, so the action keeps no state of its own between rows.
        /// </summary>
        public RemoveScribingAssemblyAction(IAssemblyActionContext assemblyActionForm)
            : base(assemblyActionForm, null)
        {
        }

        #endregion

        #region OVERRIDES

        protected override string GetDescription()
        {
            return Traduction.TradWord("Supprime tous les traçages et marquages");
        }

        /// <summary>
        /// Processes one assembly row and returns the pair (result, isValid). No scribing and no
        /// marking on the assembly gives (Ignored, false). Parts found and the loop completing
        /// gives (Processed, true). A null or empty part list gives (NotUpdated, true). An
        /// exception gives NotUpdated, with isValid left at whatever the last delete set, or false
        /// if none ran. checkedElementName is used only in the warning text, and param only goes to
        /// OnProcessStarting.
        /// </summary>
        protected override System.ValueTuple<ActionAssemblyRowResult, bool> ActionAssemblyRow(Assembly_Row assemblyRow, Part_Table partTable, PartTool_Table parttoolTable, string checkedElementName, Object param)
        {
            // The delete calls below assign this, but a try block that finishes sets it to true,
            // so on the normal path the delete results never reach the caller.
            var isValid = false;
            // NotUpdated is the default. It stays when the part list is null or empty, and the
            // catch sets it again.
            ActionAssemblyRowResult actionAssemblyRowResult = ActionAssemblyRowResult.NotUpdated;
            // Used only to prefix log lines with elapsed time. It is started here and stopped just
            // before the return.
            Stopwatch toolConnectorWatch = new Stopwatch();
            toolConnectorWatch.Start();
            // Each log line prints the elapsed minutes, seconds and milliseconds components padded
            // to 2, 2 and 3 digits, so 65.042 seconds shows as "01min 05s 042ms". The assembly id,
            // the name and a step tag follow.
            ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "End process " 
                + toolConnectorWatch.Elapsed.Minutes.ToString("00")
                + "min " + toolConnectorWatch.Elapsed.Seconds.ToString("00") + "s " 
                + toolConnectorWatch.Elapsed.Milliseconds.ToString("000") + "ms (North)"
                + " ass.Id : " + assemblyRow.ASS_ID.ToString()
                + " ass.Name : " + assemblyRow.ASS_NAM.ToString()
                + " scribing assembly north");
            // Raised before any factory query, so it fires even for rows that end up Ignored.
            OnProcessStarting(param);
            Assembly_Factory.HasToolings(assemblyRow.ASS_ID.ToInt32(), 4, -1);
            // The marking query runs only when this returns false. For an assembly with scribings
            // HasMarkings is never called and hasMarkings stays false, which is harmless because
            // the test below is an OR.
            var hasScribings = Assembly_Factory.HasScribings(assemblyRow.ASS_ID.ToInt32(), 2);//PartScribingType.Scribing
            var hasMarkings = false;
            if (!hasScribings)
            {
                Assembly_Factory.HasToolings(assemblyRow.ASS_ID.ToInt32(), 3, -1);
                hasMarkings = Assembly_Factory.HasMarkings(assemblyRow.ASS_ID.ToInt32(), 4);
            }
            // Either flag is enough to enter the removal path; the per-part checks below then
            // decide separately which deletions each part needs.
            if (hasScribings || hasMarkings)
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "End process " 
                    + toolConnectorWatch.Elapsed.Minutes.ToString("00")
                    + "min " + toolConnectorWatch.Elapsed.Seconds.ToString("00") + "s " 
                    + toolConnectorWatch.Elapsed.Milliseconds.ToString("000") + "ms (North)"
                    + " ass.Id : " + assemblyRow.ASS_ID.ToString()
                    + " ass.Name : " + assemblyRow.ASS_NAM.ToString()
                    + " assembly has scribing/Marking");
                // Any exception from the lookups, deletions or CAM updates stops processing of the
                // remaining parts of this assembly, and parts already handled keep their changes.
                try
                {
                    // The part list comes from the factory by assembly id, but the edits are made
                    // on the matching rows of the caller's partTable, not on these objects.
                    var parts = Part_Factory.GetByAssId(assemblyRow.ASS_ID.ToInt32());
                    if (parts is not null && parts.Count > 0)
                    {
                        foreach (var p in parts)
                        {
                            ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "End process " 
                                + toolConnectorWatch.Elapsed.Minutes.ToString("00")
                                + "min " + toolConnectorWatch.Elapsed.Seconds.ToString("00") + "s " 
                                + toolConnectorWatch.Elapsed.Milliseconds.ToString("000") + "ms (North)"
                                + " ass.Id : " + assemblyRow.ASS_ID.ToString()
                                + " ass.Name : " + assemblyRow.ASS_NAM.ToString()
                                + " part.Id : " + p.PCE_ID.ToString()
                                + " part.Name : " + p.PCE_NAM.ToString()
                                + " parts found");

                            // Builds a one-value IN filter; for example, part id 17 gives "PCE_ID
                            // IN (17)". Only the first matching row is used. A part with no row in
                            // partTable is skipped without error but still logs "parts procesed".
                            var parts_filtred = partTable.Select(string.Format("PCE_ID IN ({0})", p.PCE_ID.ToInt32() ));
                            if (parts_filtred is not null)
                            {
                                if (parts_filtred.Length > 0)
                                {
                                    var part_filtred = parts_filtred[0];
                                    // Checked per part, so in an assembly with scribings only the
                                    // parts that have scribings themselves get DeleteScribings.
                                    var hasScribings_prt = Part_Factory.HasScribings(part_filtred.PCE_ID.ToInt32(), 2);//PartScribingType.Scribing
                                    if (hasScribings_prt)
                                    {
                                        ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "End process "
                                    + toolConnectorWatch.Elapsed.Minutes.ToString("00")
                                    + "min " + toolConnectorWatch.Elapsed.Seconds.ToString("00") + "s "
                                    + toolConnectorWatch.Elapsed.Milliseconds.ToString("000") + "ms (North)"
                                    + " ass.Id : " + assemblyRow.ASS_ID.ToString()
                                    + " ass.Name : " + assemblyRow.ASS_NAM.ToString()
                                    + " DeleteScribings");

                                        // Setting the flag here is what later enables the
                                        // correspondence and CAM update block for this part. Each
                                        // of the three branches sets it, so that block runs only
                                        // if at least one of them ran.
                                        part_filtred.SuspendManagerUpdating = true;
                                        // The delete runs in a delegate handed to the base.
                                        // isValid is captured, so it takes the delete's return
                                        // value when the delegate is executed.
                                        base.OnInvokeMethod(new MethodInvoker(() =>
                                        {
                                            isValid=part_filtred.DeleteScribings(PartScribingType.Assembly);
                                        }));
                                        ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "End process "
                                    + toolConnectorWatch.Elapsed.Minutes.ToString("00")
                                    + "min " + toolConnectorWatch.Elapsed.Seconds.ToString("00") + "s "
                                    + toolConnectorWatch.Elapsed.Milliseconds.ToString("000") + "ms (North)"
                                    + " ass.Id : " + assemblyRow.ASS_ID.ToString()
                                    + " ass.Name : " + assemblyRow.ASS_NAM.ToString()
                                    + " DeleteScribings end");
                                    }

                                    // Unlike the assembly-level check, this runs for every matched
                                    // part, so one part can have both its scribings and its
                                    // markings deleted.
                                    var hasMarkings_prt = Part_Factory.HasMarkings(part_filtred.PCE_ID.ToInt32(), 4);
                                    if (hasMarkings_prt)
                                    {
                                        ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "End process "
                                    + toolConnectorWatch.Elapsed.Minutes.ToString("00")
                                    + "min " + toolConnectorWatch.Elapsed.Seconds.ToString("00") + "s "
                                    + toolConnectorWatch.Elapsed.Milliseconds.ToString("000") + "ms (North)"
                                    + " ass.Id : " + assemblyRow.ASS_ID.ToString()
                                    + " ass.Name : " + assemblyRow.ASS_NAM.ToString()
                                    + " DeleteMarkings");

                                        part_filtred.SuspendManagerUpdating = true;
                                        base.OnInvokeMethod(new MethodInvoker(() =>
                                        {
                                            isValid=part_filtred.DeleteMarkings(PartMarkingType.Assembly);
                                        }));
                                        ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "End process "
                                    + toolConnectorWatch.Elapsed.Minutes.ToString("00")
                                    + "min " + toolConnectorWatch.Elapsed.Seconds.ToString("00") + "s "
                                    + toolConnectorWatch.Elapsed.Milliseconds.ToString("000") + "ms (North)"
                                    + " ass.Id : " + assemblyRow.ASS_ID.ToString()
                                    + " ass.Name : " + assemblyRow.ASS_NAM.ToString()
                                    + " DeleteMarkings end");
                                    }

                                    // Runs for the part whose id equals the row's ASS_PRI value,
                                    // whether or not anything was deleted from it, so that part
                                    // always goes through the correspondence and update steps.
                                    if (part_filtred.PCE_ID.ToInt32() == assemblyRow.ASS_PRI.ToInt32())
                                    {
                                        ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "End process "
                                    + toolConnectorWatch.Elapsed.Minutes.ToString("00")
                                    + "min " + toolConnectorWatch.Elapsed.Seconds.ToString("00") + "s "
                                    + toolConnectorWatch.Elapsed.Milliseconds.ToString("000") + "ms (North)"
                                    + " ass.Id : " + assemblyRow.ASS_ID.ToString()
                                    + " ass.Name : " + assemblyRow.ASS_NAM.ToString()
                                    + " updating");
                                        //Suppression des refs au Scribing
                                        part_filtred.SuspendManagerUpdating = true;
                                        CCam m = part_filtred.GetManager().Cam;

                                        // Both header entries are written with "0" on the
                                        // manager's CCam, and UpdateCam3DWithCam is given that
                                        // CCam only after both writes.
                                        m.WriteHead(LINK_TYPE.LT_CNSTRCTBG, "0");
                                        m.WriteHead(LINK_TYPE.LT_DRWBG, "0");
                                        part_filtred.UpdateCam3DWithCam(m);
                                        ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "End process "
                                    + toolConnectorWatch.Elapsed.Minutes.ToString("00")
                                    + "min " + toolConnectorWatch.Elapsed.Seconds.ToString("00") + "s "
                                    + toolConnectorWatch.Elapsed.Milliseconds.ToString("000") + "ms (North)"
                                    + " ass.Id : " + assemblyRow.ASS_ID.ToString()
                                    + " ass.Name : " + assemblyRow.ASS_NAM.ToString()
                                    + " updated");
                                    }


                                    // The double negation reads as SuspendManagerUpdating == true:
                                    // !true is false, and false == false is true. So the block
                                    // runs when the flag is true, as any of the branches above
                                    // leave it.
                                    if (!part_filtred.SuspendManagerUpdating == false)
                                    {
                                        //Lecture des données d'outillage sur les Usinages
                                        ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "End process "
                                    + toolConnectorWatch.Elapsed.Minutes.ToString("00")
                                    + "min " + toolConnectorWatch.Elapsed.Seconds.ToString("00") + "s "
                                    + toolConnectorWatch.Elapsed.Milliseconds.ToString("000") + "ms (North)"
                                    + " ass.Id : " + assemblyRow.ASS_ID.ToString()
                                    + " ass.Name : " + assemblyRow.ASS_NAM.ToString()
                                    + " correspondance");
                                        CCam m = part_filtred.GetManager().Cam;
                                        // Passes the part's current CCam, the shared parttoolTable
                                        // and the part's ComNbRev and PRF_CAT to the
                                        // correspondence pass. The tool rows it leaves for this
                                        // part are read back next.
                                        PartTool_Factory.AffecteUsiCorrespondance(part_filtred.PCE_ID.ToInt32(), m, parttoolTable, part_filtred.ComNbRev, part_filtred, part_filtred.PRF_CAT);
                                        // The filter is shared state on the table. It limits the
                                        // enumeration below to this part's rows, using the raw
                                        // PCE_ID value in the same IN form as above.
                                        parttoolTable.Filter = string.Format("PCE_ID IN ({0})", part_filtred.PCE_ID);
                                        // BradavanUsi is replaced, not appended to. It ends up holding
                                        // exactly the TOL_ID of each tool row for this part after
                                        // the correspondence pass. If the part has no tool rows,
                                        // it becomes an empty list.
                                        part_filtred.BradavanUsi = new System.Collections.Generic.List<int>();
                                        foreach (var tol in parttoolTable)
                                        {
                                            part_filtred.BradavanUsi.Add(System.Convert.ToInt32(tol.TOL_ID));
                                        }
                                        // Cleared so the next part and the caller see the whole
                                        // table again. An exception thrown before this line leaves
                                        // the filter in place.
                                        parttoolTable.Filter = null;
                                        ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "End process "
                                    + toolConnectorWatch.Elapsed.Minutes.ToString("00")
                                    + "min " + toolConnectorWatch.Elapsed.Seconds.ToString("00") + "s "
                                    + toolConnectorWatch.Elapsed.Milliseconds.ToString("000") + "ms (North)"
                                    + " ass.Id : " + assemblyRow.ASS_ID.ToString()
                                    + " ass.Name : " + assemblyRow.ASS_NAM.ToString()
                                    + " correspondance end");
                                        // Update the part cam
                                        if (!part_filtred.SuspendManagerUpdating == false)
                                        {
                                            // The inner test repeats the outer one and passes
                                            // unless the correspondence pass changed the flag. The
                                            // flag is cleared before the CAM and manager refresh
                                            // and stays false on the row afterwards.
                                            part_filtred.SuspendManagerUpdating = false;
                                            // Rebuilds the 3D data from the CCam as it stands
                                            // after the deletions, header writes and
                                            // correspondence, then calls Update on the manager.
                                            part_filtred.UpdateCam3DWithCam(part_filtred.GetManager().Cam);
                                            part_filtred.GetManager().Update(false, true);
                                            ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "End process "
                                    + toolConnectorWatch.Elapsed.Minutes.ToString("00")
                                    + "min " + toolConnectorWatch.Elapsed.Seconds.ToString("00") + "s "
                                    + toolConnectorWatch.Elapsed.Milliseconds.ToString("000") + "ms (North)"
                                    + " ass.Id : " + assemblyRow.ASS_ID.ToString()
                                    + " ass.Name : " + assemblyRow.ASS_NAM.ToString()
                                    + " update cam 3d");
                                        }
                                    }
                                }
                            }
                            // Logged for every part from the factory list, including parts that
                            // had no row in partTable.
                            ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "End process "
                                + toolConnectorWatch.Elapsed.Minutes.ToString("00")
                                + "min " + toolConnectorWatch.Elapsed.Seconds.ToString("00") + "s "
                                + toolConnectorWatch.Elapsed.Milliseconds.ToString("000") + "ms (North)"
                                + " ass.Id : " + assemblyRow.ASS_ID.ToString()
                                + " ass.Name : " + assemblyRow.ASS_NAM.ToString()
                                + " parts procesed");
                        }
                        // Processed is set only after every part has gone through the loop, so an
                        // exception in the middle of the loop never returns Processed.
                        actionAssemblyRowResult=ActionAssemblyRowResult.Processed;
                    }
                    // Also reached when the part list was null or empty, which gives isValid true
                    // together with NotUpdated.
                    isValid = true;
                }
                catch (Exception ex)
                {
                    // Set explicitly although Processed is assigned only after the loop.
                    actionAssemblyRowResult = ActionAssemblyRowResult.NotUpdated;
                    ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "End process "
                                + toolConnectorWatch.Elapsed.Minutes.ToString("00")
                                + "min " + toolConnectorWatch.Elapsed.Seconds.ToString("00") + "s "
                                + toolConnectorWatch.Elapsed.Milliseconds.ToString("000") + "ms (North)"
                                + " ass.Id : " + assemblyRow.ASS_ID.ToString()
                                + " ass.Name : " + assemblyRow.ASS_NAM.ToString()
                                + " exception");
                    // The exception is logged and not rethrown, so the caller sees it only as
                    // NotUpdated.
                    ValvoNia.Base.Log.WriteLog(ex, "Exception");
                }
            }
            else
            {
                // Neither scribings nor markings were found on the assembly, so no part is read or
                // changed.
                actionAssemblyRowResult = ActionAssemblyRowResult.Ignored;
                ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "End process "
                                + toolConnectorWatch.Elapsed.Minutes.ToString("00")
                                + "min " + toolConnectorWatch.Elapsed.Seconds.ToString("00") + "s "
                                + toolConnectorWatch.Elapsed.Milliseconds.ToString("000") + "ms (North)"
                                + " ass.Id : " + assemblyRow.ASS_ID.ToString()
                                + " ass.Name : " + assemblyRow.ASS_NAM.ToString()
                                + " ignored");
                // Reported through the base OnLog as a warning, with the checked element name in
                // front of the translated message.
                base.OnLog(LogEventType.Warning, String.Format("{0} {1}", checkedElementName, Traduction.TradWord("Outillage de traçage et marquage manquant.")));
            }
            // Logged on every path, including after a caught exception.
            ValvoNia.Base.Log.WriteLog(LogEventType.Debug, "End process "
                                + toolConnectorWatch.Elapsed.Minutes.ToString("00")
                                + "min " + toolConnectorWatch.Elapsed.Seconds.ToString("00") + "s "
                                + toolConnectorWatch.Elapsed.Milliseconds.ToString("000") + "ms (North)"
                                + " ass.Id : " + assemblyRow.ASS_ID.ToString()
                                + " ass.Name : " + assemblyRow.ASS_NAM.ToString()
                                + " return action");
            toolConnectorWatch.Stop();
            
            // isValid is false here only on the Ignored path, or after an exception, where it
            // depends on the last delete result before it.
            return (actionAssemblyRowResult, isValid);
        }

        #endregion
    }
}
