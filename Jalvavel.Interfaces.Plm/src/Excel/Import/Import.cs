/*
 * Reads part rows from .xls, .xlsx or .csv workbooks on a background worker and writes one CCam
 * per accepted row into a single temporary import file. For each row, BgwImportDoWork first looks
 * for an existing part, by project and part name and then by PLM ID. It then fills the CCam header
 * through SetDataValue, which puts the part's database value in place of a non-empty cell when a
 * part was found. After the header it sets cuts, marks and macros (through SetMacroParams), and
 * for rows with no part it draws an outline from the profile table. Reference tables are loaded
 * once on first use and project rows are cached by id, so every row and file in a run shares them.
 * The license check and the options (set by SetOptions, DeserializeOptions or the dialog) must be
 * in place before the import runs.
 */
using Core = ValvoNia;
using NormeLin;
using VelviLor;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base;
using Jalvavel.Forms.Data.Link;
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using Jalvavel.Processes.Api.Link;
using NormeLin.Base.Customer;
using NormeLin.Base.Profile;
using NormeLin.Base.Material;
using NormeLin.Base.Treatment;
using NormeLin.Base.Painting;
using NormeLin.Plm.GrpFab;
using NormeLin.Base.Contract;
using NormeLin.Base.Project;
using NormeLin.Plm.Part;
using NormeLin.Plm.Assembly;
using ValvoNia.Cad.Cam;
using ValvoNia.Base.Profile;
using NormeLin.Plm.KeyAss;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam.Toolings;
using Jalvavel.Fnc;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Xls;
using NormeLin.Plm.KeyDwg;
using NormeLin.Plm.Drawing;

namespace Jalvavel.Interfaces.Plm.Excel.Import
{
    /// <summary>
    /// Registers the class under the Excel link object id so it can be found as a link import.
    /// </summary>
    [ValvoNia.Base.Attributes.LinkObjectInfo((int)Common.LinkObjectInfoId.Excel)]
    public class Import : BackgroundImport, IProjectImport, ILinkImport, ILinkDataImport, ILinkObject, SOLVEVANReadOnly
    {
        /// <summary>
        /// Passed to the options form in ShowDialogOptions. It only changes through SetReadOnly.
        /// </summary>
        private bool _ReadOnly = false;

        /// <summary>
        /// Holds the column indexes, start row, unit, CSV separator, format and backup folder read
        /// by BgwImportDoWork. The constructor creates defaults, and SetOptions or
        /// DeserializeOptions replace them.
        /// </summary>
        protected ImportOptions options;
        /// <summary>
        /// Set in the constructor only when Manager is initialized. CheckLicense treats a null
        /// value as an invalid license.
        /// </summary>
        private FeatureInfo fi;

        /// <summary>
        /// Each of these tables stays null until its property below first loads it with the
        /// factory's GetAll. After that the same table is reused for the rest of this instance's
        /// life.
        /// </summary>
        private Customer_Table _CustomerTable;
        private Profile_Table _ProfileTable;
        private Material_Table _MaterialTable;
        private Treatment_Table _TreatmentTable;
        private Painting_Table _PaintingTable;
        private GrpFab_Table _GrpFabTable;
        private Contract_Table _ContractTable;
        /// <summary>
        /// Project rows keyed by project id, filled by GetProjectById. It can hold null values for
        /// ids that had no row.
        /// </summary>
        private Dictionary<int, Project_Row> _DicProject;


        /// <summary>
        /// Tells the host that this import has an options dialog (ShowDialogOptions).
        /// </summary>
        public override bool HasOptions
        {
            get { return true; }
        }

        public override string Name
        {
            get { return "Import Excel"; }
        }

        /// <summary>
        /// False lets the host hand over several files, which BgwImportDoWork walks through one by
        /// one in filePath.
        /// </summary>
        public override bool SingleFile
        {
            get { return false; }
        }

        public override bool LookInSubFolders
        {
            get { return false; }
        }

        /// <summary>
        /// Creates the dictionary on first read, so GetProjectById never sees null. Setting it to
        /// null just makes the next read start an empty cache.
        /// </summary>
        private Dictionary<int, Project_Row> DicProject
        {
            get
            {
                if (_DicProject == null)
                    _DicProject = new Dictionary<int, Project_Row>();
                return _DicProject;
            }
            set
            {
                _DicProject = value;
            }
        }

        /// <summary>
        /// Loaded in full on the first client lookup in SetDataValue. Later lookups read this
        /// in-memory table instead of the database.
        /// </summary>
        private Customer_Table CustomerTable
        {
            get
            {
                if (_CustomerTable == null)
                {
                    _CustomerTable = Customer_Factory.GetAll();
                }
                return _CustomerTable;
            }
        }
        private GrpFab_Table GrpFabTable
        {
            get
            {
                if (_GrpFabTable == null)
                {
                    _GrpFabTable = GrpFab_Factory.GetAll();
                }
                return _GrpFabTable;
            }
        }
        private Painting_Table PaintingTable
        {
            get
            {
                if (_PaintingTable == null)
                {
                    _PaintingTable = Painting_Factory.GetAll();
                }
                return _PaintingTable;
            }
        }
        private Treatment_Table TreatmentTable
        {
            get
            {
                if (_TreatmentTable == null)
                {
                    _TreatmentTable = Treatment_Factory.GetAll();
                }
                return _TreatmentTable;
            }
        }
        private Material_Table MaterialTable
        {
            get
            {
                if (_MaterialTable == null)
                {
                    _MaterialTable = Material_Factory.GetAll();
                }
                return _MaterialTable;
            }
        }
        /// <summary>
        /// Shared by SetDataValue, for the name of the part's profile, and by the outline step in
        /// BgwImportDoWork, which filters rows by profile text.
        /// </summary>
        private Profile_Table ProfileTable
        {
            get
            {
                if (_ProfileTable == null)
                {
                    _ProfileTable = Profile_Factory.GetAll();
                }
                return _ProfileTable;
            }
        }
        /// <summary>
        /// Only reached through GetContractByCompeteProjectId, which is called only for the
        /// contract key.
        /// </summary>
        private Contract_Table ContractTable
        {
            get
            {
                if (_ContractTable == null)
                {
                    _ContractTable = Contract_Factory.GetAll();
                }
                return _ContractTable;
            }
        }

