/*
 * Drives interactive editing sessions in the remote CAM application for a part, an offcut or each
 * nest of a nesting job, then exports previews of what was edited. Each method first checks
 * SolrozoCamCOMWrapperUtils.ApplicationMode, resets ErrorMessageList, asks ActcutApplication to
 * open the matching editor, and blocks in WaitForRemoteOperationToFinish until the remote
 * operation ends. The shared Error field receives the editor's out error and is handed to the wait
 * call, so each call on an instance overwrites it. Outside automation mode every method raises a
 * SolrozoCAM error and returns false.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Actcut.NestingManager;
using ARsc40;
using Jalvavel.SolrozoCam.Wrapper.V412.R1.Drafter;
using Jalvavel.SolrozoCam.Wrapper.Automation;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    /// <summary>
    /// Contains all methods which are used form wrapper to access resources of SolrozoCAM application which need direct user input or user interface.
    /// </summary>
    public partial class SolrozoCamUI :SolrozoCamBase,ISolrozoCamUI
    {
        /// <summary>
        /// Open SolrozoCam editor, Part preview and Close SolrozoCam editor
        /// </summary>
        /// <param name="solrozoPart">SolrozoCAMEntity which has information about part</param>
        /// <param name="emfFile">string Emf fileName</param>
        /// <returns>boolean flag indicationg success status of export</returns>
        public bool OpenDrafterPart(IEntity solrozoPart, string emfFile)
        {
            Log.WriteLog(LogEventType.Information, $"Executing OpenDrafterPart({solrozoPart})");

            // Starts true, so a null part skips all work and the method still returns true.
            bool exportStatus = true;
            if (SolrozoCamCOMWrapperUtils.ApplicationMode)
            {
                // A fresh bag per call keeps errors gathered during this edit apart from those of
                // an earlier call.
                ErrorMessageList = new ConcurrentBag<string>();

                if (solrozoPart != null)
                {
                    // The material code is read before the editor opens so it can be compared with
                    // the value after editing.
                    int materialCode = solrozoPart.ToEntity().GetFieldValueAsInt("MATERIAL.CODE");
                    var remote = SolrozoCamPartManager.ActcutApplication.EditMachinablePart(solrozoPart.ToEntity(), out Error);

                    Log.WriteLog(LogEventType.Information, $"PartManager {remote}");
                    // Blocks until the remote edit session ends; its result decides whether any
                    // export happens.
                    exportStatus = SolrozoCamCOMWrapperUtils.WaitForRemoteOperationToFinish(remote, Error);
                    // The field is read again after the edit, and the preview is exported only
                    // when the wait succeeded and the material code now differs: code 12 before
                    // and 15 after exports, while 12 before and 12 after takes the else branch.
                    if (exportStatus && materialCode != solrozoPart.ToEntity().GetFieldValueAsInt("MATERIAL.CODE"))
                    {
                            // A part manager is built on the current context with a null second
                            // argument just for this export, and its result becomes the return
                            // value.
                            SolrozoCamPartManager partManager = new SolrozoCamPartManager(_solrozoCamContext, null);
                            var entity = new ImplementationSolrozoCam.Entity(solrozoPart.ToEntity());
                            exportStatus = partManager.PartExportPreview(entity, emfFile);
                    }
                    else
                    {
                        // Reached when the wait failed or the material code is unchanged, so both
                        // cases return false.
                        exportStatus = false;
                    }
                }
                Log.WriteLog(LogEventType.Information, $"Edit completed with status {exportStatus}");
            }
            else
            {
                exportStatus = false;
                // Raised as a SolrozoCAM error as well as logged, so callers get a failure event
                // and not only a false result.
                string errorMessage = "SolrozoCAM is not in automation mode";
                RaiseSolrozoCAMError(errorMessage);
                Log.WriteLog(LogEventType.Information, "SolrozoCAM is not in automation mode Server ID : " + SolrozoCamCOMWrapperUtils.ActcutApplicationServerID);
            }

            return exportStatus;
        }

        /// <summary>
        /// Open SolrozoCam editor, Offcut preview and Close SolrozoCam editor
        /// </summary>
        /// <param name="solrozoOffcut">SolrozoCAMEntity which has information about offcut</param>
        /// <returns>boolean flag indicationg success status of export</returns>
        public bool OpenDrafterOffcut(IEntity solrozoOffcut)
        {
            Log.WriteLog(LogEventType.Information, $"Executing OpenDrafterOffcut({solrozoOffcut})");
            
            // As with parts, a null offcut leaves the status true.
            bool exportStatus = true;
            if (SolrozoCamCOMWrapperUtils.ApplicationMode)
            {
                ErrorMessageList = new ConcurrentBag<string>();

                if (solrozoOffcut != null)
                {
                    var remote = SolrozoCamPartManager.ActcutApplication.EditOffcut(solrozoOffcut.ToEntity(), out Error);
                    
                    Log.WriteLog(LogEventType.Information, $"OffcutManager {remote}");
                    exportStatus = SolrozoCamCOMWrapperUtils.WaitForRemoteOperationToFinish(remote, Error);
                    if (exportStatus)
                    {
                        // The export returns a string; a null or empty result counts as failure,
                        // any other text as success.
                        exportStatus = !String.IsNullOrEmpty(SolrozoCamNestingManager.ExportOffcutDprAndPreview(solrozoOffcut.ToEntity(), null));
                    }
                }
                Log.WriteLog(LogEventType.Information, $"Edit completed with status {exportStatus}");

            }
            else
            {
                exportStatus = false;
                string errorMessage = "SolrozoCAM is not in automation mode";
                RaiseSolrozoCAMError(errorMessage);
                Log.WriteLog(LogEventType.Information, errorMessage);
            }

            return exportStatus;
        }

        /// <summary>
        /// Open SolrozoCam editor, Nest preview and Close SolrozoCam editor
        /// </summary>
        /// <param name="agiName">name of the nesting job whose nests are edited</param>
        /// <returns>boolean flag indicationg success status of export</returns>
        public bool OpenDrafterAgi(string agiName, long waitForExit = 0)
        {
            Log.WriteLog(LogEventType.Information, $"Executing OpenDrafterAgi({agiName})");
            // Starts true, so an empty agiName or a job with no nests returns true without editing
            // anything.
            bool exportStatus = true;
            if (Jalvavel.SolrozoCam.Wrapper.Automation.SolrozoCamCOMWrapperUtils.ApplicationMode)
            {
                ErrorMessageList = new ConcurrentBag<string>();
                if (!string.IsNullOrEmpty(agiName))
                {
                    SolrozoCamNestingManager nestingManager = new SolrozoCamNestingManager(_solrozoCamContext);
                    IEnumerable<Wpm.Implement.Manager.IEntity> nestEntities = nestingManager.GetNestingEntities(agiName).ToEntityEnumerable();
                    if (nestEntities != null && nestEntities.Count() > 0)
                    {
                        var nestsToExport = new List<int>();
                        // Nests are opened one after another, each in its own remote editor,
                        // waiting for one to finish before the next starts.
                        foreach (var nestEntity in nestEntities)
                        {
                            var remote = SolrozoCamPartManager.ActcutApplication.EditToolingNesting(nestEntity, out Error);
                            Log.WriteLog(LogEventType.Information, $"NestingManager {remote}");

                            // The &= makes failure sticky: after one nest fails, later nests are
                            // still edited but no longer queued for export. With three nests where
                            // the second fails, only the first nest's id is exported and the
                            // method returns false.
                            exportStatus &= SolrozoCamCOMWrapperUtils.WaitForRemoteOperationToFinish(remote, Error);

                            if (exportStatus)
                            {
                                // Ids are collected so all previews are exported in one call after
                                // the editing loop.
                                nestsToExport.Add(nestEntity.Id32);
                            }
                        }
                     
                        if (nestsToExport.Count > 0)
                        {
                            // The outcome of this export is not folded into exportStatus, which
                            // reflects only the edit sessions.
                            nestingManager.ExportPreviewNestingList(nestsToExport);
                        }
                    }
                }

                Log.WriteLog(LogEventType.Information, $"Edit completed with status {exportStatus}");
            }
            else
            {
                exportStatus = false;
                string errorMessage = "SolrozoCAM is not in automation mode";
                RaiseSolrozoCAMError(errorMessage);
                Log.WriteLog(LogEventType.Information, "SolrozoCAM is not in automation mode Server ID : " + SolrozoCamCOMWrapperUtils.ActcutApplicationServerID);
            }

            return exportStatus;
        }
    }
}
