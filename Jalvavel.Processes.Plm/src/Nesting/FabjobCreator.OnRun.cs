/*
 * Builds fabjobs from the run arguments, either from one MEF given by name and data or from a list
 * of MEFs, and then returns the side parts gathered along the way with import information for the
 * cutting sheets. OnRun stores the run parameter first, so later steps can read the arguments from
 * it. It may add missing materials, then picks one of the two creation paths, and finally builds
 * the result from FabjobTable and NestingTable. The Find helpers look up ids in project or company
 * tables. Each table is loaded on first use and cached in a dictionary for the rest of the run,
 * and a helper returns -1 when nothing matches.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Grp_Ws_Way;
using NormeLin.Plm.Job;
using NormeLin.Plm.JobDet;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.KeyDwg;
using NormeLin.Plm.KeyAss_Guid;
using NormeLin.Plm.KeyDwg_Guid;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Part;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Base.Nesting;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalvavel.Processes.Plm.Nesting
{
    public partial class FabjobCreator : ApplicationProcess<FabjobCreatorArgs, FabjobCreatorResult>, IDisposable
    {
        protected override void OnRun(RunParam<FabjobCreatorArgs, FabjobCreatorResult> param)
        {
            if (param.Args == null)
            {
                throw new ArgumentNullException(FabjobCreatorResources.ArgsIsNotDefined);
            }

            // Stored before any other step, because the material and creation steps below read the
            // arguments through this field or the Param property.
            _param = param;

            // Missing materials are added only in non-strict mode, and this happens before any
            // fabjob is created.
            if (!Param.MaterialStrict)
            {
                AddMissingMaterials();
            }

            // The single MEF path needs both a name and data, and it always turns off importing
            // into an existing MEF. When neither this path nor a MEF list applies, nothing is
            // created, but a result is still built below.
            if (_param.Args.MefName != null && _param.Args.MefData != null)
            {
                _param.Args.ImportInExistingMef = false;
                CreateFabjob();
            }
            else if (_param.Args.MefList != null)
            {
                CreateMefList();
            }

            param.Result = new FabjobCreatorResult(_allSidePartList, GetCuttingSheetImportInfos());
        }

        /// <summary>
        /// Starts the list with every MEF_ID in FabjobTable, where a missing or unreadable id
        /// becomes 0, and then adds one entry per nesting row that is linked to a MEF and has a
        /// known nesting type.
        /// </summary>
        private CuttingSheetImportInfoList GetCuttingSheetImportInfos()
        {
            CuttingSheetImportInfoList infoList = new CuttingSheetImportInfoList(FabjobTable.Select(fabjob => fabjob.MEF_ID.ToInt32(0)).ToList());

            foreach (Nesting_Row nesting in (SortableBindingList<Nesting_Row>)NestingTable)
            {
                int mefId = nesting.MEF_ID.ToInt32(0);
                NestingType nestingType = nesting.NES_TYP.ToEnumType<NestingType>(NestingType.None);

                // A row whose MEF_ID reads as 0, or whose NES_TYP does not convert and falls back
                // to None, is skipped. For example, MEF_ID 12 with type None adds nothing.
                if (mefId > 0 && nestingType != NestingType.None)
                {
                    CuttingSheetImportInfo info = new CuttingSheetImportInfo(nesting.MEF_ID.ToInt32(0), nesting.NES_ID.ToInt32(0), nesting.NES_BON.ToInt32(0), nestingType);
                    infoList.Add(info);
                }
            }
            return infoList;
        }

        #region Part / Assembly / Drawing / Job helpers

        /// <summary>
        /// The parts of a project are loaded once, on the first lookup for that project id, and
        /// later calls reuse the cached table, so rows added to the database during the run are not
        /// seen.
        /// </summary>
        private Part_Row FindPart(int projectId, string partName)
        {
            if (_dictParts == null) { _dictParts = new Dictionary<int, Part_Table>(); }
            if (!_dictParts.ContainsKey(projectId)) { _dictParts[projectId] = NormeLin.Plm.Part.Part_Factory.GetByProjectId(projectId, false, _MultiThread); }
            return _dictParts[projectId].FindName(projectId, partName);
        }

        private int FindAssemblyId(int projectId, string assemblyName)
        {
            if (_dictAssemblys == null) { _dictAssemblys = new Dictionary<int, Assembly_Table>(); }
            if (!_dictAssemblys.ContainsKey(projectId)) { _dictAssemblys[projectId] = Assembly_Factory.GetByProjectId(projectId); }
            // Both sides are trimmed before comparing, so " A1 " matches "A1". assemblyName must
            // not be null, and the first matching row wins.
            Assembly_Row assembly = _dictAssemblys[projectId].FirstOrDefault(row => row.ASS_NAM.ToString().Trim() == assemblyName.Trim());
            if (assembly == null) { return -1; }
            return assembly.ASS_ID.ToInt32(0);
        }

        private int FindDrawingId(int projectId, string drawingName, string drawingDesc = null)
        {
            if (_dictDrawings == null) { _dictDrawings = new Dictionary<int, Drawing_Table>(); }
            if (!_dictDrawings.ContainsKey(projectId)) { _dictDrawings[projectId] = Drawing_Factory.GetByProjectId(projectId); }
            Drawing_Row drawing = null;
            // An exact DWG_NAM match is tried first, then DWG_NO. The description is used only
            // when no name is given, so a name that matches nothing returns -1 without trying the
            // description.
            if (!string.IsNullOrWhiteSpace(drawingName))
            {
                drawing = _dictDrawings[projectId].FirstOrDefault(row => row.DWG_NAM.ToString() == drawingName);
                if (drawing == null) { drawing = _dictDrawings[projectId].FirstOrDefault(row => row["DWG_NO"]?.ToString() == drawingName); }
            }
            else if (!string.IsNullOrWhiteSpace(drawingDesc)) { drawing = _dictDrawings[projectId].FirstOrDefault(row => row.DWG_DES.ToString() == drawingDesc); }
            if (drawing == null) { return -1; }
            return drawing.DWG_ID.ToInt32(0);
        }

        /// <summary>
        /// Both jobId and phaseId stay -1 unless a row matches. When several rows match, the first
        /// row gives the job and phase ids.
        /// </summary>
        private int FindJobId(int projectId, string jobCode, string subJobCode, out int phaseId)
        {
            int jobId = -1;
            phaseId = -1;

            if (_dictJobs == null) { _dictJobs = new Dictionary<int, Job_Table>(); }
            if (!_dictJobs.ContainsKey(projectId)) { _dictJobs[projectId] = Job_Factory.GetByProjectIdWithPhase(projectId); }

            if (!string.IsNullOrWhiteSpace(jobCode))
            {
                // The job code is trimmed and upper-cased, so " ab " gives JOB_NAM = 'AB'. A
                // sub-job code adds a condition on the phase name, FAS_NAM.
                string filter = $"JOB_NAM = '{jobCode.ToTrim().ToUpper().StringToRowFilter()}'";
                if (!string.IsNullOrWhiteSpace(subJobCode)) { filter = $"{filter} AND FAS_NAM = '{subJobCode.ToTrim().ToUpper().StringToRowFilter()}'"; }
                else { filter = $"({filter} AND JOB_NAM = '{jobCode.ToTrim().StringToRowFilter()}')"; }
                System.Data.DataRow[] rows = _dictJobs[projectId].SelectDataRows(filter);
                if (rows.Length > 0)
                {
                    Job_Row job = rows[0].ToSpRow<Job_Row>();
                    if (job != null) { jobId = job.JOB_ID.ToInt32(0); phaseId = job.FAS_ID.ToInt32(0); }
                }
            }
            return jobId;
        }

        private int FindJobDetLanId(int projectId, ProjectEntity partEntity)
        {
            if (_dictJobDet == null) { _dictJobDet = new Dictionary<int, JobDet_Table>(); }
            if (!_dictJobDet.ContainsKey(projectId)) { _dictJobDet[projectId] = JobDet_Factory.GetByProjectId(projectId); }

            JobDet_Row jobDet = null;
            // The lookup runs only when the assembly, job, part and drawing ids are all positive.
            // If any of them is missing, the method returns -1.
            if (partEntity.AssemblyId > 0 && partEntity.JobId > 0 && partEntity.PartId > 0 && partEntity.DrawingId > 0)
            {
                jobDet = _dictJobDet[projectId].FirstOrDefault(row => row.ASS_ID.ToInt32(0) == partEntity.AssemblyId && row.JOB_ID.ToInt32(0) == partEntity.JobId && row.PCE_ID.ToInt32(0) == partEntity.PartId && row.DWG_ID.ToInt32(0) == partEntity.DrawingId);
            }
            if (jobDet == null) { return -1; }
            return jobDet.LAN_ID.ToInt32(0);
        }

        /// <summary>
        /// The key tables here and in the next three helpers are cached per company id, not per
        /// project id.
        /// </summary>
        private int FindKeyAssemblyId(int comId, int pceId)
        {
            if (_dictKeyAss == null) { _dictKeyAss = new Dictionary<int, KeyAss_Table>(); }
            if (!_dictKeyAss.ContainsKey(comId)) { _dictKeyAss[comId] = NormeLin.Plm.KeyAss.KeyAss_Factory.GetByComId(comId); }
            KeyAss_Row keyAssembly = _dictKeyAss[comId].FindPceID(pceId);
            if (keyAssembly == null) { return -1; }
            return keyAssembly.ASS_ID.ToInt32(0);
        }

        private int FindKeyDrawingId(int comId, int pceId)
        {
            if (_dictKeyDwg == null) { _dictKeyDwg = new Dictionary<int, KeyDwg_Table>(); }
            if (!_dictKeyDwg.ContainsKey(comId)) { _dictKeyDwg[comId] = KeyDwg_Factory.GetByComId(comId); }
            // Only the first row found for the part is used.
            KeyDwg_Row[] keyDrawings = _dictKeyDwg[comId].Select("PCE_ID = " + pceId.ToString());
            if (keyDrawings.Length > 0) { return keyDrawings[0].DWG_ID.ToInt32(0); }
            return -1;
        }

        private int FindKeyDrawingGuidId(int comId, int pceId, int guiId, string guiStr)
        {
            if (_dictKeyDwgGuid == null) { _dictKeyDwgGuid = new Dictionary<int, KeyDwg_Guid_Table>(); }
            if (!_dictKeyDwgGuid.ContainsKey(comId)) { _dictKeyDwgGuid[comId] = KeyDwg_Guid_Factory.GetByComId(comId); }
            // All three keys must match, and the first matching row supplies KEYDI_ID.
            KeyDwg_Guid_Row[] keyDrawingGuids = _dictKeyDwgGuid[comId].Select($"PCE_ID = {pceId} AND GUI_ID = {guiId} AND GUI_STR = '{guiStr}' ");
            if (keyDrawingGuids.Length > 0) { return keyDrawingGuids[0].KEYDI_ID.ToInt32(0); }
            return -1;
        }

        private int FindKeyAssemblyGuidId(int comId, int pceId, int guiId, int guiTyp, string guiStr)
        {
            if (_dictKeyAssGuid == null) { _dictKeyAssGuid = new Dictionary<int, KeyAss_Guid_Table>(); }
            if (!_dictKeyAssGuid.ContainsKey(comId)) { _dictKeyAssGuid[comId] = KeyAss_Guid_Factory.GetByComId(comId); }
            // The part, GUID id, GUID type and GUID string must all match, and the first matching
            // row supplies KEYRI_ID.
            KeyAss_Guid_Row[] keyAssemblyGuids = _dictKeyAssGuid[comId].Select($"PCE_ID = {pceId} AND GUI_ID = {guiId} AND GUI_TYP = {guiTyp} AND GUI_STR = '{guiStr}'");
            if (keyAssemblyGuids.Length > 0) { return keyAssemblyGuids[0].KEYRI_ID.ToInt32(0); }
            return -1;
        }

        private int FindWorkstationId(int groupId)
        {
            int workstationId = -1;
            // A workstation id is returned only when the group table exists and holds exactly one
            // row for the group. No rows, several rows, or no table give -1.
            if (GroupGwsTable?.SelectDataRows($"{Grp_Ws_Way_Table.GRP_ID} = {groupId}")?.Length == 1)
            {
                workstationId = _tableGEO.GetFirst().WS_ID.ToInt32(0);
            }
            return workstationId;
        }

        #endregion
    }
}