        /// <summary>
        /// If Manager is not initialized, fi stays null and every later CheckLicense call returns
        /// false. Both the import and the options dialog then throw ProtectException.
        /// </summary>
        public Import()
            : base()
        {
            if (Manager.Initialized)
                fi = Manager.CompleteFeatureInfoList[Core.Base.Features.EXCELImport];
            options = new ImportOptions();
        }

        /// <summary>
        /// Chooses the open-file filter from the configured format. CSV and xlsx get their own
        /// filters, and any other format, or missing options, falls back to the .xls filter.
        /// </summary>
        public override string GetFileFilter()
        {
            if (options != null)
            {
                switch (options.Format)
                {
                    case Core.Base.InterfaceFileFormat.CSV:
                        return "Fichiers csv (MS Excel)|*.csv";
                    case Core.Base.InterfaceFileFormat.Excel:
                        return "Fichiers xlsx (Excel)|*.xlsx";
                    default:
                        return "Fichiers Excel 97-2003 (*.xls)|*.xls";
                }
            }
            return "Fichiers Excel 97-2003 (*.xls)|*.xls";
        }

        /// <summary>
        /// Runs on the background worker. Files are processed in array order. Within each file,
        /// rows run from StartRowIndex to LastRow inclusive, each ending in a progress report and a
        /// cancellation check, and after each file comes the optional move to the backup folder.
        /// </summary>
        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            // Checked before anything is deleted or read, so an unlicensed run changes nothing on
            // disk.
            if (!CheckLicense())
                throw new ProtectException();

            // Every accepted row of every file in this run is written to this one temp path.
            // Deleting it first means the run does not start from a previous run's file.
            string fileCam = System.IO.Path.Combine(Core.Base.Variables.TempDirectory, Core.Base.Variables.TempImportCamFileName);
            File.Delete(fileCam);

