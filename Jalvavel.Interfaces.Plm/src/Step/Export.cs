/*
 * Writes parts, assemblies or bar nestings as .stp or .igs files, choosing the extension from the
 * export options. Run first loads one data table, picked by the options' EntityType, from one of
 * two sources. The first source is a project export (MefId plus WsIdList); the second is a saved
 * selection (SelectionId). Run keeps that table and the source id in fields. It then groups the
 * rows by FileMode and passes each group through exportThreading.InvokMethod to
 * CreateStepFromParts, CreateStepFromAssembly or CreateStepFromNestBar. Each of these looks up
 * naming data using the stored source id, renders geometry into memory, and writes it to a path
 * from GetSavePath or GetSaveDirBarPath.
 */
using Microsoft.SqlServer.Server;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Options;
using ValvoNia.Services.Cad.Extensions;
using ValvoNia.Services.Cad.Modeler;
using NormeLin;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Part;
using NormeLin.Plm.Select_Part;
using Jalvavel.Forms;
using VelviLor;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.CadFile;
using Jalvavel.Processes.Plm.Link;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Directory = System.IO.Directory;
using AssemblyAssembly = ValvoNia.Cad.Cam3D.ProjectStructure.Assembly;
using PartPart = ValvoNia.Cad.Cam3D.ProjectStructure.Part;

namespace Jalvavel.Interfaces.Plm.Step
{
    /// <summary>
    /// Registers this exporter under the Step link-object id, cast from the enum to the int the
    /// attribute receives.
    /// </summary>
    [LinkObjectInfo((int)Common.LinkObjectInfoId.Step)]
    public class Export : IProjectExport
    {
        /// <summary>
        /// Always true, because ShowDialogOptions opens an options form for this exporter.
        /// </summary>
        public bool HasOptions
        {
            get
            {
                return true;
            }
        }

        public string Name
        {
            get
            {
                return "STEP";
            }
        }

        /// <summary>
        /// Stays null when Manager is not initialized at construction time, which makes
        /// CheckLicense return false and makes both ShowDialogOptions and Run throw
        /// ProtectException.
        /// </summary>
        private FeatureInfo m_FeatureInfo;

        /// <summary>
        /// Set only through SetReadOnly and read only when building the options form.
        /// </summary>
        private bool m_isReadOnly;

        /// <summary>
        /// Replaced by SetOptions and DeserializeOptions; the constructor and the deserialize
        /// fallback both supply a fresh ExportOptions, so the field starts non-null.
        /// </summary>
        private ExportOptions m_options;

        /// <summary>
        /// Only the table matching the options' EntityType is filled by Run; the other two stay
        /// null for that run.
        /// </summary>
        private Part_Table m_partTable;
        private Assembly_Table m_assemblyTable;
        private NestBar_Table m_nestBarTable;



        /// <summary>
        /// Holds the selection id when Run was given selection parameters, otherwise -1; naming
        /// lookups and path building check it before m_mefId.
        /// </summary>
        private int m_selectId = -1;

        /// <summary>
        /// Holds the MefId when Run was given project parameters, otherwise -1; Run resets both ids
        /// so only the current source is seen.
        /// </summary>
        private int m_mefId = -1;

        public Export()
        {
            // The feature lookup depends on Manager having been initialized; without it, the
            // license check fails later rather than here.
            if (Manager.Initialized)
            {
                m_FeatureInfo = Manager.CompleteFeatureInfoList[Features.STEPExport];
            }
            // Default options so Run and GetOptions have an object before any options are set or
            // deserialized.
            m_options = new ExportOptions();

        }

        /// <summary>
        /// Opens the options form on the current options object and the read-only flag, then
        /// returns the form's dialog result to the caller.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            // Throws before any UI is built, so an unlicensed caller never sees the form.
            if (!CheckLicense()) throw new ProtectException();

            DialogResult ret = DialogResult.None;

            using FormExportOptionsManager fom = new FormExportOptionsManager(m_options, m_isReadOnly);
            // The form is loaded before it is shown so it displays the current option values.
            fom.Load();
            ret = fom.ShowDialog();
            return ret;
        }

