/*
 * Exports steel profile parts and their drilling operations as indented JSON files with a .blm
 * extension into a given folder. Run reads the parts of a project and workstation list or of a
 * selection, loads their 3D CAM data and hands each row to ExportPart through the threading
 * manager. ExportPart appends one PartObject to a list that Run owns, and also updates the affaire
 * field and a shared UnitObject. Depending on the DataGrouping option, Run writes one file per
 * part inside the loop or a single file for all parts afterwards, passing each serialized text
 * through FixJSonFile first. The export settings live in one ExportOptions instance, which
 * SetOptions, DeserializeOptions and the options dialog read or replace.
 */
using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Data.SqlClient;

using Newtonsoft.Json;

using Jalvavel.Processes.Base.Link;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Collections;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Base.Exceptions;

using NormeLin;
using NormeLin.Plm.Part;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Cam3D;


using ElnoRa;
using ElnoRa.Link;


using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;

using Jalvavel.Processes.Plm.Link;
using VelviLor;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Interfaces.Ralnenex.Models;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D.Toolings;

namespace Jalvavel.Interfaces.Ralnenex.Export
{
    /// <summary>
    /// Generated  
    /// </summary>
    [LinkObjectInfo(LinkObjectType.Export)]
    public class Export : IProjectExport
    {
        /// <summary>
        /// Holds an ExportOptions instance from construction on. SetOptions ignores null and
        /// DeserializeOptions falls back to defaults, so Run can read DataGrouping without a null
        /// check.
        /// </summary>
        private ExportOptions options;
        /// <summary>
        /// Set at the start of each Run and read by GetFileName, GetFileNameFromUser and the
        /// file-name check handler, so those helpers always build paths in the folder of the
        /// current run.
        /// </summary>
        private string exportFolderPath;
        /// <summary>
        /// Read only when the options form is opened in ShowDialogOptions, and set only by
        /// SetReadOnly.
        /// </summary>
        private bool readOnly;


        /// <summary>
        /// Fixed capability flags: options exist and CAM data is created, Workstations returns null
        /// and the workstation type is not mixed.
        /// </summary>
        public bool HasOptions { get { return true; } }
        public string Name { get { return Jalvavel.Interfaces.Ralnenex.Export.ExportOptions.ME; } }

        public List<WsType> Workstations { get { return null; } }

        public bool CreateCAM { get { return true; } }

        public bool IsMixedWSType { get { return false; } }

        /// <summary>
        /// Project name taken from exported parts, with the last part that has a non-empty project
        /// name winning. It prefixes per-part file names and is the whole file name in Project
        /// grouping. It is not reset when Run starts, so a value from an earlier run carries over
        /// until a part supplies a new one.
        /// </summary>
        public string affaire = "";

        /// <summary>
        /// Generated on process instance creation
        /// </summary>
        public Export()
        {
            // Gives GetOptions and ShowDialogOptions an instance to work with before any
            // SetOptions or DeserializeOptions call.
            options = new ExportOptions();
        }

        /// <summary>
        /// Generated on each process instance run
        /// </summary>
        /// <param name="linkData"></param>
        /// <param name="exportThreading"></param>
        /// <param name="exportFolderPath"></param>
        /// <param name="parameters"></param>
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            string jsonFileName;
            string jsonFormatted;

            // CheckLicense returns true unconditionally, so this throw is not reached.
            if (!CheckLicense())
                throw new ProtectException();