            for (int k = 0; k < filePath.Length; k++)
            {
                string fileName = Path.GetFileName(filePath[k]);
                // Reports 0% with the file name so the host can show which file is starting.
                bgwImport.ReportProgress(0, fileName);

                SpWorkBook oWB = new SpWorkBook();
                try
                {
                    // The extension is upper-cased, so .Xlsx and .XLSX are both accepted. Any
                    // other extension throws with the localized message, and this stops the whole
                    // run, not just this file.
                    string ext = Path.GetExtension(filePath[k]).ToUpper();
                    if (ext == ".XLS")
                    {
                        oWB.read(filePath[k]);
                    }
                    else if (ext == ".CSV")
                    {
                        // char.Parse needs the separator option to be exactly one character. An
                        // empty or longer string throws a FormatException before the file is read.
                        oWB.CSVSeparator = char.Parse(options.CSVSeparator);
                        oWB.readCSV(filePath[k]);
                    }
                    else if (ext == ".XLSX")
                    {
                        oWB.readXLSX(filePath[k]);
                    }
                    else
                        throw new Exception(Cst.language.ExcelFileExtension);

                    // A workbook with no sheets is skipped without error, and the file is still
                    // moved to the backup folder afterwards.
                    if (oWB.NumSheets > 0)
                    {
                        // Counts rows handled in this file, whether or not they were written, and
                        // is used only for the progress percentage.
                        int nbLine = 0;

                        for (int i = options.StartRowIndex; i <= oWB.LastRow; i++)
                        {
                            Part_Row part = null;

                            string partName = oWB.readText(i, options.PartNameColumnIndex, "").Trim();
                            string project = oWB.readText(i, options.ProjectNameColumnIndex, "").Trim();
                            string affaire = oWB.readText(i, options.AffaireColumnIndex, "").Trim();

                            // Name lookup needs both the part name and the project name. Any
                            // exception from the factory is swallowed and leaves part null, so the
                            // ID lookup below gets its chance.
                            if (!String.IsNullOrEmpty(partName) && !String.IsNullOrEmpty(project))
                                try
                                {
                                    part = Part_Factory.GetByPceNamAndComNam(project, partName).GetFirst(); //par nom/affaire
                                }
                                catch
                                {
                                }

                            string partId = null;
                            // The PLM ID column is read only when the name lookup found nothing. A
                            // non-numeric ID makes ToInt32 or the factory throw, which is
                            // swallowed and leaves part null.
                            if (part == null)
                            {
                                partId = oWB.readText(i, options.PlmIdColumnIndex, "").Trim();
                                if (!String.IsNullOrEmpty(partId))
                                    try
                                    {
                                        part = Part_Factory.GetById(partId.ToInt32()).GetFirst(); //par ID
                                    }
                                    catch
                                    {
                                    }
                            }
                            else
                                partId = part.PCE_ID.ToString();


                            CCam cam = null;
                            // A known part's header is written on the part manager's existing
                            // CCam. An unknown row gets a fresh piece CCam named after the temp
                            // import file.
                            if (part != null)
                                cam = part.GetManager().Cam;
                            else
                                cam = new CCam() { nom = Core.Base.Variables.TempImportCamFileName, type = CamEntitee.Piece };

                            // The reference value decides whether the row is kept. SetDataValue
                            // writes it first, and rows whose stored reference is blank skip
                            // everything up to the progress report, so nothing is written for
                            // them.
                            SetDataValue(cam, Cst.Param.Cam_Part_Head_Reference, oWB.readText(i, options.SecondaryColumnIndex, "").Trim(), part);
                            if (cam.ReadHead(Cst.Param.Cam_Part_Head_Reference).Trim() != string.Empty)
                            {
                                cam.WriteHead(Cst.Param.Cam_Part_Head_Order_Name, affaire);

                                int assId = 0;
                                string ass = oWB.readText(i, options.AssemblyColumnIndex, "").Trim();
                                // When the assembly cell is empty and a part exists, the name
                                // comes from the part's first KeyAss row and its assembly. assId
                                // is filled only on this path, so a filled assembly cell leaves it
                                // at 0.
                                if (string.IsNullOrEmpty(ass))
                                {
                                    if (part != null)
                                    {
                                        // On regarde l'assemble mere grâce à la table des Key_ass.
                                        KeyAss_Row assBase = KeyAss_Factory.GetByPceId(partId.ToInt32()).GetFirst();
                                        if (assBase != null)
                                        {
                                            assId = assBase.ASS_ID.ToInt32();
                                            Assembly_Row fullAss = Assembly_Factory.GetById(assId).GetFirst();
                                            if (fullAss != null)
                                                ass = Convert.ToString(fullAss.ASS_NAM);
                                        }
                                    }
                                    if (string.IsNullOrEmpty(ass))
                                        ass = Cst.Param.NA;
                                }
                                cam.WriteHead(Cst.Param.Cam_Part_Head_Assembly, ass);

                                string dwg = oWB.readText(i, options.DrawingColumnIndex, "").Trim();
                                // The drawing fallback needs assId > 0, which only happens when
                                // the assembly was looked up above. With a filled assembly cell,
                                // an empty drawing cell goes straight to Cst.Param.NA.
                                if (string.IsNullOrEmpty(dwg))
                                {
                                    if (part != null && assId > 0)
                                    {
                                        KeyDwg_Row dwgBase = KeyDwg_Factory.GetByAssId(assId).GetFirst();
                                        if (dwgBase != null)
                                        {
                                            Drawing_Row fullDwg = Drawing_Factory.GetById(dwgBase.DWG_ID.ToInt32()).GetFirst();
                                            if (fullDwg != null)
                                                dwg = Convert.ToString(fullDwg.DWG_NAM);
                                        }
                                    }
                                    if (string.IsNullOrEmpty(dwg))
                                        dwg = Cst.Param.NA;
                                }
                                cam.WriteHead(Cst.Param.Cam_Part_Head_Drawing, dwg);

                                // The unit quantity defaults to "1" when empty. It is also used as
                                // the multiplier for the total quantity below.
                                string quantity = oWB.readText(i, options.QuantityColumnIndex, "").Trim();
                                if (string.IsNullOrEmpty(quantity))
                                    quantity = "1";
                                cam.WriteHead(Cst.Param.Cam_Part_Inter_Unity, quantity);
                                cam.WriteHead(Cst.Param.Cam_Part_Head_Description1, oWB.readText(i, options.DescriptionPrincipalColumnIndex, "").Trim());
                                string strProfile = oWB.readText(i, options.ProfileColumnIndex, "").Trim();
                                SetDataValue(cam, Cst.Param.Cam_Part_Head_Profile, strProfile, part);
                                string secondaryQuantity = oWB.readText(i, options.SecondaryQuantityColumnIndex, "").Trim();
                                // The total quantity comes from the first source that has a value:
                                // the total column, then secondary times unit quantity, then the
                                // part's summed KeyAss quantity. If none applies it is
                                // Cst.Param.NA.
                                string qte = oWB.readText(i, options.TotalQuantityColumnIndex, "").Trim();
                                if (qte != string.Empty)
                                    cam.WriteHead(Cst.Param.Cam_Part_Head_Quantity, qte);
                                else
                                {
                                    if (secondaryQuantity != string.Empty)
                                    {
                                        // For example, a secondary quantity of "2.5" and a
                                        // quantity of "4" give "10". If either fails double.Parse
                                        // under the current culture, the exception is swallowed
                                        // and "0" is written.
                                        double v_total = 0;
                                        try
                                        {
                                            v_total = double.Parse(secondaryQuantity) * double.Parse(quantity);
                                        }
                                        catch { }
                                        cam.WriteHead(Cst.Param.Cam_Part_Head_Quantity, v_total.ToString());
                                    }
                                    else
                                    {
                                        string v_quantity = Cst.Param.NA;
                                        if (part != null)
                                        {
                                            // The -1 arguments are passed as they stand, with only
                                            // the part id set. The first row's KEYR_QTY is written
                                            // as an integer string.
                                            KeyAss_Row asskey = KeyAss_Factory.GetByAssIdWithSumQty(-1, -1, -1, partId.ToInt32()).GetFirst();
                                            if (asskey != null)
                                                v_quantity = Convert.ToString(asskey.KEYR_QTY.ToInt32());
                                        }
                                        cam.WriteHead(Cst.Param.Cam_Part_Head_Quantity, v_quantity);
                                    }
                                }

                                // The raw cell is not trimmed here. A whitespace-only cell goes to
                                // SetDataValue, which trims it to empty, and flength stays 0 for
                                // the outline step.
                                string length = oWB.readText(i, options.LengthColumnIndex, "");
                                double flength = 0;
                                if (!String.IsNullOrWhiteSpace(length))
                                {
                                    // With imperial units, a feet-and-inches text is tried first.
                                    // Any result that is not positive, including when that parse
                                    // is skipped, falls back to StringToDouble on the same text.
                                    if (options.Unit == Unite.Imperial)
                                    {
                                        if (ConversionFunctions.CanBePiedPouce(length))
                                            flength = ConversionFunctions.GetPiedPouce(length);
                                    }
                                    if (flength <= 0)
                                        flength = ConversionFunctions.StringToDouble(length);
                                    // The parsed number, not the cell text, is stored.
                                    // SetDataValue still writes part.PCE_LEN in its place when a
                                    // part was found.
                                    SetDataValue(cam, Cst.Param.Cam_Part_Head_Length, flength.ToString(), part);
                                }
                                else
                                    SetDataValue(cam, Cst.Param.Cam_Part_Head_Length, length, part);

                                // Width is handled the same way as length, and fwidth later
                                // decides between the flat and bar fallback shapes.
                                string width = oWB.readText(i, options.WidthColumnIndex, "");
                                double fwidth = 0;
                                if (!String.IsNullOrWhiteSpace(width))
                                {
                                    if (options.Unit == Unite.Imperial)
                                    {
                                        if (ConversionFunctions.CanBePiedPouce(width))
                                            fwidth = ConversionFunctions.GetPiedPouce(width);
                                    }
                                    if (fwidth <= 0)
                                        fwidth = ConversionFunctions.StringToDouble(width);
                                    SetDataValue(cam, Cst.Param.Cam_Part_Head_Width, fwidth.ToString(), part);
                                }
                                else
                                    SetDataValue(cam, Cst.Param.Cam_Part_Head_Width, width, part);


                                // These fields go through SetDataValue, so for a found part a
                                // non-empty cell is replaced by the database value, and an empty
                                // cell stays empty.
                                SetDataValue(cam, Cst.Param.Cam_Part_Head_Material, oWB.readText(i, options.MaterialColumnIndex, ""), part);
                                SetDataValue(cam, Cst.Param.Cam_Part_Head_Treatment, oWB.readText(i, options.TreatmentColumnIndex, ""), part);
                                SetDataValue(cam, Cst.Param.Cam_Part_Head_Finition, oWB.readText(i, options.FinitionColumnIndex, ""), part);
                                SetDataValue(cam, Cst.Param.Cam_Part_Head_Group, oWB.readText(i, options.GroupeColumnIndex, ""), part);
                                SetDataValue(cam, Cst.Param.Cam_Part_Head_Surface, oWB.readText(i, options.SurfaceColumnIndex, ""), part);
                                SetDataValue(cam, Cst.Param.Cam_Part_Head_Description2, oWB.readText(i, options.DescriptionSecondaireColumnIndex, ""), part);
                                SetDataValue(cam, Cst.Param.Cam_Part_Head_Comment1, oWB.readText(i, options.Comment1Index, ""), part);
                                SetDataValue(cam, Cst.Param.Cam_Part_Head_Comment2, oWB.readText(i, options.Comment2Index, ""), part);
                                SetDataValue(cam, Cst.Param.Cam_Part_Head_Comment3, oWB.readText(i, options.Comment3Index, ""), part);
                                SetDataValue(cam, Cst.Param.Cam_Part_Head_Client, oWB.readText(i, options.ClientColumnIndex, ""), part);
                                SetDataValue(cam, Cst.Param.Cam_Part_Head_Project_Client, oWB.readText(i, options.ProjectCustomerColumnIndex, ""), part);
                                SetDataValue(cam, Cst.Param.Cam_Part_Head_Client_Object, oWB.readText(i, options.ComObjColumnIndex, ""), part);

                                // The contract column is used only when the global contract
                                // parameter is on. Otherwise the contract header is not written
                                // for this row.
                                if (Core.Base.Param.Contract)
                                    SetDataValue(cam, Cst.Param.Cam_Part_Head_Contract, oWB.readText(i, options.ContractNameColumnIndex, ""), part);

                                cam.WriteHead(Cst.Param.Cam_Part_Head_Weight, oWB.readText(i, options.WeightColumnIndex, "").Trim());
                                cam.WriteHead(Cst.Param.Cam_Part_Head_Web, oWB.readText(i, options.ApproColumnIndex, "").Trim());
                                // The unit is written as the integer value of the Unite enum.
                                cam.WriteHead(Cst.Param.Cam_Part_Head_Unite, ((int)options.Unit).ToString());
                                // Marks the piece as a profile when the group header just written
                                // is non-blank.
                                cam.WriteHead(Cst.Param.Cam_Part_Piece_Outline_IsProfile, (cam.ReadHead(Cst.Param.Cam_Part_Head_Group).Trim() != string.Empty) ? Cst.Param.X : Cst.Param.NA);

                                // A filled cell is reduced to X or NA by comparing its upper-cased
                                // text with Cst.Param.YES. An empty cell takes the part's
                                // PCE_DORREVIK as an integer string, or NA when there is no part.
                                string stockable = oWB.readText(i, options.StockItemColumnIndex, "");
                                if (!string.IsNullOrEmpty(stockable))
                                {
                                    stockable = stockable.ToUpper() == Cst.Param.YES ? Cst.Param.X : Cst.Param.NA;
                                }
                                else
                                {
                                    if (part != null)
                                        stockable = Convert.ToString(part.PCE_DORREVIK.ToInt32());
                                    else
                                        stockable = Cst.Param.NA;
                                }
                                cam.WriteHead(Cst.Param.Cam_Part_Head_Stockable, stockable);

                                string coping = oWB.readText(i, options.CopingYNColumnIndex, "");
                                // Only macros already on the cam at this point are marked as
                                // coping. That means those of a found part, since the spreadsheet
                                // macros are added further down.
                                if (!String.IsNullOrWhiteSpace(coping))
                                {
                                    if (coping.Trim().ToUpper() == Cst.Param.Y)
                                    {
                                        foreach (CamMacro camMacro in cam.Macro)
                                            camMacro.status = MacroStatus.Coping;
                                    }
                                }

                                // Each of the four cut values falls back to the found part's cam
                                // when its cell is empty. Without a part it stays empty, and the
                                // parse below then fails.
                                string coupeAmeAV = oWB.readText(i, options.CoupeAmeAVColumnIndex, "").Trim();
                                if (string.IsNullOrEmpty(coupeAmeAV))
                                {
                                    if (part != null)
                                        coupeAmeAV = Convert.ToString(part.GetManager().Cam.Break.cut[0, (int)Side.Front]);
                                }
                                string coupeAmeAR = oWB.readText(i, options.CoupeAmeARColumnIndex, "").Trim();
                                if (string.IsNullOrEmpty(coupeAmeAR))
                                {
                                    if (part != null)
                                        coupeAmeAR = Convert.ToString(part.GetManager().Cam.Break.cut[0, (int)Side.Back]);
                                }
                                string coupeAileAV = oWB.readText(i, options.CoupeAileAVColumnIndex, "").Trim();
                                if (string.IsNullOrEmpty(coupeAileAV))
                                {
                                    if (part != null)
                                        coupeAileAV = Convert.ToString(part.GetManager().Cam.Break.cut[(int)CutLevel.Flange, (int)Side.Front]);
                                }
                                string coupeAileAR = oWB.readText(i, options.CoupeAileARColumnIndex, "").Trim();
                                if (string.IsNullOrEmpty(coupeAileAR))
                                {
                                    if (part != null)
                                        coupeAileAR = Convert.ToString(part.GetManager().Cam.Break.cut[(int)CutLevel.Flange, (int)Side.Back]);
                                }
                                // Each cut is parsed on its own under the current culture. A
                                // failed parse is swallowed and leaves that cut's existing value,
                                // so one bad cell does not block the other three.
                                try { cam.Break.cut[(int)CutLevel.Web, (int)Side.Front] = double.Parse(coupeAmeAV); }
                                catch { }
                                try { cam.Break.cut[(int)CutLevel.Web, (int)Side.Back] = double.Parse(coupeAmeAR); }
                                catch { }
                                try { cam.Break.cut[(int)CutLevel.Flange, (int)Side.Front] = double.Parse(coupeAileAV); }
                                catch { }
                                try { cam.Break.cut[(int)CutLevel.Flange, (int)Side.Back] = double.Parse(coupeAileAR); }
                                catch { }

                                // HardStamp + Ligne TILT
                                string marHard = oWB.readText(i, options.HardStampOFFColumnIndex, "");
                                // A mark is added only when the hard-stamp column index is above 0
                                // and its cell is empty. An index of 0 turns this step off
                                // altogether.
                                if (
                                    options.HardStampOFFColumnIndex > 0
                                    && (
                                    marHard == null
                                    || marHard.Trim() == string.Empty)
                                    )
                                {
                                    string ligneMark = oWB.readText(i, options.ScribingColumnIndex, "").Trim();
                                    // The scribing text defaults to the reference header, which is
                                    // known to be non-blank here because of the gate above.
                                    if (string.IsNullOrEmpty(ligneMark))
                                        ligneMark = cam.ReadHead(Cst.Param.Cam_Part_Head_Reference);
                                    if (!string.IsNullOrEmpty(ligneMark))
                                        cam.Mark.Add(new CamMark()
                                        {
                                            Text = ligneMark,
                                            Status = MarkStatus.NonModifier,
                                            Process = MarkProcess.Scribing
                                        });
                                    else
                                        cam.Mark.Add(new CamMark()
                                        {
                                            Text = ligneMark,
                                            Status = MarkStatus.NonModifier,
                                            Process = MarkProcess.None
                                        });
                                }

                                // Les macros
                                if (options.FirstMacroColumnIndex >= 0)
                                {
                                    // The macro cell is split on ';' and each entry is trimmed.
                                    // For example "A x1 y2;B" adds macro A with parameters "x1
                                    // y2", and B is skipped because it has no space and so no
                                    // parameters.
                                    string macros = oWB.readText(i, options.FirstMacroColumnIndex, "");
                                    if (!String.IsNullOrWhiteSpace(macros))
                                    {
                                        String[] macroCam = macros.Split(new char[] { ';' });
                                        if (macroCam != null && macroCam.Length > 0)
                                        {
                                            // The list is created on demand so the first macro can
                                            // be added to a cam that had none.
                                            if (cam.Macro == null)
                                                cam.Macro = new List<CamMacro>();
                                            foreach (string macroEtParam in macroCam.Select(mi => mi.Trim()))
                                            {
                                                int indexSpace = macroEtParam.IndexOf(' ');
                                                if (indexSpace > 0)
                                                {
                                                    string nomMacro = macroEtParam.Substring(0, indexSpace).Trim();
                                                    CamMacro macro = new CamMacro();
                                                    macro.nom = nomMacro;
                                                    cam.Macro.Add(macro);
                                                    // The macro is added before its parameters are
                                                    // parsed. If SetMacroParams logs errors or fails,
                                                    // the macro stays in the list with whatever values
                                                    // it already had.
                                                    SetMacroParams(cam.Macro[cam.Macro.Count - 1], macroEtParam.Substring(indexSpace).Trim());
                                                }
                                            }
                                        }
                                    }
                                }

                                // Si pas de part --> dessin de contour des profiles
                                if (part == null)
                                {
                                    // Rows with no part get a shape and outline built from the
                                    // profile text. Without profile text the cam keeps no shape
                                    // from this step.
                                    if (!string.IsNullOrEmpty(strProfile))
                                    {
                                        Profile_Row profile = null;
                                        // An exact single match is used as it is. No match tries
                                        // an automatic profile built from the text. Two or more
                                        // matches leave profile null, so the generic shape below
                                        // is used.
                                        DataRow[] rows = ProfileTable.SelectDataRows(string.Format(" and {0}",
                                            StringFunctions.StringToRowFilter(strProfile)));
                                        if (rows.Length == 1)
                                            profile = rows[0].ToSpRow<Profile_Row>();
                                        else if (rows.Length == 0)
                                        {
                                            if (ProfileTable.TryFindProfileAuto(strProfile))
                                                profile = Profile_Factory.CreateProfileAutoRow(ProfileTable, strProfile);
                                        }
                                        if (profile != null)
                                        {
                                            // A shape unit left at None is filled from the import
                                            // options before being passed to Affecte.
                                            if (cam.Shape.Unit == Unite.None)
                                                cam.Shape.Unit = options.Unit;

                                            cam.Shape.Affecte(cam.Shape.Reference,
                                                profile.GetCategory(),
                                               profile.PRF_H.ToDouble(0), profile.PRF_B.ToDouble(0), profile.PRF_C.ToDouble(0), profile.PRF_A.ToDouble(0), profile.PRF_E.ToDouble(0), profile.PRF_R.ToDouble(0),
                                               profile.PRF_H1.ToDouble(0), profile.PRF_B1.ToDouble(0), profile.PRF_C1.ToDouble(0), profile.PRF_A1.ToDouble(0), profile.PRF_E1.ToDouble(0), profile.PRF_R1.ToDouble(0), profile.PRF_R2.ToDouble(0), profile.PRF_EX.ToDouble(0), profile.PRF_EY.ToDouble(0), profile.PRF_TR.ToDouble(0), profile.PRF_TR1.ToDouble(0), profile.PRF_PRC.ToDouble(0), profile.PRF_PRC1.ToDouble(0),
                                               flength, fwidth, cam.Shape.Thickness, 0, cam.Shape.Unit,
                                                (profile.PRF_GEO.IsNullOrDbNull()) ? null : profile.PRF_GEO as byte[],
                                                  (profile.PRF_IMG.IsNullOrDbNull()) ? null : profile.PRF_IMG as byte[]
                                                );
                                            // The reference orientation is set again from the
                                            // category Affecte just stored, so it matches the
                                            // shape.
                                            cam.Shape.Reference = CCam.GetOriForProfileCat(cam.Shape.Category);
                                            // For these three categories the outline is a
                                            // rectangle on the web level. For example, length 6000
                                            // and width 200 give the corners (0,0), (6000,0),
                                            // (6000,200) and (0,200). Every other category is
                                            // generated by GenereContour.
                                            if (cam.Shape.Category == Profile_Category.Plat ||
                                                cam.Shape.Category == Profile_Category.rectangle ||
                                                cam.Shape.Category == Profile_Category.square)
                                            {
                                                cam.Outline.Add(new CamContour(Core.Cad.Cam.Niveau.AME, 0, 0, 0));
                                                cam.Outline.Add(new CamContour(Core.Cad.Cam.Niveau.AME, cam.Shape.Length, 0, 0));
                                                cam.Outline.Add(new CamContour(Core.Cad.Cam.Niveau.AME, cam.Shape.Length, cam.Shape.Width, 0));
                                                cam.Outline.Add(new CamContour(Core.Cad.Cam.Niveau.AME, 0, cam.Shape.Width, 0));
                                            }
                                            else
                                                cam.GenereContour(false);
                                        }
                                        else
                                        {
                                            // With no usable profile row, a positive width makes a
                                            // flat shape and any other width makes a bar. In both
                                            // cases the shape is built from the parsed length and
                                            // width.
                                            ProfileCam profileCam = new ProfileCam();
                                            if (fwidth > 0)
                                            {
                                                profileCam.Category = Profile_Category.Plat;
                                                //Pour avoir du contour
                                                profileCam.E = 1;
                                                profileCam.A = 1;
                                            }
                                            else
                                                profileCam.Category = Profile_Category.Barre;
                                            cam.InitCam(profileCam, flength, fwidth, options.Unit);
                                        }
                                    }
                                }

                                // Only rows that passed the reference gate reach this write, and
                                // all of them go to the same temp file.
                                cam.Ecrire_Entite_In_File(fileCam, true);
                            }

                            // For example, with StartRowIndex 1 and LastRow 10 the divisor is 10,
                            // and reports go from 0% for the first row to 90% for the last. The
                            // final 100 is sent after all files are done.
                            bgwImport.ReportProgress(nbLine++ * 100 / (oWB.LastRow + 1 - options.StartRowIndex),
                                fileName);

                            // Cancellation is checked only between rows. The thrown exception
                            // passes through the finally block, which releases the workbook, and
                            // the current file is not moved to the backup folder.
                            if (bgwImport.CancellationPending)
                                throw new UserCanceledOperationException();
                        }
                    }
                    oWB.Dispose();
                }
                finally
                {
                    // Runs on both normal and failing paths, so the workbook is released even when
                    // reading or a row throws.
                    if (oWB != null)
                        ((IDisposable)oWB).Dispose();
                }

                // The file is moved only when a backup folder is set and already exists. Otherwise
                // it stays where it is, with no message.
                if (!string.IsNullOrWhiteSpace(options.BackupFolderPath))
                {
                    if (System.IO.Directory.Exists(options.BackupFolderPath))
                    {
                        try
                        {
                            string strfileName = Path.GetFileName(filePath[k]);
                            // File.Move throws when a file with the same name already exists in
                            // the backup folder. The exception is logged and the import goes on
                            // with the next file.
                            File.Move(filePath[k], System.IO.Path.Combine(options.BackupFolderPath, strfileName));
                        }
                        catch (Exception ex)
                        {
                            Core.Base.Log.WriteLog(ex, "", Name, false);
                        }
                    }
                }
            }
            // Sent once, after the last file, and not after each file.
            bgwImport.ReportProgress(100);
        }