        /// <summary>
        /// A null argument is ignored and keeps the current options; a non-null argument of any
        /// other LinkOptions type throws instead of replacing them.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                ExportOptions opt = options as ExportOptions;
                if (opt == null) throw new ArgumentOutOfRangeException();
                m_options = opt;
            }
        }

        /// <summary>
        /// Returns the object held in the field, so a caller changing it changes what the next Run
        /// uses.
        /// </summary>
        public LinkOptions GetOptions()
        {
            return m_options;
        }

        /// <summary>
        /// Produces the string that DeserializeOptions reads back.
        /// </summary>
        public string SerializeOptions()
        {
            return Processes.Api.Link.LinkDllLoader.Serialize(m_options);
        }

        public void DeserializeOptions(string xml)
        {
            // When the text cannot be turned into ExportOptions, the as-cast gives null and the
            // next line falls back to defaults.
            m_options = Processes.Api.Link.LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if (m_options == null) m_options = new ExportOptions();
        }

        /// <summary>
        /// A license needs both the feature record loaded at construction and its IsValid flag.
        /// </summary>
        public bool CheckLicense()
        {
            return m_FeatureInfo != null && m_FeatureInfo.IsValid;
        }

        #region ILinkExport

        /// <summary>
        /// Null: this exporter declares no workstation list of its own.
        /// </summary>
        public List<WsType> Workstations
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// This export never asks the caller to create CAM data.
        /// </summary>
        public bool CreateCAM
        {
            get
            {
                return false;
            }
        }
        public bool IsMixedWSType { get { return false; } }
        /// <summary>
        /// Runs in two phases. The first resets the fields and loads the table for the chosen
        /// EntityType from either project or selection parameters. The second writes files grouped
        /// by FileMode. If the first phase loads nothing, the second writes nothing and returns
        /// quietly.
        /// </summary>
        public void Run(Processes.Api.Model.Link.ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, Processes.Api.Model.Link.ILinkExportParameters parameters)
        {
            // The license is checked again here because Run can be called without the options
            // dialog.
            if (!CheckLicense()) throw new ProtectException();

            // L'export STEP ne crée pas les fichiers en mode 3D dit "Classique"
            if (!ValvoNia.Cad.LocalSettings.GraphicOptions.Activate3DEngine)
            {
                // The user is warned, and the method returns before any field is reset or any
                // table is loaded.
                ElnoRa.MessageBox.Show(Traduction.TradWord("L'export a été annulé car l'option 'Activer la nouvelle 3D' n'est pas sélectionnée."), "STEP", SP_Message_Image.Warning, MessageBoxButtons.OK);
                return;
            }

            // Missing options or parameters end the run silently, with no message and no files.
            if (m_options == null || parameters == null) return;

            // Clearing the previous run's ids and tables keeps a stale source id out of file
            // naming and keeps old rows from being exported again.
            m_selectId = -1;
            m_mefId = -1;
            m_partTable = null;
            m_assemblyTable = null;
            m_nestBarTable = null;

            // A successful cast selects the project path; any other parameter type goes to the
            // selection path below.
            ProjectExportParameters param3D = parameters as ProjectExportParameters;

            if (param3D != null)
            {
                // A non-negative MefId, a non-empty WsIdList and a threading manager are all
                // required; if any is missing, no table is loaded and the run writes nothing.
                if (param3D.MefId > -1 && param3D.WsIdList != null && param3D.WsIdList.Count > 0 && exportThreading != null)
                {
                    int subContractorId = -1;
                    // The subcontractor id is optional; it stays -1 when the parameters do not
                    // carry one, and only the part query uses it.
                    var scParams = param3D as Processes.Api.Model.Link.ILinkSubContractor;
                    if (scParams != null)
                    {
                        subContractorId = scParams.SubContractorId;
                    }
                    int mefId = param3D.MefId;
                    // This adds checks for a folder path and for a first WsIdList entry that is at
                    // least 0; only then is m_mefId recorded and a table queried.
                    if (!string.IsNullOrEmpty(exportFolderPath) && mefId > -1 && param3D.WsIdList != null && param3D.WsIdList.Count > 0 && param3D.WsIdList[0] > -1)
                    {
                        // Recorded before the query so the later naming lookups use this MefId.
                        m_mefId = mefId;

                        switch (m_options.EntityType)
                        {
                            case EntityType.Part:

                                m_partTable = Part_Factory.GetPartsFromMefAndWs(mefId, param3D.WsIdList, subContractorId);
                                break;

                            case EntityType.Assembly:

                                // Unlike the part query, the assembly and bar queries take no
                                // subcontractor id.
                                m_assemblyTable = Assembly_Factory.GetAssembliesFromMefAndWs(mefId, param3D.WsIdList);
                                break;

                            case EntityType.BarNesting:

                                m_nestBarTable = NestBar_Factory.GetByMefAndWs(mefId, param3D.WsIdList);
                                break;
                        }
                    }
                }
            }
            else
            {
                // The pattern match also requires a non-negative SelectionId; otherwise nothing is
                // loaded.
                if (parameters is DefaultExportParameters defaultParameters && defaultParameters.SelectionId > -1)
                {
                    // A threading manager is required here too, which guarantees exportThreading
                    // is non-null whenever a table reaches the writing phase.
                    if (exportThreading != null)
                    {
                        int selectId = defaultParameters.SelectionId;
                        if (!string.IsNullOrEmpty(exportFolderPath) && selectId > -1)
                        {
                            // Recorded so GetSavePath and the naming lookups take the selection
                            // branch, which is checked before m_mefId.
                            m_selectId = selectId;

                            switch (m_options.EntityType)
                            {
                                case EntityType.Part:
                                    {
                                        m_partTable = Part_Factory.GetBySlcId(selectId);
                                        break;
                                    }
                                case EntityType.Assembly:
                                    {
                                        m_assemblyTable = Assembly_Factory.GetAssembliesFromSelection(selectId);
                                        break;
                                    }
                                // No bar nesting query exists for a selection, so a
                                // selection-based bar export writes nothing.
                                case EntityType.BarNesting:
                                    {
                                        break;
                                    }
                            }
                        }
                    }
                }
            }

            // The writing phase uses whichever table the loading phase filled for the current
            // EntityType; a null or empty table writes nothing.
            switch (m_options.EntityType)
            {
                case EntityType.Part:

                    if (m_partTable != null && m_partTable.Count > 0)
                    {
                        // Progress starts at 0 before the first group; each group then reports its
                        // percentage before and after its file is written.
                        exportThreading.ReportProgress(0);
                        int value = 0;
                        switch (m_options.FileMode)
                        {
                            // One file per part. Each part row is wrapped alone in a new table so
                            // that CreateStepFromParts sees a count of 1 and names the file from
                            // that part's PCE_NAM or its looked-up name.
                            case FileMode.OneFilePerEntity:
                                {
                                    using Cam3DPartTableManager partTm = new Cam3DPartTableManager(m_partTable, null);
                                    // Pour la sauvegare des Normals
                                    partTm.Context.Level = Cam3DUpdateLevel.ProjectFlipState;
                                    // The manager must be loaded before its Rows are enumerated;
                                    // its update level is set first so the load pulls the data the
                                    // comment above names.
                                    partTm.Load();
                                    int i = 0;
                                    foreach (Cam3DPartRowManager itemTm in partTm.Rows)
                                    {
                                        // Worked example with 4 parts: before part 2, i is 1, so
                                        // 1/4*100 gives 25; after it, i is 2, giving 50. The float
                                        // cast avoids integer division, which would give 0.
                                        value = (int)(i / (float)m_partTable.Count * 100);
                                        exportThreading.ReportProgress(value);
                                        Part_Table filteredTable = new Part_Table(new SP_DataTable());
                                        filteredTable.Add(itemTm.PartRow);
                                        // The lambda captures filteredTable, a new local on each
                                        // pass, so every invocation gets its own one-row table.
                                        exportThreading.InvokMethod(new MethodInvoker(() => { CreateStepFromParts(filteredTable, exportFolderPath); }));
                                        i++;
                                        value = (int)(i / (float)m_partTable.Count * 100);
                                        exportThreading.ReportProgress(value);
                                    }
                                    break;
                                }
                            // One file for the whole part table, loaded at a higher update level
                            // that also pulls machining and drawing data.
                            case FileMode.OneFilePerSelection:
                                {

                                    using Cam3DPartTableManager partTm = new Cam3DPartTableManager(m_partTable, null);
                                    partTm.Context.Level = Cam3DUpdateLevel.ProjectFlipStateMachiningDrawing;
                                    partTm.Load();
                                    // If the manager's table is not a Part_Table, the as-cast
                                    // gives null, and CreateStepFromParts then throws
                                    // ArgumentNullException.
                                    Part_Table tempPartTable = partTm.Table as Part_Table;

                                    exportThreading.InvokMethod(new MethodInvoker(() => { CreateStepFromParts(tempPartTable, exportFolderPath); }));
                                    break;
                                }
                            case FileMode.OneFilePerProject:
                                {
                                    // Collects part ids as single-column Int records for the
                                    // project query; rows whose PCE_ID does not convert give -1
                                    // and are left out.
                                    List<SqlDataRecord> records = new List<SqlDataRecord>();
                                    foreach (Part_Row part in m_partTable)
                                    {
                                        int id = part.PCE_ID.ToInt32(-1);
                                        if (id > -1)
                                        {
                                            SqlDataRecord rec = new SqlDataRecord(new SqlMetaData("Id", SqlDbType.Int));
                                            rec.SetInt32(0, id);
                                            records.Add(rec);
                                        }
                                    }
                                    // Each returned row stands for one project; a null or empty
                                    // result ends this case without writing any file.
                                    DataTable dt = Part_Factory.GetProjectsFromParts(records, true);
                                    if (dt == null) break;
                                    DataRowCollection dataRowCollection = dt.Rows;
                                    if (dataRowCollection == null || dataRowCollection.Count <= 0) break;
                                    int count = 0;
                                    foreach (DataRow row in dt.Rows)
                                    {
                                        value = (int)(count / (float)dt.Rows.Count * 100);
                                        exportThreading.ReportProgress(value);
                                        // The PRJ_ID filter narrows m_partTable to one project's
                                        // parts. The lambda reads the field itself, so
                                        // CreateStepFromParts sees the filter in effect when the
                                        // delegate runs.
                                        var filter = string.Format("PRJ_ID = {0}", row[Part_Factory.FN_PRJ_ID]);
                                        m_partTable.Filter = filter;
                                        exportThreading.InvokMethod(new MethodInvoker(() => { CreateStepFromParts(m_partTable, exportFolderPath); }));
                                        count++;
                                        // Clearing the filter restores every row for the next
                                        // project and for later code.
                                        m_partTable.Filter = string.Empty;
                                        value = (int)(count / (float)dt.Rows.Count * 100);
                                        exportThreading.ReportProgress(value);
                                    }
                                    break;
                                }
                        }
                    }
                    break;

                case EntityType.Assembly:

                    if (m_assemblyTable != null && m_assemblyTable.Count > 0)
                    {
                        exportThreading.ReportProgress(0);
                        int value = 0;
                        switch (m_options.FileMode)
                        {
                            // One file per assembly. Filtering to a single ASS_ID makes the table
                            // count 1, so CreateStepFromAssembly names the file from that
                            // assembly.
                            case FileMode.OneFilePerEntity:
                                {
                                    int index = 0;
                                    foreach (Assembly_Row itemRow in m_assemblyTable)
                                    {
                                        // The filter was cleared at the end of the previous pass,
                                        // so Count here is the full assembly count and the
                                        // percentage runs from 0 to 100.
                                        value = (int)(index / (float)m_assemblyTable.Count * 100);
                                        exportThreading.ReportProgress(value);
                                        string exp = string.Format("ASS_ID = {0}", itemRow.ASS_ID);
                                        m_assemblyTable.Filter = exp;

                                        exportThreading.InvokMethod(new MethodInvoker(() => { CreateStepFromAssembly(m_assemblyTable, exportFolderPath); }));
                                        index++;

                                        m_assemblyTable.Filter = string.Empty;
                                        value = (int)(index / (float)m_assemblyTable.Count * 100);
                                        exportThreading.ReportProgress(value);
                                    }
                                    break;
                                }
                            case FileMode.OneFilePerSelection:
                                {
                                    // The whole assembly table goes into one call and one file.
                                    exportThreading.InvokMethod(new MethodInvoker(() => { CreateStepFromAssembly(m_assemblyTable, exportFolderPath); }));
                                    break;
                                }
                            case FileMode.OneFilePerProject:
                                {
                                    // Collects assembly ids as single-column Int records; ids that
                                    // do not convert to a non-negative int are left out.
                                    List<SqlDataRecord> records = new List<SqlDataRecord>();
                                    foreach (Assembly_Row ass in m_assemblyTable)
                                    {
                                        int id = ass.ASS_ID.ToInt32(-1);
                                        if (id > -1)
                                        {
                                            SqlDataRecord rec = new SqlDataRecord(new SqlMetaData("Id", SqlDbType.Int));
                                            rec.SetInt32(0, id);
                                            records.Add(rec);
                                        }
                                    }
                                    // Each returned row stands for one project; a null or empty
                                    // result writes nothing.
                                    DataTable dt = Assembly_Factory.GetProjectsFromAssemblies(records, true);
                                    if (dt == null) break;
                                    DataRowCollection dataRowCollection = dt.Rows;
                                    if (dataRowCollection == null || dataRowCollection.Count <= 0) break;
                                    int count = 0;
                                    foreach (DataRow row in dt.Rows)
                                    {
                                        value = (int)(count / (float)dt.Rows.Count * 100);
                                        exportThreading.ReportProgress(value);
                                        // The project id is read from the column named by
                                        // Part_Factory.FN_PRJ_ID, and the assembly table is
                                        // filtered to it before the file is written.
                                        var filter = string.Format("PRJ_ID = {0}", row[Part_Factory.FN_PRJ_ID]);
                                        m_assemblyTable.Filter = filter;
                                        exportThreading.InvokMethod(new MethodInvoker(() => { CreateStepFromAssembly(m_assemblyTable, exportFolderPath); }));
                                        count++;
                                        m_assemblyTable.Filter = string.Empty;
                                        value = (int)(count / (float)dt.Rows.Count * 100);
                                        exportThreading.ReportProgress(value);
                                    }
                                    break;
                                }
                        }
                    }
                    break;

                case EntityType.BarNesting:

                    if (m_nestBarTable != null && m_nestBarTable.Count > 0)
                    {
                        exportThreading.ReportProgress(0);
                        int value = 0;
                        switch (m_options.FileMode)
                        {
                            // One file per bar nesting, made by filtering the table to a single
                            // BAR_ID, which gives CreateStepFromNestBar a one-row table.
                            case FileMode.OneFilePerEntity:
                                {
                                    int index = 0;
                                    foreach (NestBar_Row itemRow in m_nestBarTable)
                                    {
                                        value = (int)(index / (float)m_nestBarTable.Count * 100);
                                        exportThreading.ReportProgress(value);
                                        string exp = string.Format("BAR_ID = {0}", itemRow.BAR_ID);
                                        m_nestBarTable.Filter = exp;

                                        exportThreading.InvokMethod(new MethodInvoker(() => { CreateStepFromNestBar(m_nestBarTable, exportFolderPath); }));
                                        index++;

                                        m_nestBarTable.Filter = string.Empty;
                                        value = (int)(index / (float)m_nestBarTable.Count * 100);
                                        exportThreading.ReportProgress(value);
                                    }
                                    break;
                                }
                            // Per-selection and per-project modes both write the whole bar table
                            // in a single call; only the naming in GetSaveDirBarPath tells them
                            // apart.
                            case FileMode.OneFilePerSelection:
                            case FileMode.OneFilePerProject:
                                {
                                    exportThreading.InvokMethod(new MethodInvoker(() => { CreateStepFromNestBar(m_nestBarTable, exportFolderPath); }));
                                    break;
                                }
                        }
                    }
                    break;
            }


        }

        #endregion

        #region SOLVEVANReadOnly

        /// <summary>
        /// Only stores the flag; it takes effect the next time ShowDialogOptions builds the form.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            m_isReadOnly = value;
        }

        #endregion

        #region private functions

        /// <summary>
        /// Builds one STEP or IGES stream from the given parts, gathers naming data, and writes the
        /// stream to the path from GetSavePath. It throws on an empty folder path or an empty
        /// table, so callers must pass at least one row.
        /// </summary>
        private void CreateStepFromParts(Part_Table parts, string folderPath)
        {
            if (string.IsNullOrEmpty(folderPath)) throw new ArgumentNullException("type");
            if (parts == null || parts.Count == 0) throw new ArgumentNullException("table");

            // Project and drawing names start empty and stay empty unless a lookup below finds a
            // row.
            string projectName = new string(string.Empty.ToCharArray());
            string drawingName = new string(string.Empty.ToCharArray());
            string partName = string.Empty;
            // Only a single-part table gets a default name, taken from its PCE_NAM; a multi-part
            // table starts unnamed.
            string ventilation = parts.Count == 1 ? parts[0].PCE_NAM.ToString().Trim() : string.Empty;

            // Names are looked up for a named single part, or in per-project mode, where the
            // project name becomes the file name.
            if (!string.IsNullOrEmpty(ventilation) || m_options.FileMode == FileMode.OneFilePerProject)
            {
                // The selection source wins over MefId. Only the first returned row is used, and
                // it replaces the drawing, project, ventilation and part names.
                if (m_selectId > -1)
                {
                    // The lookup is keyed on the first part's id, so in per-project mode the whole
                    // project's file is named from its first part.
                    DataTable table = Select_Part_Factory.GetPartVentilationBySelectId(m_selectId, parts[0].PCE_ID.ToInt32());
                    if (table != null)
                    {
                        DataRowCollection rowCollection = table.Rows;
                        if (rowCollection != null && rowCollection.Count > 0)
                        {
                            drawingName = table.Rows[0][Select_Part_Factory.FN_PRJ_CAL].ToString().Trim();
                            projectName = table.Rows[0][Select_Part_Factory.FN_PRJ_NAM].ToString().Trim();
                            ventilation = table.Rows[0][Select_Part_Factory.FN_VENTILATION].ToString().Trim();
                            partName = table.Rows[0][Select_Part_Factory.FN_PCE_LINK_NAM].ToString().Trim();
                        }
                    }
                }
                else if (m_mefId > -1)
                {
                    // Same four fields as the selection lookup, but queried by MefId; the column
                    // names still come from Select_Part_Factory.
                    DataTable table = Fabdet_Factory.GetPartVentilationByMefId(m_mefId, parts[0].PCE_ID.ToInt32());
                    if (table != null)
                    {
                        DataRowCollection rowCollection = table.Rows;
                        if (rowCollection != null && rowCollection.Count > 0)
                        {
                            drawingName = table.Rows[0][Select_Part_Factory.FN_PRJ_CAL].ToString().Trim();
                            projectName = table.Rows[0][Select_Part_Factory.FN_PRJ_NAM].ToString().Trim();
                            ventilation = table.Rows[0][Select_Part_Factory.FN_VENTILATION].ToString().Trim();
                            partName = table.Rows[0][Select_Part_Factory.FN_PCE_LINK_NAM].ToString().Trim();
                        }
                    }
                }
            }

            using MemoryStream ms = new MemoryStream();

            // With RealProfiles set, each part is rendered separately into the same stream, so a
            // table of several parts gives one combined stream. Without it, one converter handles
            // the whole table.
            if (m_options.ConverterOptions.RealProfiles)
            {
                ViewportOptions views = new ViewportOptions
                {
                    RepresentationLevel = RepresentationLevel.NoMarking,
                };
                foreach (Part_Row item in parts.GetItemRows())
                {
                    // Only the first project-structure part of each row is exported; rows without
                    // one add nothing to the stream.
                    PartPart pp = (item as Part_Row).Cam3D.ProjectStructure.Parts.FirstOrDefault();
                    if (pp != null)
                    {
                        // Auto marks are adjusted to the options, and marking is converted to
                        // scribing, before the geometry is rendered.
                        pp.AjustAutoMark(m_options.AutoMarkOptions);
                        pp.ConvertMarkingToScribing();
                        // Complex parts go through the converter with a one-row table; other parts
                        // are rendered through the 3D modeler's STEP preview with marking left
                        // out.
                        if (item.IsComplex)
                        {
                            Part_Table tmpTable = new Part_Table();
                            tmpTable.Add(item);
                            using ConvertPartToStepFile convert = new ConvertPartToStepFile(tmpTable, m_options.ConverterOptions);
                            convert.Run(ms);
                        }
                        else
                        {
                            Modeler3D.GetInstance().GetNewPartPreview(pp, PreviewStyle._3D, PreviewStreamFormat.STEP, RepresentationMode.Data, ms, views);
                        }
                    }
                }
            }
            else
            {
                using ConvertPartToStepFile convert = new ConvertPartToStepFile(parts, m_options.ConverterOptions);
                convert.Run(ms);
            }

            // An empty stream, for example when no row had a project-structure part, leaves no
            // file on disk.
            if (ms != null && ms.Length > 0)
            {
                // partName is passed as modelName, which for parts only feeds the optional
                // assembly prefix.
                string path = GetSavePath(folderPath, projectName, drawingName, partName, ventilation);
                if (!string.IsNullOrEmpty(path))
                {
                    string directoryToCreate = Path.GetDirectoryName(path);
                    if (!Directory.Exists(directoryToCreate))
                    {
                        // The directory is created first because the FileStream below cannot
                        // create missing folders.
                        _ = Directory.CreateDirectory(directoryToCreate);
                    }
                    if (File.Exists(path))
                    {
                        // An existing file is deleted before writing, so each export overwrites
                        // any earlier one at that path.
                        File.Delete(path);
                    }
                    using FileStream fs = new FileStream(path, System.IO.FileMode.Create, FileAccess.Write);
                    // WriteTo copies the whole buffer whatever the stream position, so no rewind
                    // is needed after rendering.
                    ms.WriteTo(fs);
                    fs.Close();
                }

                ms.Close();
            }
        }

        /// <summary>
        /// Writes one file from the given assemblies in the same way as the part version, but
        /// passes an empty ventilation. For assemblies, the per-entity file name therefore comes
        /// from assemblyName.
        /// </summary>
        private void CreateStepFromAssembly(Assembly_Table assemblies, string folderPath)
        {
            if (string.IsNullOrEmpty(folderPath)) throw new ArgumentNullException("type");
            if (assemblies == null || assemblies.Count == 0) throw new ArgumentNullException("table");

            string projectName = new string(string.Empty.ToCharArray());
            string drawingName = new string(string.Empty.ToCharArray());
            // A single-assembly table starts with its ASS_NAM; the lookups below can replace it
            // with the linked name.
            string assemblyName = assemblies.Count == 1 ? assemblies[0].ASS_NAM.ToString().Trim() : string.Empty;

            if (!string.IsNullOrEmpty(assemblyName) || m_options.FileMode == FileMode.OneFilePerProject)
            {
                // The lookup is keyed by selection id when one is set, otherwise by MefId, and
                // uses the first assembly's ASS_ID and the first returned row.
                if (m_selectId > -1)
                {
                    DataTable table = Select_Part_Factory.GetAssemblyVentilationBySelectId(m_selectId, assemblies[0].ASS_ID.ToInt32());
                    if (table != null)
                    {
                        DataRowCollection rowCollection = table.Rows;
                        if (rowCollection != null && rowCollection.Count > 0)
                        {
                            drawingName = table.Rows[0][Select_Part_Factory.FN_ASS_CAL].ToString().Trim();
                            projectName = table.Rows[0][Select_Part_Factory.FN_PRJ_NAM].ToString().Trim();
                            assemblyName = table.Rows[0][Select_Part_Factory.FN_ASS_LINK_NAM].ToString().Trim();
                        }
                    }
                }
                else if (m_mefId > -1)
                {
                    DataTable table = Fabdet_Factory.GetAssemblyVentilationByMefId(m_mefId, assemblies[0].ASS_ID.ToInt32());
                    if (table != null)
                    {
                        DataRowCollection rowCollection = table.Rows;
                        if (rowCollection != null && rowCollection.Count > 0)
                        {
                            drawingName = table.Rows[0][Select_Part_Factory.FN_ASS_CAL].ToString().Trim();
                            projectName = table.Rows[0][Select_Part_Factory.FN_PRJ_NAM].ToString().Trim();
                            assemblyName = table.Rows[0][Select_Part_Factory.FN_ASS_LINK_NAM].ToString().Trim();
                        }
                    }
                }
            }

            using MemoryStream ms = new MemoryStream();

            // With RealProfiles set, each assembly's first project-structure assembly is rendered
            // through the modeler with assembly info, all into one stream.
            if (m_options.ConverterOptions.RealProfiles)
            {
                ViewportOptions views = new ViewportOptions
                {
                    RepresentationLevel = RepresentationLevel.AssemblyInfos
                };

                foreach (Assembly_Row item in assemblies.GetItemRows())
                {
                    AssemblyAssembly aa = item.Cam3D.ProjectStructure.Assemblies.FirstOrDefault();
                    if (aa != null)
                    {
                        Modeler3D.GetInstance().GetNewAssemblyPreview(aa, PreviewStreamFormat.STEP, ms, views);
                    }
                }
            }
            else
            {
                using ConvertAssemblyToStepFile convert = new ConvertAssemblyToStepFile(assemblies, m_options.ConverterOptions);
                convert.Run(ms);
            }

            if (ms != null && ms.Length > 0)
            {
                // assemblyName goes in as modelName, which GetSavePath uses as the file name in
                // per-entity assembly mode.
                string path = GetSavePath(folderPath, projectName, drawingName, assemblyName, string.Empty);
                if (!string.IsNullOrEmpty(path))
                {
                    // The parent folder is built from Directory.GetParent here; the part and bar
                    // versions get the same folder through Path.GetDirectoryName.
                    string directoryToCreate = Directory.GetParent(path).FullName;
                    if (!Directory.Exists(directoryToCreate))
                    {
                        Directory.CreateDirectory(directoryToCreate);
                    }
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                    using FileStream fs = new FileStream(path, System.IO.FileMode.Create, FileAccess.Write);
                    ms.WriteTo(fs);
                    fs.Close();
                }
                ms.Close();
            }
        }

        /// <summary>
        /// Writes one file for the given bar nestings. There is no RealProfiles branch; the
        /// converter is always used.
        /// </summary>
        private void CreateStepFromNestBar(NestBar_Table nestBar, string folderPath)
        {
            if (string.IsNullOrEmpty(folderPath)) throw new ArgumentNullException("Dossier(s)");
            if (nestBar == null || nestBar.Count == 0) throw new ArgumentNullException("Table");

            NestBar_Table barVent = null;
            string ventilation = string.Empty;
            // A single-row table supplies BAR_IDT as the file name; with several rows it stays
            // empty.
            string fileName = nestBar.Count == 1 ? nestBar[0].BAR_IDT.ToString().Trim() : string.Empty;

            if (!string.IsNullOrEmpty(fileName) || m_options.FileMode == FileMode.OneFilePerProject)
            {
                // The name lookup runs only for project exports, when no selection id is set and
                // MefId is; selection exports keep an empty ventilation.
                if (m_selectId <= -1 && m_mefId > -1)
                {
                    // Only the first returned row's BAR_IDT is kept as the ventilation name.
                    barVent = NestBar_Factory.GetByMefAndBar(m_mefId, nestBar[0].BAR_ID.ToInt32());
                    if (barVent != null && barVent.Count > 0) ventilation = barVent[0][NestBar_Factory.FN_BAR_IDT].ToString().Trim();
                }
            }

            using MemoryStream ms = new MemoryStream();

            using ConvertNestbarToStepFile convert = new ConvertNestbarToStepFile(nestBar, m_options.ConverterOptions);
            convert.Run(ms);

            if (ms != null && ms.Length > 0)
            {
                // The looked-up ventilation fills the projectName parameter and fileName fills the
                // ventilation parameter. In per-entity mode the file is therefore named from
                // BAR_IDT, while the looked-up value names the per-project file, prefix and
                // folder.
                string path = GetSaveDirBarPath(folderPath, ventilation, fileName);
                if (!string.IsNullOrEmpty(path))
                {
                    string directoryToCreate = Path.GetDirectoryName(path);
                    if (!Directory.Exists(directoryToCreate))
                    {
                        Directory.CreateDirectory(directoryToCreate);
                    }
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                    using FileStream fs = new FileStream(path, System.IO.FileMode.Create, FileAccess.Write);
                    ms.WriteTo(fs);
                    fs.Close();
                }
                ms.Close();
            }
        }

        /// <summary>
        /// Builds the full path in four steps: a base name from FileMode, the extension, optional
        /// prefixes, and a folder from FolderMode. Example with prefix, drawing and project options
        /// on and a separator of "_": part ventilation P12, drawing D3 and project PRJ give
        /// P12.stp, then D3_P12.stp, then PRJ_D3_P12.stp. With one folder per project, that file
        /// goes in folderPath\PRJ.
        /// </summary>
        private string GetSavePath(string folderPath, string projectName = "", string drawingName = "", string modelName = "", string ventilation = "")
        {
            string finalFileName = string.Empty;
            string directory = string.Empty;
            string extension;

            FileMode fileMode = m_options.FileMode;

            switch (fileMode)
            {
                case FileMode.OneFilePerProject:
                    // With an empty projectName, the name is just the extension.
                    finalFileName = projectName;
                    break;
                // Part files are named from ventilation and assembly files from modelName; any
                // other entity type leaves the base name empty.
                case FileMode.OneFilePerEntity:
                    {

                        EntityType entityType = m_options.EntityType;
                        if (entityType == EntityType.Part)
                        {
                            finalFileName = ventilation;
                        }
                        else if (entityType == EntityType.Assembly)
                        {
                            finalFileName = modelName;
                        }
                        break;
                    }
                case FileMode.OneFilePerSelection:
                    {
                        // The selection id becomes the name only if Select_Part_Factory.GetById
                        // returns rows; otherwise the name stays empty even when MefId is set.
                        if (m_selectId > -1)
                        {
                            var selectPart = Select_Part_Factory.GetById(m_selectId);
                            if (selectPart != null && selectPart.Count > 0)
                            {
                                finalFileName = m_selectId.ToString();
                            }
                        }
                        else if (m_mefId > -1)
                        {
                            finalFileName = m_mefId.ToString();
                        }

                        break;
                    }
            }

            ExtensionType extensionType = m_options.ExtensionType;
            // Any extension type other than Step gives .igs.
            if (extensionType == ExtensionType.Step)
            {
                extension = ".stp";
            }
            else
            {
                extension = ".igs";
            }
            finalFileName += extension;

            // Prefixes are added from the inside out: assembly first, then drawing, then project,
            // so the project name ends up outermost.
            if (m_options.AddPrefix)
            {
                if (m_options.EntityType == EntityType.Part)
                {
                    // The assembly prefix applies only to part exports and uses modelName, which
                    // CreateStepFromParts fills with the part's linked name.
                    if (m_options.AddAssemblyPrefix)
                    {
                        if (!string.IsNullOrEmpty(modelName))
                        {
                            finalFileName = modelName + m_options.PrefixSeparator + finalFileName;
                        }
                    }
                }

                if (m_options.AddDrawingPrefix)
                {
                    // An empty drawing or project name skips its prefix, so no extra separator is
                    // added.
                    if (!string.IsNullOrEmpty(drawingName))
                    {
                        finalFileName = drawingName + m_options.PrefixSeparator + finalFileName;
                    }
                }
                if (m_options.AddProjectPrefix)
                {
                    if (!string.IsNullOrEmpty(projectName))
                    {
                        finalFileName = projectName + m_options.PrefixSeparator + finalFileName;
                    }
                }
            }

            FolderMode folderMode = m_options.FolderMode;
            // Selection folders use the selection id, then MefId, then the root folder. The
            // per-project folder falls back to the root when projectName is empty.
            switch (folderMode)
            {
                case FolderMode.NoSubFolder:
                    directory = folderPath;
                    break;
                case FolderMode.OneFolderPerProject:
                    if (!string.IsNullOrEmpty(projectName))
                    {
                        directory = Path.Combine(folderPath, projectName);
                    }
                    else
                    {
                        directory = folderPath;
                    }
                    break;
                case FolderMode.OneFolderPerSelection:
                    if (m_selectId > -1)
                    {
                        directory = Path.Combine(folderPath, m_selectId.ToString());
                    }
                    else if (m_mefId > -1)
                    {
                        directory = Path.Combine(folderPath, m_mefId.ToString());
                    }
                    else
                    {
                        directory = folderPath;
                    }
                    break;
            }

            // Path.Combine joins the folder and the file name; the caller creates the folder
            // before writing.
            return Path.Combine(directory, finalFileName);
        }

        /// <summary>
        /// The bar-nesting version of GetSavePath. It uses the same naming and folder steps, but
        /// its only prefix is the cutting-sheet prefix, taken from projectName.
        /// </summary>
        private string GetSaveDirBarPath(string folderPath, string projectName = "", string ventilation = "")
        {
            string finalFileName = string.Empty;
            string directory = string.Empty;
            string extension;

            FileMode fileMode = m_options.FileMode;

            switch (fileMode)
            {
                case FileMode.OneFilePerProject:
                    // For bars, projectName holds the looked-up ventilation, so per-project files
                    // are named from that value.
                    finalFileName = projectName;
                    break;
                case FileMode.OneFilePerEntity:
                    {
                        // Only bar-nesting exports name a per-entity file; the name comes from the
                        // ventilation parameter, which carries the BAR_IDT of the single bar.
                        if (m_options.EntityType == EntityType.BarNesting)
                        {
                            finalFileName = ventilation;
                        }
                        break;
                    }
                case FileMode.OneFilePerSelection:
                    {
                        if (m_selectId > -1)
                        {
                            // As in GetSavePath, the selection id names the file only when the
                            // selection record exists.
                            var selectPart = Select_Part_Factory.GetById(m_selectId);
                            if (selectPart != null && selectPart.Count > 0)
                            {
                                finalFileName = m_selectId.ToString();
                            }
                        }
                        else if (m_mefId > -1)
                        {
                            finalFileName = m_mefId.ToString();
                        }
                        break;
                    }
            }

            ExtensionType extensionType = m_options.ExtensionType;
            if (extensionType == ExtensionType.Step)
            {
                extension = ".stp";
            }
            else
            {
                extension = ".igs";
            }
            finalFileName += extension;

            if (m_options.AddPrefix)
            {
                // The cutting-sheet prefix uses projectName, the looked-up ventilation; when that
                // is empty, no prefix or separator is added.
                if (m_options.EntityType == EntityType.BarNesting)
                {
                    if (m_options.AddCuttingSheetPrefix)
                    {
                        if (!string.IsNullOrEmpty(projectName))
                        {
                            finalFileName = projectName + m_options.PrefixSeparator + finalFileName;
                        }
                    }
                }
            }

            FolderMode folderMode = m_options.FolderMode;
            switch (folderMode)
            {
                case FolderMode.NoSubFolder:
                    directory = folderPath;
                    break;
                case FolderMode.OneFolderPerProject:
                    // When projectName is empty, which is always so for selection-based bar
                    // exports, files go in the root folder.
                    if (!string.IsNullOrEmpty(projectName))
                    {
                        directory = Path.Combine(folderPath, projectName);
                    }
                    else
                    {
                        directory = folderPath;
                    }
                    break;
                case FolderMode.OneFolderPerSelection:
                    if (m_selectId > -1)
                    {
                        directory = Path.Combine(folderPath, m_selectId.ToString());
                    }
                    else if (m_mefId > -1)
                    {
                        directory = Path.Combine(folderPath, m_mefId.ToString());
                    }
                    else
                    {
                        directory = folderPath;
                    }
                    break;
            }

            // The result combines the folder chosen above with the file name, extension and
            // prefixes.
            return Path.Combine(directory, finalFileName);
        }

        #endregion

    }
}