            try
            {
                // Clone gives a writable copy, so clearing the group separator below does not
                // change the shared Variables.Culture object; the finally block puts the shared
                // culture back.
                var culture = (System.Globalization.CultureInfo)Variables.Culture.Clone();
                Thread.CurrentThread.CurrentCulture = culture;
                // An empty group separator makes culture-dependent number formatting on this
                // thread print thousands without a separator during the run.
                Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator = "";

                string s = linkData.Name;

                // Stored so that the file-name helpers, which take no folder argument, can combine
                // paths with it.
                this.exportFolderPath = exportFolderPath;

                // With null parameters nothing is read or written; the method only restores the
                // culture and returns.
                if (parameters != null)
                {
                    DataTable dispatchingData = null;

                    Part_Table parts = null;

                    // The stored integer option is cast to GroupType. It decides whether a file is
                    // written per part inside the loop or once after it, and whether dispatching
                    // data is read.
                    GroupType groupType = (GroupType)this.options.DataGrouping;

                    // Only these two parameter kinds are handled; any other ILinkExportParameters
                    // type leaves parts null, so no file is written.
                    if (parameters is ProjectExportParameters)
                    {
                        // Export portant un projet sur un metetage
                        ProjectExportParameters p = (ProjectExportParameters)parameters;
                        // Parts are read only when every nested check holds: a non-negative Mef
                        // id, a non-empty workstation list whose first id is non-negative, a
                        // threading manager and a non-empty folder path.
                        if (p.MefId > -1)
                        {
                            if (p.WsIdList != null && p.WsIdList.Count > 0)
                            {
                                if (exportThreading != null)
                                {
                                    int mefId = p.MefId;
                                    if (!(string.IsNullOrEmpty(exportFolderPath)) && mefId > -1)
                                    {
                                        if (p.WsIdList != null && p.WsIdList.Count > 0 && p.WsIdList[0] > -1)
                                        {
                                            //Lecture des pièces
                                            parts = Part_Factory.GetPartsFromMefAndWs(mefId, p.WsIdList, -1);
                                            // Dispatching data is read only for Project grouping;
                                            // in every other mode ExportPart receives null.
                                            if (groupType == GroupType.Project)
                                            {
                                                dispatchingData = Fabdet_Factory.GetDispatchingForPart(mefId, p.WsIdList, -1);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (parameters is DefaultExportParameters)
                    {
                        // Export portant sur une selection
                        DefaultExportParameters p = (DefaultExportParameters)parameters;

                        // Selection path: parts are read only for a non-negative selection id with
                        // a threading manager and a non-empty folder path.
                        if (p.SelectionId > -1)
                        {
                            if (exportThreading != null)
                            {
                                int selectionId = p.SelectionId;
                                if (!(string.IsNullOrEmpty(exportFolderPath)) && selectionId > -1)
                                {
                                    //Lecture des pièces
                                    parts = Part_Factory.GetBySlcId(selectionId);
                                }
                            }
                        }
                    }

                    // Null or empty part tables end the run without writing any file.
                    // exportThreading is non-null from here on, because parts is only assigned
                    // inside branches that check it.
                    if (parts != null && parts.Count > 0)
                    {
                        exportThreading.ReportProgress(0);
                        int percent = 0;
                        int i = 0;

                        // The list is shared by every ExportPart call. In Part grouping it is
                        // cleared at the start of each row so that each file holds one part;
                        // otherwise it collects all parts for a single file.
                        List<PartObject> poList = new List<PartObject>();
                        // One unit object serves all parts. ExportPart sets its linear unit only
                        // while it is null, so the first part that gets that far fixes it for the
                        // whole run.
                        UnitObject unit = new UnitObject();

                        // Loading with the minimum update level reads only what the CAM export
                        // needs; the using block disposes the manager once the loop ends.
                        using (Cam3DPartTableManager mngCam3D = new Cam3DPartTableManager(parts))
                        {
                            // Export uniquement les cam3D
                            mngCam3D.Context.Level = Cam3DUpdateLevel.Minimum;

                            // Rows is iterated only after Load.
                            mngCam3D.Load();
                            foreach (Cam3DPartRowManager partRow in mngCam3D.Rows)
                            {
                                if(groupType == GroupType.Part)
                                {
                                    poList.Clear();
                                }
                                // Progress before row i is i out of parts.Count, truncated. With 3
                                // parts the reports are 0, then 33, 66 and 100 after the rows.
                                percent = (int)(((float)i / (float)parts.Count) * 100.0f);

                                exportThreading.ReportProgress(percent);

                                // ExportPart catches all of its own exceptions, so a part that
                                // cannot be converted is left out of poList and the loop goes on.
                                exportThreading.InvokMethod(() => this.ExportPart(partRow, exportFolderPath, dispatchingData, poList, unit));

                                i++;
                                percent = (int)(((float)i / (float)parts.Count) * 100.0f);

                                exportThreading.ReportProgress(percent);

                                // Part grouping writes the file for this row right after the row
                                // is processed, using the same serialization steps as the grouped
                                // file below.
                                if (groupType == GroupType.Part)
                                {
                                    Log.WriteLine(LogEventType.Information, "CADET BLM Export-Journal- Export des donnees en cours...");

                                    ObjectsListCollection obl = new ObjectsListCollection();
                                    obl.Add(new PieceObjectsList() { units = unit, parts = poList });
                                    // Project and part names go through ReplaceInvalidFileChars
                                    // with an empty replacement and are joined with an underscore.
                                    // For example, affaire "P12" and part "B7" give "P12_B7.blm".
                                    String affairename      = StringFunctions.ReplaceInvalidFileChars(affaire.Trim(), "");
                                    String piecename        = StringFunctions.ReplaceInvalidFileChars(poList[0].part.name.ToString().Trim(), "");
                                    jsonFileName            = affairename + "_" + piecename + ".blm";
                                    // The collection is serialized with indentation and reshaped
                                    // by FixJSonFile. File.WriteAllText replaces any existing file
                                    // of that name, and Encoding.UTF8 writes a byte order mark.
                                    jsonFormatted           = JsonConvert.SerializeObject(obl, Newtonsoft.Json.Formatting.Indented);
                                    jsonFormatted = FixJSonFile(jsonFormatted);

                                    File.WriteAllText(Path.Combine(exportFolderPath, jsonFileName), jsonFormatted, System.Text.Encoding.UTF8);

                                    Log.WriteLine(LogEventType.Information, "CADET BLM Export - Export des donnees terminee");
                                }
                            }
                        }
                        // Project, Any and AnyWithRename grouping all write one file holding every
                        // part collected in the loop.
                        if (groupType != GroupType.Part)
                        {
                            Log.WriteLine(LogEventType.Information, "CADET BLM Export-Journal- Export des donnees en cours...");

                            ObjectsListCollection obl = new ObjectsListCollection();
                            // The collection has a single entry that pairs the shared unit with
                            // the full part list.
                            obl.Add(new PieceObjectsList() { units = unit, parts = poList });

                            string fileName = null;

                            // AnyWithRename asks the user for a name unless the execution mode is
                            // Basic. The dialog runs through InvokMethod when a threading manager
                            // exists. Cancelling raises UserCanceledOperationException, which Run
                            // rethrows to its caller.
                            if (groupType == GroupType.AnyWithRename && Variables.ExecutionMode != ExecutionMode.Basic_Mode)
                            {
                                if (exportThreading != null)
                                {
                                    exportThreading.InvokMethod(() =>
                                    {
                                        fileName = GetFileNameFromUser();
                                    });
                                }
                                else
                                    fileName = GetFileNameFromUser();
                            }
                            else if (groupType == GroupType.Any)
                            {
                                // Any grouping takes the default export path, with no user input.
                                fileName = GetFileName();
                            }
                            else if (groupType == GroupType.Project)
                            {
                                // Project grouping uses the project name as it is; for example
                                // "P12" gives "P12.blm". Unlike per-part names, it is not passed
                                // through ReplaceInvalidFileChars.
                                fileName = affaire + ".blm";
                            }

                            String jsonFormatted2 = JsonConvert.SerializeObject(obl, Newtonsoft.Json.Formatting.Indented);
                            jsonFormatted2 = FixJSonFile(jsonFormatted2);

                            // GetFileName and GetFileNameFromUser may return paths that already
                            // contain the folder. When the returned name is an absolute path,
                            // Path.Combine returns it unchanged, so the folder is not prefixed
                            // twice.
                            File.WriteAllText(Path.Combine(this.exportFolderPath, fileName), jsonFormatted2, System.Text.Encoding.UTF8);

                            Log.WriteLine(LogEventType.Information, "CADET BLM Export - Export des donnees terminee");
                        }
                    }
                }
            }
            catch (UserCanceledOperationException)
            {
                // A user cancel is rethrown so the caller can tell it apart from a failure.
                throw;
            }
            catch (Exception exp)
            {
                // Every other exception is handed to the threading manager's log and not rethrown;
                // without a manager it is dropped.
                if (exportThreading != null)
                {
                    exportThreading.AddLogMessage(exp);
                }
            }
            finally
            {
                // Runs on every exit path, including a cancel, so the thread never keeps the
                // modified culture clone.
                Thread.CurrentThread.CurrentCulture = Variables.Culture;
            }
        }

        /// <summary>
        /// Shows the file-name dialog, prefilled with the file-name part of the default export
        /// path, and checks every candidate through FormAskFileNameCheckFileName. On OK it returns
        /// the export folder combined with the chosen name. Any other dialog result throws
        /// UserCanceledOperationException, which ends the run without writing a file. The handler
        /// is attached before ShowDialog and detached before the form is disposed.
        /// </summary>
        private string GetFileNameFromUser()
        {
            DialogResult result = DialogResult.None;
            string fileNameSelected = string.Empty;
            // Affiche la boite de dialogue de saisie de nom
            using (FormAskFileNameManager formAskFileName = new FormAskFileNameManager())
            {
                formAskFileName.Load();
                // Only the file-name part of the default path is shown, because the folder is
                // added back when the dialog closes with OK.
                formAskFileName.SelectedFileName = Path.GetFileName(GetFileName());
                formAskFileName.CheckFileName += new CheckFileNameEventHandler(FormAskFileNameCheckFileName);
                result = formAskFileName.ShowDialog();
                fileNameSelected = formAskFileName.SelectedFileName;
                formAskFileName.CheckFileName -= new CheckFileNameEventHandler(FormAskFileNameCheckFileName);
            }

            if (result == DialogResult.OK)
            {
                return Path.Combine(exportFolderPath, fileNameSelected);
            }
            else
                throw new UserCanceledOperationException();
        }

        /// <summary>
        /// A candidate name is valid only if no file with that name exists in the export folder.
        /// Otherwise the user is asked whether to replace it. Yes deletes the existing file at
        /// once, at check time and before any export data is written, and then marks the name
        /// valid. No leaves it invalid.
        /// </summary>
        private void FormAskFileNameCheckFileName(object o, CheckFileNameEventArgs e)
        {
            // Appelé pour tester le nom du fichier
            string fileName = Path.Combine(exportFolderPath, e.FileName);

            e.Valid = !System.IO.File.Exists(fileName);

            if (!e.Valid)
            {
                // Propose le controle
                if (ElnoRa.MessageBox.Show(Traduction.TradWord("Le fichier") + Environment.NewLine + Environment.NewLine + Traduction.TradWord("Existe déjà. Voulez-vous le remplacer?"), "", SP_Message_Image.Question, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Deleting here leaves the File.WriteAllText in Run a free target path.
                    System.IO.File.Delete(fileName);
                    e.Valid = true;
                }
            }
        }

        /// <summary>
        /// Builds the default export path from the current export folder, Directory.Afficheur and
        /// an empty third argument. Run uses it for Any grouping, and the dialog uses it as the
        /// suggested name.
        /// </summary>
        private string GetFileName()
        {
            return ValvoNia.Base.Directory.GetExportFilePath(this.exportFolderPath, ValvoNia.Base.Directory.Afficheur, "");
        }

        /// <summary>
        /// Converts one CAM row into a PartObject and appends it to poList. This happens only when
        /// the CAM data is of Part type and its project structure has a first part. Along the way
        /// it sets affaire and the unit of the run. Every exception, including the argument checks
        /// at the top, is caught and dropped, so a failing row is simply left out of the export.
        /// </summary>
        private void ExportPart(Cam3DPartRowManager partRow, string exportFolderPath, DataTable dispatchingData, List<PartObject> poList, UnitObject unit)
        {
            try
            {
                // These throws land in the catch at the end of the method, so they skip the row
                // rather than reach Run.
                if (string.IsNullOrEmpty(exportFolderPath))
                    throw new ArgumentNullException("exportFolderPath");

                if (partRow == null)
                    throw new ArgumentNullException("partRow");

                var cam3D = partRow.Cam3D;

                if (cam3D != null && cam3D.Type == Cam3DType.Part)
                {
                    // Only the first part of the project structure is exported, even if the
                    // structure holds more.
                    var part = cam3D.ProjectStructure.Parts.GetFirst();
                    if (part != null)
                    {
                        //Datas relevant to a project but not an operation -> project & part - should be sent once only at table level;

                        if (part.GetProject() != null)
                        {
                            // Overwritten by each part that has a named project, so in a grouped
                            // file the name comes from the last such part.
                            if (!string.IsNullOrEmpty(part.GetProject().Name))
                                affaire = part.GetProject().Name;
                        }

                        // Metric parts give "MM" and all others "IN". Because the value is set
                        // only while null, a later part with a different unit still uses the first
                        // part's unit.
                        if (unit.linear == null)
                        {
                            if (part.Unit == Unite.Metrique)
                                unit.linear = ("MM"); //Millimeter
                            else
                                unit.linear = ("IN"); //Inch
                        }

                        //Onglet Nb
                        int nb = 0;

                        // Quantity is the sum, over the part's assemblies, of assembly quantity
                        // times drawing quantity. For example, an assembly with quantity 2 and
                        // drawings with quantities 3 and 1 gives 2×3 + 2×1 = 8.
                        SortableBindingList<PartAssembly> assemblies = part.Assemblies;
                        if (assemblies != null && assemblies.Count > 0)
                        {
                            foreach (PartAssembly partAssembly in part.Assemblies)
                            {
                                int partAssemblyQuantity = partAssembly.Quantity;
                                Assembly assembly = partAssembly.GetAssembly();

                                AssemblyDrawings drawings = assembly.Drawings;
                                if (drawings != null && drawings.Count > 0)
                                {
                                    foreach (AssemblyDrawing assemblyDrawing in assembly.Drawings)
                                    {
                                        int drawingQuantity = assemblyDrawing.Quantity;
                                        nb += partAssemblyQuantity * drawingQuantity;
                                    }
                                }
                            }
                        }
                        // A part with no assemblies or drawings, or with only zero quantities, is
                        // exported with quantity 1.
                        if (nb == 0)
                        {
                            nb = 1;
                        }

                        //
                        // Part Section Attributes
                        //
                        var prflItm = part.GetPartProfileItem();
                        // The section fields are filled only when both the profile item and the
                        // profile exist; otherwise psa keeps its defaults.
                        var profile = part.GetProfile();

                        //Init
                        PartSectionAttributes psa = new PartSectionAttributes();;

                        if (prflItm != null)
                        {
                            if (profile != null)
                            {
                                // Every profile starts with mirror "NON"; only U sections change
                                // it to "OUI".
                                psa.mirror = "NON";

                                // Only U and L sections set a type and dimensions. Any other
                                // section type leaves psa at its defaults apart from mirror.
                                switch (profile.Type)
                                {
                                    case SectionType.U:
                                        psa.type = "PROFILE U";
                                        // Width takes the profile height and height takes the
                                        // profile width, the same crossing as the unequal-angle
                                        // case below.
                                        psa.width = profile.GetHeight();
                                        psa.height = profile.GetWidth();
                                        psa.internalEdgeRadius = profile.GetWebRadius();
                                        psa.externalEdgeRadius = profile.GetExternalRadius();
                                        psa.wingsInternalEdgeRadius = profile.GetFlangeRadius();
                                        psa.thickness = profile.GetWebThickness(false);
                                        psa.mirror = "OUI";
                                        break;
                                    case SectionType.L:
                                        // Legs that differ by less than 0.1 count as equal.
                                        // Heights 50 and 50.05 give "CORNIERE EQUI-JAMBE" with
                                        // only side set; 50 and 60 give "CORNIERE" with width and
                                        // height.
                                        if (System.Math.Abs(profile.GetHeight() - profile.GetWidth()) < 0.1)
                                        {
                                            psa.type = "CORNIERE EQUI-JAMBE";
                                            psa.side = profile.GetWidth();
                                        }
                                        else
                                        {
                                            psa.type = "CORNIERE";
                                            psa.width = profile.GetHeight();
                                            psa.height = profile.GetWidth();
                                        }
                                        psa.edgesRadius = profile.GetWebRadius();
                                        psa.thickness = profile.GetWebThickness(false);
                                        break;
                                }
                            }
                        }

                        // Type and material are fixed, quantity comes from nb, every dimension
                        // passes through unit.SetValDouble, and the part is always placed at the
                        // origin with no rotation.
                        PartObject po = new PartObject()
                       {
                           part = new PartObjectAttributes
                           {
                               type = "PROFILE",
                               name = part.Name,
                               material = "ACIER",
                               quantity = nb,
                               length = unit.SetValDouble(prflItm.Length),

                               section = new PartSectionAttributes
                               {
                                   type = psa.type,
                                   width = unit.SetValDouble(psa.width),
                                   height = unit.SetValDouble(psa.height),
                                   side = unit.SetValDouble(psa.side),
                                   internalEdgeRadius = unit.SetValDouble(psa.internalEdgeRadius),
                                   externalEdgeRadius = unit.SetValDouble(psa.externalEdgeRadius),
                                   wingsInternalEdgeRadius = unit.SetValDouble(psa.wingsInternalEdgeRadius),
                                   edgesRadius = unit.SetValDouble(psa.edgesRadius),
                                   thickness = unit.SetValDouble(psa.thickness),
                                   mirror = psa.mirror
                               },

                               positioning = new PartPositioningAttributes
                               {
                                   x = 0.0,
                                   y = 0.0,
                                   z = 0.0,
                                   horizontalRotation = 0.0,
                                   inclination = 0.0,
                                   axisRotation = 0.0
                               }

                           }

                       };

                        //Init
                        Int32 nbPercage = 0;

                        //Onglet Percage
                        if (part.GetToolings() != null && part.GetToolings().Count > 0)
                        {
                            // A hole becomes an operation only if its status is Normal, its
                            // geometry is not Free, its 3D path has curves and it has at least one
                            // reference point. Slot_Mark_Line holes are excluded further down.
                            var holes = part.GetToolings().Holes;
                            if (holes != null && holes.Count > 0)
                            {
                                foreach (var hole in part.GetToolings().Holes)
                                {
                                    if (hole.Status == ToolingStatus.Normal && hole.Geometry != PartHoleGeometry.Free)
                                    {
                                        if (hole.Path3D != null && (hole.Path3D.Curves?.Count ?? 0) > 0)
                                        {
                                            if (hole.RefPoints != null && hole.RefPoints.NbPoints > 0)
                                            {
                                                //Definition de la face du profile -> planePos

                                                var planePos = hole.GetPlaneAfterAllTransformations();
                                                // The face is read first. The points are taken after
                                                // UpdateWithAllTransformations, and only the first
                                                // point, held[0], is used for positioning.
                                                hole.UpdateWithAllTransformations();

                                                var held = new List<Point3D>();
                                                held.AddRange(hole.GetPoints().ToList());

                                                if (hole.Geometry != PartHoleGeometry.Slot_Mark_Line)
                                                {
                                                    //
                                                    // Hole Section Attributes
                                                    //
                                                    var osa = new OperationSectionAttributes();

                                                    // Outer_Machining gives "PROFIL SECTION" with width
                                                    // Length+Diameter, height Width+Diameter, thickness
                                                    // 5 and radius 0. For example, Length 40, Width 10
                                                    // and Diameter 8 give width 48 and height 18.
                                                    // Rectangle gives "EPAULEMENT" with width
                                                    // Length+Diameter and height Diameter. Every other
                                                    // geometry gives "TROU SIMPLE" with only the
                                                    // diameter.
                                                    switch (hole.Geometry)
                                                    {
                                                        case PartHoleGeometry.Outer_Machining:
                                                            osa.type = "PROFIL SECTION";
                                                            osa.height = hole.Width + hole.Diameter;
                                                            osa.width = hole.Length + hole.Diameter;
                                                            osa.thickness = 5;
                                                            osa.edgesRadius = 0;
                                                            break;
                                                        case PartHoleGeometry.Rectangle:
                                                            osa.type = "EPAULEMENT";
                                                            osa.width = hole.Length + hole.Diameter;
                                                            osa.height = hole.Diameter;
                                                            break;
                                                        default:
                                                            osa.type = "TROU SIMPLE";
                                                            osa.diameter = hole.Diameter;
                                                            break;
                                                    }

                                                    //
                                                    // Operation Positioning Attributes
                                                    //
                                                    var opa = new OperationPositioningAttributes();

                                                    // The face sets the angle and the offset. On a U
                                                    // profile, Internal is 0 with +Y, Outer 90 with −Z,
                                                    // Opposite_Internal 180 with −Y and Opposite_Outer
                                                    // 270 with +Z. Any other face leaves both at their
                                                    // defaults.
                                                    if (profile.Type == SectionType.U)
                                                    {
                                                        switch (planePos)
                                                        {
                                                            case PartPlane.Internal:
                                                                opa.yzAngle = 0;
                                                                opa.offset = unit.SetValDouble(held[0].Y);
                                                                break;
                                                            case PartPlane.Outer:
                                                                opa.yzAngle = 90;
                                                                opa.offset = unit.SetValDouble(-held[0].Z);
                                                                break;
                                                            case PartPlane.Opposite_Internal:
                                                               opa.yzAngle = 180;
                                                                opa.offset = unit.SetValDouble(-held[0].Y);
                                                                break;
                                                            case PartPlane.Opposite_Outer:
                                                                opa.yzAngle = 270;
                                                                opa.offset = unit.SetValDouble(held[0].Z);
                                                                break;
                                                        }
                                                    }
                                                    else    //If LProfile
                                                    {
                                                        // Every section other than U takes this branch:
                                                        // Internal is 0 with +Y, Outer 90 with +Z,
                                                        // Opposite_Internal 180 with +Y and Opposite_Outer
                                                        // 270 with −Z.
                                                        switch (planePos)
                                                        {
                                                            case PartPlane.Opposite_Internal:
                                                                opa.yzAngle = 180;
                                                                opa.offset = unit.SetValDouble(held[0].Y);
                                                                break;
                                                            case PartPlane.Opposite_Outer:
                                                                opa.yzAngle = 270;
                                                                opa.offset = unit.SetValDouble(-held[0].Z);
                                                                break;
                                                            case PartPlane.Internal:
                                                                opa.yzAngle = 0;
                                                                opa.offset = unit.SetValDouble(held[0].Y);
                                                                break;
                                                            case PartPlane.Outer:
                                                                opa.yzAngle = 90;
                                                                opa.offset = unit.SetValDouble(held[0].Z);
                                                                break;
                                                        }
                                                    }

                                                    // For non-U sections x is the converted X of the
                                                    // first point. The opa values are already converted
                                                    // here, so they are copied as they are into the
                                                    // operation below, while the osa values are
                                                    // converted only when the operation is built.
                                                    opa.type = "EXTREMITES"; //point 1 de la feature  set to x
                                                    opa.x = unit.SetValDouble(held[0].X);

                                                    if (profile.Type == SectionType.U)
                                                    {
                                                        // On a U profile x is measured from the other end.
                                                        // For example, length 1000 and X 150 give the
                                                        // converted value of 850.
                                                        opa.x = unit.SetValDouble(prflItm.Length - held[0].X);
                                                        if (planePos == PartPlane.Internal || planePos == PartPlane.Opposite_Internal)
                                                        {
                                                            // The converted offset is negated afterwards. On a U
                                                            // profile the Internal face therefore ends with the
                                                            // negated converted Y, and Opposite_Internal with
                                                            // the converted Y.
                                                            opa.offset *= -1 ;
                                                        }
                                                    }

                                                    // Every operation gets an xzAngle of 90 and a depth
                                                    // of 0.
                                                    opa.xzAngle = 90;
                                                    opa.depth = 0; 

                                                    if ((hole.Geometry == PartHoleGeometry.Rectangle) || (hole.Geometry == PartHoleGeometry.Outer_Machining))
                                                    {
                                                        // Rectangular and outer machining get the hole angle
                                                        // plus 90, reduced by 360 once. For example, 300
                                                        // gives 390 and then 30. Simple holes keep the
                                                        // default rotation.
                                                        opa.toolAxisRotation = hole.Angle + 90;
                                                        if (opa.toolAxisRotation >= 360)
                                                        {
                                                            opa.toolAxisRotation -= 360;
                                                        }
                                                    }

                                                    // Init
                                                    nbPercage++;

                                                    // Operations are named in order per part,
                                                    // "Percage1", "Percage2" and so on, because
                                                    // nbPercage starts at zero for each part and is
                                                    // incremented before the name is built.
                                                    var oo = new OperationObject()
                                                    {
                                                        operation = new OperationObjectAttributes
                                                        {

                                                            type = "TROU",

                                                            name = "Percage" + nbPercage.ToString(),

                                                            oversizing = 0,
                                                            holeType = "PERCAGE",
                                                            upperLength = 0,
                                                            lowerLength = 0,

                                                            section = new OperationSectionAttributes
                                                            {
                                                                type = osa.type,
                                                                diameter = unit.SetValDouble(osa.diameter),
                                                                width = unit.SetValDouble(osa.width),
                                                                height = unit.SetValDouble(osa.height),
                                                                thickness = unit.SetValDouble(osa.thickness),
                                                                edgesRadius = unit.SetValDouble(osa.edgesRadius)
                                                            },

                                                            filled = "NON",

                                                            positioning = new OperationPositioningAttributes
                                                            {
                                                                type = opa.type,
                                                                x = opa.x,
                                                                xzAngle = opa.xzAngle, 
                                                                yzAngle = opa.yzAngle,
                                                                depth = 0,
                                                                offset = opa.offset,
                                                                toolAxisRotation = opa.toolAxisRotation
                                                            },
                                                            alignment = "NORMAL"
                                                        }
                                                    };
                                                    // The operation is attached to this part's
                                                    // attributes, so it is serialized inside the part
                                                    // entry.
                                                    po.part.AddOperation(oo);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The part is added even when it has no operations, but only if nothing
                        // above threw.
                        poList.Add(po);

                    }
                }
            }
            catch
            {
                // Nothing
            }
        }

        /// <summary>
        /// Drops the first 4 and the last 3 characters, since Substring(4, Length − 7) ends 3
        /// characters before the end. It then prepends 28 spaces (7 × 4) and wraps the result in
        /// braces. For example, "abcdXYZefg" becomes "{", 28 spaces, "XYZ", "}". Input shorter than
        /// 7 characters makes Substring throw ArgumentOutOfRangeException.
        /// </summary>
        private string FixJSonFile(string json)
        {
            json = json.Substring(4, json.Length-7);

            for(int i= 0; i < 7; i++)
            {
                json = "    " + json;
            }
            json = "{" + json;
            json += "}";
            return json;
        }

        /// <summary>
        /// Generated when opening the options form
        /// </summary>
        /// <returns></returns>
        public DialogResult ShowDialogOptions()
        {
            // The form receives the live options object and the read-only flag; the method only
            // passes back the dialog result.
            DialogResult result = DialogResult.None;
            using (FormExportOptionsManager formManager = new FormExportOptionsManager(this.options, this.readOnly))
            {
                formManager.Load();
                result = formManager.ShowDialog();
            }
            return result;
        }

        public void SetOptions(LinkOptions options)
        {
            // A null argument is ignored and the current options stay in place.
            if (options != null)
            {
                ExportOptions o = options as ExportOptions;
                // An options object of another type is rejected and the current options are kept.
                if (o == null)
                    throw new ArgumentOutOfRangeException();

                this.options = o;
            }
        }

        public LinkOptions GetOptions()
        {
            // Returns the instance the export itself uses, so changes made through it reach later
            // runs.
            return this.options;
        }

        public string SerializeOptions()
        {
            // Counterpart of DeserializeOptions; both go through LinkDllLoader.
            return LinkDllLoader.Serialize(this.options);
        }

        public void DeserializeOptions(string xml)
        {
            // The as cast turns a result of any other type into null, and that case, like a null
            // result, falls back to default options.
            this.options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if (this.options == null)
                this.options = new ExportOptions();
        }

        public bool CheckLicense()
        {
            // Constant result, so the license check at the start of Run always passes.
            return true;
        }

        public void SetReadOnly(bool value)
        {
            // Only the options form reads this flag; Run ignores it.
            this.readOnly = value;
        }
    }
}