        /// <summary>
        /// Analyse le paramètre d une macro et les insert dans CamMacro
        /// </summary>
        /// <param name="macro"></param>
        /// <param name="parameters"></param>
        private bool SetMacroParams(CamMacro macro, string parameters)
        {
            // Returns true when the parameter text was not blank and was processed without an
            // exception. Blank text or an exception returns false, and invalid single parameters
            // only log warnings without changing the result.
            try
            {
                if (!string.IsNullOrWhiteSpace(parameters))
                {
                    // Parameters are split on single spaces, so two spaces in a row produce an
                    // empty token, which is logged as a warning below.
                    String[] allSplitParams = parameters.Split(new char[] { ' ' });
                    if (allSplitParams != null && allSplitParams.Length > 0)
                    {
                        for (int i = 0; i < allSplitParams.Length; i++)
                        {
                            string p = allSplitParams[i];
                            int startValueIn_string = 1;
                            // A token must start with a letter. The key is its leading run of
                            // letters and the value is the rest. For example "dx25.5" gives the
                            // key "dx" and the value "25.5".
                            if (p.Length > 0 && char.IsLetter(p[0]))
                            {
                                while (startValueIn_string < p.Length && char.IsLetter(p[startValueIn_string]))
                                {
                                    startValueIn_string++;
                                }
                                string strKeyParam = p.Substring(0, startValueIn_string);
                                string strValueParam = p.Substring(startValueIn_string);

                                if (Enum.IsDefined(typeof(MacroParamName), strKeyParam.ToUpper()))
                                {
                                    var prop = macro.GetType().GetProperty(strKeyParam.ToLower());
                                    if (prop != null)
                                    {
                                        prop.SetValue(macro, strValueParam.ToDouble(0), null);
                                    }
                                    else
                                        Core.Base.Log.WriteLog(LogEventType.Warning, "Open_Cam ::: erreur sur l'attribut : " + strKeyParam);
                                }
                                else
                                    Core.Base.Log.WriteLog(LogEventType.Warning, "Open_Cam ::: l'attribut n'existe pas : " + strKeyParam);
                            }
                            else
                                Core.Base.Log.WriteLog(LogEventType.Warning, "Open_Cam ::: Erreur sur le paramétre d'entré dupliqué a la macro : " + p);
                        }
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                Core.Base.Log.WriteLog(ex);
            }
            return false;
        }

        /// <summary>
        /// Writes one header value on the cam. The trimmed cell text is used unless the cell is
        /// non-empty, a part was found and the key is one of those handled below, in which case the
        /// part's database value replaces it. A null or blank value is always written as empty.
        /// </summary>
        private void SetDataValue(CCam cam, string key, string value, Part_Row part)
        {
            Project_Row project = null;
            string res = string.Empty;
            if (value != null)
                res = value.Trim();
            if (!string.IsNullOrEmpty(res))
            {
                if (part != null)
                {
                    if (key != null)
                    {
                        // Key length and one character at a fixed position pick the branch before
                        // the full string comparison. A key that fits no branch keeps the trimmed
                        // cell text.
                        switch (key.Length)
                        {
                            case 7:
                                char n_Key = key[4];
                                switch (n_Key)
                                {
                                    case 'N':
                                        if (key == Cst.Param.Cam_Part_Head_NomPiece)
                                            res = Convert.ToString(part.PCE_NAM);
                                        else if (key == Cst.Param.Cam_Part_Head_Contract)
                                        {
                                            // The contract comes from the part's project (COM_ID)
                                            // through the cached project lookup. With no project
                                            // or no contract, the cell text stays.
                                            Contract_Row linkedContract = GetContractByCompeteProjectId(part.COM_ID.ToInt32());
                                            if (linkedContract != null)
                                                res = Convert.ToString(linkedContract.CNT_NAM);
                                        }
                                        break;
                                    case 'P':
                                        if (key == Cst.Param.Cam_Part_Head_Profile)
                                        {
                                            // Lookups through foreign keys run only when the
                                            // part's key is not null or DBNull. Otherwise the cell
                                            // text is kept instead of a database value.
                                            if (!part.PRF_ID.IsNullOrDbNull())
                                                res = Convert.ToString(ProfileTable.FindPrimaryKey(part.PRF_ID).PRF_NAM);
                                        }
                                        else if (key == Cst.Param.Cam_Part_Head_Finition)
                                        {
                                            if (!part.PNT_ID.IsNullOrDbNull())
                                                res = Convert.ToString(PaintingTable.FindPrimaryKey(part.PNT_ID).PNT_NOM);
                                        }
                                        break;
                                    case 'M':
                                        if (key == Cst.Param.Cam_Part_Head_Material)
                                        {
                                            if (!part.MAT_ID.IsNullOrDbNull())
                                                res = Convert.ToString(MaterialTable.FindPrimaryKey(part.MAT_ID).MAT_NAM);
                                        }
                                        break;
                                    case 'L':
                                        if (key == Cst.Param.Cam_Part_Head_Length)
                                            res = Convert.ToString(part.PCE_LEN);
                                        break;
                                    case 'W':
                                        if (key == Cst.Param.Cam_Part_Head_Width)
                                            res = Convert.ToString(part.PCE_WDT);
                                        break;
                                    case 'T':
                                        if (key == Cst.Param.Cam_Part_Head_Treatment)
                                        {
                                            if (!part.TRT_ID.IsNullOrDbNull())
                                                res = Convert.ToString(TreatmentTable.FindPrimaryKey(part.TRT_ID).TRT_NOM);
                                        }
                                        break;
                                    case 'G':
                                        if (key == Cst.Param.Cam_Part_Head_Group)
                                        {
                                            if (!part.GRP_ID.IsNullOrDbNull())
                                                res = Convert.ToString(GrpFabTable.FindPrimaryKey(part.GRP_ID).GRP_NAM);
                                        }
                                        break;
                                    case 'S':
                                        if (key == Cst.Param.Cam_Part_Head_Surface)
                                            res = Convert.ToString(part.PCE_SUR);
                                        else if (key == Cst.Param.Cam_Part_Head_Project_Client)
                                        {
                                            // The client project name, client and client object
                                            // keys all go through GetProjectById. Several keys on
                                            // one row, or many rows of the same project, cost one
                                            // database read.
                                            project = GetProjectById(part.COM_ID.ToInt32());
                                            if (project != null)
                                                res = Convert.ToString(project.COM_NAM);
                                        }
                                        break;
                                    case 'D':
                                        if (key == Cst.Param.Cam_Part_Head_Description1)
                                            res = Convert.ToString(part.PCE_DES);
                                        break;
                                    case 'C':
                                        if (key == Cst.Param.Cam_Part_Head_Client)
                                        {
                                            project = GetProjectById(part.COM_ID.ToInt32());
                                            if (project != null && !project.CLI_ID.IsNullOrDbNull())
                                                res = Convert.ToString(CustomerTable.FindPrimaryKey(project.CLI_ID).CLI_NAM);
                                        }
                                        break;
                                    case 'O':
                                        if (key == Cst.Param.Cam_Part_Head_Client_Object)
                                        {
                                            project = GetProjectById(part.COM_ID.ToInt32());
                                            if (project != null)
                                                res = Convert.ToString(project.COM_OBJ);
                                        }
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            case 8:
                                n_Key = key[7];
                                switch (n_Key)
                                {
                                    case '1':
                                        if (key == Cst.Param.Cam_Part_Head_Comment1)
                                            res = Convert.ToString(part.PCE_CMT1);
                                        break;
                                    case '2':
                                        if (key == Cst.Param.Cam_Part_Head_Comment2)
                                            res = Convert.ToString(part.PCE_CMT2);
                                        break;
                                    case '3':
                                        if (key == Cst.Param.Cam_Part_Head_Comment3)
                                            res = Convert.ToString(part.PCE_CMT3);
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            default:
                                break;


                        }
                    }
                }
            }
            // Runs on every path, so the header is always written, if only with an empty string,
            // and an earlier value for this key is overwritten.
            cam.WriteHead(key, res.Trim());
        }

        /// <summary>
        /// A miss reads the project from the factory and caches the result, including null when no
        /// row exists. A repeat id, even one with no row, never goes to the database again.
        /// </summary>
        private Project_Row GetProjectById(int id)
        {
            Project_Row projectRow = null;
            if (DicProject.ContainsKey(id))
                projectRow = DicProject[id];
            else
            {
                projectRow = Project_Factory.GetById(id).GetFirst();
                DicProject.Add(id, projectRow);
            }

            return projectRow;
        }

        /// <summary>
        /// Finds the project through the cache, then looks up its CNT_ID in the contract table.
        /// Returns null when the project is missing.
        /// </summary>
        private Contract_Row GetContractByCompeteProjectId(int id)
        {
            Contract_Row contractRow = null;
            Project_Row concurentProjectRow = GetProjectById(id);
            if (concurentProjectRow != null)
                contractRow = ContractTable.FindPrimaryKey(concurentProjectRow.CNT_ID.ToInt32());

            return contractRow;
        }

        public void SetReadOnly(bool value) { this._ReadOnly = value; }
        /// <summary>
        /// Refuses to open without a valid license. The form gets the current options object and
        /// the read-only flag, and it is disposed even if Load or ShowDialog throws.
        /// </summary>
        public override DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
                throw new ProtectException();

            DialogResult res = DialogResult.None;
            FormImportOptionsManager frm = new FormImportOptionsManager(options, _ReadOnly);
            try
            {
                frm.Load();
                res = frm.ShowDialog();
            }
            finally
            {
                if (frm != null)
                    ((IDisposable)frm).Dispose();
            }
            return res;
        }

        /// <summary>
        /// A null argument is ignored and the current options stay. An options object of any other
        /// type throws ArgumentOutOfRangeException. When the default-unit parameter is on, it
        /// replaces the unit in the stored options.
        /// </summary>
        public override void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                ImportOptions iOptions = options as ImportOptions;
                if (iOptions == null)
                    throw new ArgumentOutOfRangeException();
                this.options = iOptions;
                if (Core.Base.Param.UniteDefaut)
                    this.options.Unit = Core.Base.Param.Unite;
            }
        }

        public override LinkOptions GetOptions()
        {
            return this.options;
        }

        public override string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        /// <summary>
        /// XML that does not deserialize to ImportOptions falls back to fresh defaults instead of
        /// leaving options null. The default unit override is then applied, as in SetOptions.
        /// </summary>
        public override void DeserializeOptions(string xml)
        {
            options = LinkDllLoader.Deserialize(xml, typeof(ImportOptions)) as ImportOptions;
            if (options == null)
                options = new ImportOptions();
            if (Core.Base.Param.UniteDefaut)
                this.options.Unit = Core.Base.Param.Unite;
        }

        /// <summary>
        /// Valid only when fi was set in the constructor and reports itself valid. Both
        /// BgwImportDoWork and ShowDialogOptions throw ProtectException otherwise.
        /// </summary>
        public override bool CheckLicense()
        {
            return (fi != null && fi.IsValid);
        }

        #region ILinkImport Members

        /// <summary>
        /// This import always reports false here and gives no result object from GetResult. Its
        /// output is the temp CCam file written during the run.
        /// </summary>
        public bool Restitution
        {
            get { return false; }
        }

        public ILinkImportResult GetResult()
        {
            return null;
        }
        #endregion

    }

}
