using Actcut.ActcutRemoteControl;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using Jalvavel.SolrozoCam.Wrapper.V412.R2.Drafter;
using Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation
{

    /// <summary>
    /// Implements all SolrozoCam specific methods exposed in <see cref="ISolrozoCamUI"/>
    /// plus all generic methods exposed in <see cref="ISolrozoCamBase"/>.
    /// </summary>
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        #region OpenDrafterPart

        /// <summary>
        ///	This method opens a Sheetmetal/Tube Machinable Part for Smart Dimensioning
        ///	using Solrozo Ducati Drafter UI.
        /// </summary>
        /// <remarks>
        /// This method opens a Sheetmetal/Tube Machinable part in uniread mode for Drafter.
        /// Drafter will open in smart dimension Mode.
        /// </remarks>
        /// <returns>Boolean value reflecting whether the code successfully invokes SolrozoCam End Point for opening a Machinable part in Drafter.</returns>
        public bool OpenDrafterPart(IEntity solrozoPart, string emfFile)
        {
            // Comments the OpenDrafterPart flow: a preview is exported only when the edit changed
            // PART_FUNCTION. An unchanged function code makes the method return false even when
            // the editor opened without error.
            IRemoteControlId rcPartId;
            IErrorMessageList errList = null;
            string errMsg;

            Log.WriteLog(LogEventType.Information, string.Format(READ_PART_FOR_DUCATI, solrozoPart), "", "");
            var issuccess = true;

            // A busy session skips all work, raises the in-use error and returns false. The error
            // bag is reset only on the path where the session was taken.
            if (IsOnline)
            {
                ErrorMessageList = new System.Collections.Concurrent.ConcurrentBag<string>();

                // A null part skips the editor and returns true, because issuccess keeps its
                // initial value.
                if (solrozoPart != null)
                {
                    // The function code is read before editing so it can be compared with the
                    // value after the editor returns.
                    var nFunctionCode = SolrozoCamHelper.ToEntity(solrozoPart).GetFieldValueAsInt(PART_FUNCTION);

                    rcPartId = RemoteControl.EditMachinablePart(SolrozoCamHelper.ToEntity(solrozoPart), out errList);

                    Log.WriteLog(LogEventType.Information, string.Format(READ_PART_FOR_DUCATI, rcPartId), "", "");

                    {
                        // Any error reported by the remote call clears issuccess, and then no
                        // preview is exported.
                        issuccess = RemoteRequest(rcPartId, errList, 0, null);
                    }

                    if (issuccess)
                    {
                        // The entity is read again here, so this compares the value before the
                        // edit with the value after it.
                        if (nFunctionCode != SolrozoCamHelper.ToEntity(solrozoPart).GetFieldValueAsInt(PART_FUNCTION))
                        {
                            //Export Part DPR/Preview on PART-FUNCITON change
                            SolrozoCamPartManager partMgr = new SolrozoCamPartManager(_solrozoCamContext, null);

                            var partinfo = new ImplementationSolrozoCam.Entity(SolrozoCamHelper.ToEntity(solrozoPart));

                            issuccess = partMgr.PartExportPreview(partinfo, emfFile);
                        }
                        else
                        {
                            // No function change means nothing is exported, and the caller sees
                            // false.
                            issuccess = false;
                        }
                    }
                    else
                    {
                        issuccess = false;
                    }
                }

                Log.WriteLog(LogEventType.Information, string.Format(PART_USED_ON_DUCATI, issuccess), "", "");
            }
            else
            {
               issuccess = false;

                errMsg = IN_USE_POSTPROCESSOR;

                RaiseSolrozoCAMError(errMsg);

                Log.WriteLog(LogEventType.Information, USAGE_ERROR + errMsg, "", "");
            }

            return issuccess;
        }

        #endregion

        #region OpenDrafterOffcut

        /// <summary>
        ///	This method opens an Offcut for Smart Dimensioning
        ///	using Solrozo Ducati Drafter UI.
        /// </summary>
        /// <remarks>
        /// This method opens an Offcut in uniread mode for Drafter.
        /// Drafter will open in smart dimension Mode.
        /// </remarks>
        /// <returns>Boolean value reflecting whether the code successfully invokes SolrozoCam End Point for opening an offcut in Drafter.</returns>
        public bool OpenDrafterOffcut(IEntity solrozoOffcut)
        {
            IRemoteControlId rcOffcutId;
            IErrorMessageList errList = null;
            string errMsg;

            // For a null offcut the editor is skipped and the method returns true.
            Log.WriteLog(LogEventType.Information, string.Format(READ_OFFCUT_FOR_DUCATI, solrozoOffcut), "", "");
            var issuccess = true;

            if (IsOnline)
            {
                ErrorMessageList = new System.Collections.Concurrent.ConcurrentBag<string>();

                if (solrozoOffcut != null)
                {
                    rcOffcutId = RemoteControl.EditOffcut(SolrozoCamHelper.ToEntity(solrozoOffcut), out errList);

                    Log.WriteLog(LogEventType.Information, string.Format(READ_OFFCUT_FOR_DUCATI, rcOffcutId), "", "");

                    {
                        issuccess = RemoteRequest(rcOffcutId, errList, 0, null);
                    }

                    if(issuccess)
                    {
                        //PIC-6260: SolrozoCAM :: [Advance optimization] -Need option to update offcut dpr on "Edit in Ducati" to system even without saving any change in Ducati.
                        issuccess = !string.IsNullOrEmpty(SolrozoCamNestingManager.ExportOffcutDprAndPreview(SolrozoCamHelper.ToEntity(solrozoOffcut), null));                        
                    }
                }

                Log.WriteLog(LogEventType.Information, string.Format(OFFCUT_USED_ON_DUCATI, issuccess), "", "");
            }
            else
            {
                issuccess = false;

                errMsg = IN_USE_OFFCUT;

                RaiseSolrozoCAMError(errMsg);

                Log.WriteLog(LogEventType.Information, USAGE_ERROR + errMsg, "", "");
            }

            return issuccess;
        }

        #endregion

        #region OpenDrafterAgi
        /// <summary>
        /// This method open an AGI for Smart Dimensioning using Drafter UI
        /// </summary>
        /// <remarks>
        /// This method opens an AGI file in uniread mode for Drafter. It reads associated nestings of AGI 
        /// and sent them to Drafter for Smart Dimensioning
        /// </remarks>
        /// <param name="agiName">AGI path with file name</param>
        /// <returns>Boolean value reflecting whether the code successfully invokes SolrozoCam End Point for opening an AGI in Ducati.</returns>
        public bool OpenDrafterAgi(string agiName, long waitForExit =0)
        {
            // For every nesting of the AGI, opens the nesting in the editor and then refreshes the
            // previews in one batch. waitForExit is not read in this method.
            IRemoteControlId rcNestingId;
            IErrorMessageList errList = null;
            string errMsg;
            List<int> nestingid32 = new List<int>();

            Log.WriteLog(LogEventType.Information, string.Format(READ_AGI_FOR_DUCATI, agiName), string.Empty, string.Empty);
            var isSuccess = true;

            if (IsOnline)
            {
                ErrorMessageList = new System.Collections.Concurrent.ConcurrentBag<string>();

                // A null or empty AGI name, or an AGI with no nestings, returns true without
                // opening anything.
                if (!string.IsNullOrEmpty(agiName))
                {
                    SolrozoCamNestingManager agiManager = new SolrozoCamNestingManager(_solrozoCamContext);

                    var nestingEntities = SolrozoCamHelper.ToEntityEnumerable(agiManager.GetNestingEntities(agiName));

                    if (nestingEntities !=null && nestingEntities.Count() >0)
                    {
                        foreach (var nestingEnt in nestingEntities)
                        {
                            rcNestingId = RemoteControl.EditToolingNesting(nestingEnt, out errList);

                            {
                                // The success flag accumulates. After the first failure, later
                                // nestings still open in the editor but are no longer added to the
                                // preview list, and the method returns false.
                                isSuccess &= RemoteRequest(rcNestingId, errList, 0, null);
                            }

                            Log.WriteLog(LogEventType.Information, string.Format(READ_NESTING_FOR_DUCATI, rcNestingId), string.Empty, string.Empty);
                           
                            if (isSuccess)
                            {
                                nestingid32.Add(nestingEnt.Id32);
                            }
                        }

                        // Previews are exported only for the nestings collected before the first
                        // failure. Example: with three nestings where the second fails, only the
                        // first nesting's Id32 is exported.
                        if (nestingid32.Count > 0)
                        {
                            agiManager.ExportPreviewNestingList(nestingid32);
                        }
                    }
                }

                Log.WriteLog(LogEventType.Information, string.Format(AGI_USED_ON_DUCATI, isSuccess), string.Empty, string.Empty);
            }
            else
            {
                isSuccess = false;

                errMsg = IN_USE_AGI;

                RaiseSolrozoCAMError(errMsg);

                Log.WriteLog(LogEventType.Information, USAGE_ERROR + errMsg, string.Empty, string.Empty);
            }

            return isSuccess;
        }
        #endregion        
    }
}
