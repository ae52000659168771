/*
 * Reads each part entity from the CAM file given by CamBuilder.GetCamPath and turns it into a
 * PartExportInfo holding header texts, break cuts, merged hole counts, scribe data, coping lengths
 * per macro group, perimeters and a macro summary. After the CAM file is closed, each part is
 * matched against the selection's part table and written as one row into a workbook chosen by its
 * COM_NAM value. Each new workbook first gets the header lines from Exp2Header. Each workbook is
 * then saved to the export folder as xlsx or csv, as options.Format says, and disposed. Run and
 * ShowDialogOptions both throw ProtectException unless CheckLicense passes, so options should be
 * set through SetOptions, DeserializeOptions or the dialog before Run.
 */
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Xls;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin;
using NormeLin.Base.Tooling;
using NormeLin.Plm.CamBuild;
using NormeLin.Plm.Select_Part;
using Jalvavel.Fnc;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using SmartXLS;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.Seldelio.Exp2.Excel
{
    [LinkObjectInfo(1)]
    public class Export : IProjectExportInterface
    {
        #region Private Members

        /// <summary>
        /// Filled by the constructor only when Manager.Initialized is true; while it stays null,
        /// CheckLicense returns false.
        /// </summary>
        private FeatureInfo softProtect = null;
        /// <summary>
        /// Set on each Run; inside Run the parameter of the same name shadows this field, so the
        /// output paths come from the parameter.
        /// </summary>
        private string exportFolderPath;
        /// <summary>
        /// Passed to the options form by ShowDialogOptions; changed only through SetReadOnly.
        /// </summary>
        private Boolean readOnly = false;
        /// <summary>
        /// Never null: the constructor creates defaults, SetOptions assigns only a matched
        /// ExportOptions, and DeserializeOptions falls back to new defaults.
        /// </summary>
        private ExportOptions options = null;
        private static Tooling_Table toolingTable;
        /// <summary>
        /// Static and lazy: the first access loads the table for CurrentCompany.ID, and every
        /// instance reuses it afterwards, even if the current company changes later.
        /// </summary>
        internal static Tooling_Table ToolingTable
        {
            get
            {
                if (toolingTable == null)
                {
                    toolingTable = Tooling_Factory.GetToolingForCompany(CurrentCompany.ID);
                }
                return toolingTable;
            }
        }

        /// <summary>
        /// The three prefix lists are tried in order G1, G2, G3 in CalcCopedLengths, so a macro
        /// joins at most one group. The test uses the raw macro name, so it is case-sensitive and
        /// leading spaces prevent a match.
        /// </summary>
        private readonly List<string> prefixMacroG1 = new List<string>() { "VPZ1", "BT_", "BTI", "BTE", "BTN", "BTU", "BTM" };
        private readonly List<string> prefixMacroG2 = new List<string>() { "VBBV", "V21_", "V22_", "V23C", "V23M", "V23Y", "V24_" };
        private readonly List<string> prefixMacroG3 = new List<string>() { "V11_", "V12_" };

        /// <summary>
        /// Its Code is turned into a PartCopingType by GetVMacroQuantity to pick the coping kind
        /// passed to ComputeCopingData.
        /// </summary>
        private readonly SousUsinage sousUsimacro = new SousUsinage(2, "Macro", 131075);

        #endregion Private Members

        #region Ctor - Destructor

        /// <summary>
        /// The feature lookup depends on the manager being initialized; without it the instance can
        /// still hold options but cannot pass the license check.
        /// </summary>
        public Export()
        {
            if (Manager.Initialized)
            {
                softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
            }
            options = new ExportOptions();
        }

        #endregion Ctor - Destructor

        #region Private Methods

        /// <summary>
        /// Maps the sign of a break cut value to its type label: positive gives "TA", negative
        /// gives "TB", and zero gives an empty string. The magnitude goes in a separate column. For
        /// example, -12.5 yields "TB" here and a measure built from 12.5 beside it.
        /// </summary>
        private string GetCutType(double value)
        {
            var cutTypeName = string.Empty;
            if (value > 0)
            {
                cutTypeName = "TA";
            }
            else if (value < 0)
            {
                cutTypeName = "TB";
            }
            return cutTypeName;
        }

        /// <summary>
        /// Sums TOG_WIDTH plus TOG_GRUGEAGE over the rows for the given tool whose USI_ID maps to 3
        /// through iIdUsiAvecCorrespondance. The output starts at 0, so no matching row gives 0.
        /// For example, two such rows with width 3 and grugeage 1 give 8.
        /// </summary>
        private void GetPartToolGrugeageInfos(SP_DataTable partToolCompenInfos, int toolId, out double ajustedGrugeage)
        {
            DataRow[] circleToolCompenation = null;
            var cutterCount = 0;
            ajustedGrugeage = 0;

            DataRow partToolCompenInfo = null;
            circleToolCompenation = partToolCompenInfos.Select($"TOL_ID = {toolId}");
            while (cutterCount < circleToolCompenation.Length)
            {
                partToolCompenInfo = circleToolCompenation[cutterCount];
                if (Tooling_Factory.iIdUsiAvecCorrespondance(partToolCompenInfo["USI_ID"].ToInt32(0), ToolingTable) == 3)
                {
                    ajustedGrugeage += (partToolCompenInfo["TOG_WIDTH"].ToDouble(0)
                                     +  partToolCompenInfo["TOG_GRUGEAGE"].ToDouble(0));
                }
                cutterCount++;
            }

        }
        /// <summary>
        /// Whole numbers keep the default ToString form, so 250 stays "250". Values with a
        /// fractional part, negative ones included, go through DoubleToString with 2 and "." as
        /// arguments.
        /// </summary>
        private string GetMeasureString(double mesure)
        {
            var result = mesure.ToString();
            if (mesure % 1 != 0)
            {
                result = ConversionFunctions.DoubleToString(mesure, 2, ".");
            }
            return result;
        }

        /// <summary>
        /// Converts the macro sub-machining code into a PartCopingType and asks the cam to compute
        /// coping data for the macros it currently holds. Only d1 + d2 is returned; n1 and n2 are
        /// discarded. If the parse or the computation throws, the error is logged under Name and
        /// the sum of whatever d1 and d2 hold is returned, 0 each if they were never set.
        /// </summary>
        private double GetVMacroQuantity(CCam cam)
        {
            var d1 = 0d;
            var d2 = 0d;
            var n1 = 0;
            var n2 = 0;
            try
            {
                var tUs = typeof(PartCopingType);
                // Enum.Parse also accepts a numeric string and returns that value even when no
                // named member matches it.
                var uS = (PartCopingType)Enum.Parse(tUs, this.sousUsimacro.Code.ToString());
                cam.ComputeCopingData(out d1, out d2, out n1, out n2, uS);
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "", Name, false);
            }
            return d1 + d2;
        }

        /// <summary>
        /// Creates the list on the first use of a key and appends to it afterwards, so insertion
        /// order is kept within each group.
        /// </summary>
        private void AddToDic(Dictionary<string, List<CamMacro>> dict, string keyName, CamMacro value)
        {
            if (!dict.ContainsKey(keyName))
            {
                dict.Add(keyName, new List<CamMacro>() { value});
            }
            else
            {
                dict[keyName].Add(value);
            }
        }

        /// <summary>
        /// Counts internal copings from macro name prefixes and then computes one coped length per
        /// macro group. To do so it overwrites camFileObj's macro list with each group in turn, so
        /// the cam passed in ends up holding only the last group's macros. Run passes a copy for
        /// this reason. A group with no macros leaves its CopedLength property untouched.
        /// </summary>
        private void CalcCopedLengths(CCam camFileObj, PartExportInfo partInfo)
        {
            var copedLen = 0d;
            var macDic = new Dictionary<string, List<CamMacro>>();

            foreach (var macro in camFileObj.Macro)
            {
                // Macros with a blank name join no group and add nothing to the coping count.
                if(!string.IsNullOrWhiteSpace(macro.nom))
                {
                    var macroName = macro.nom.Trim().ToUpper();
                    // Unlike the group prefixes, this test trims and upper-cases the name. Each DR
                    // macro adds 1 and each CR macro adds 10, so two DR macros and one CR macro
                    // give 12.
                    if (macroName.StartsWith("DR"))
                    {
                        partInfo.NumberOfInternalCoping += 1;
                    }
                    else if (macroName.StartsWith("CR"))
                    {
                        partInfo.NumberOfInternalCoping += 10;
                    }
                    //Group 1 Coping
                    if (prefixMacroG1.FirstOrDefault(prf => macro.nom.StartsWith(prf)) != null)
                    {
                        AddToDic(macDic, "GROUP1", macro);
                    }
                    //Group 2 Coping
                    else if (prefixMacroG2.FirstOrDefault(prf => macro.nom.StartsWith(prf)) != null)
                    {
                        AddToDic(macDic, "GROUP2", macro);
                    }
                    //Group 3 Coping
                    else if (prefixMacroG3.FirstOrDefault(prf => macro.nom.StartsWith(prf)) != null)
                    {
                        AddToDic(macDic, "GROUP3", macro);
                    }
                }
            } 
            if (macDic.Keys.Count > 0)
            {
                foreach (var groupName in macDic.Keys)
                {
                    // GetVMacroQuantity works on the cam's whole macro list, so the list is
                    // reduced to one group before each call to get that group's length alone.
                    camFileObj.Macro.Clear();
                    camFileObj.Macro.AddRange(macDic[groupName]);
                    copedLen = GetVMacroQuantity(camFileObj);

                    if (groupName == "GROUP1")
                    {
                        partInfo.CopedLength1 = copedLen;
                    }
                    else if (groupName == "GROUP2")
                    {
                        partInfo.CopedLength2 = copedLen;
                    }
                    else if (groupName == "GROUP3")
                    {
                        partInfo.CopedLength3 = copedLen;
                    }
                }
            }
        }

        /// <summary>
        /// Counts paths marked End with Normal status, then counts the last path once more if its
        /// status is Normal. Niv3 and other levels go to separate counters but are summed at the
        /// end. A null or empty list gives 0. For example, paths [End Normal, not End, End Normal]
        /// give 2 from the loop plus 1 for the last path, so 3.
        /// </summary>
        private int CountScribeLines(List<CamPath> scribeObj)
        {
            var i = 0;
            double num = 0;
            double num2 = 0;
            if (scribeObj != null && scribeObj.Count > 0)
            {
                for (i = 0; i < scribeObj.Count; i++)
                {
                    if (scribeObj[i].End && scribeObj[i].Status == PathStatus.Normal)
                    {
                        if (scribeObj[i].niv == Niveau.Niv3)
                        {
                            num2 += 1.0;
                        }
                        else
                        {
                            num += 1.0;
                        }
                    }
                }
                if (scribeObj.Count > 0 && scribeObj[scribeObj.Count - 1].Status == PathStatus.Normal)
                {
                    if (scribeObj[scribeObj.Count - 1].niv == Niveau.Niv3)
                    {
                        num2 += 1.0;
                    }
                    else
                    {
                        num += 1.0;
                    }
                }
            }
            return (int)(num + num2);
        }

        #endregion Private Methods

        #region IExportInterface Members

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
                return "Exp2 Excel";
            }
        }

        /// <summary>
        /// Refuses to open without a valid license. The form receives the live options object and
        /// the read-only flag, and it is disposed in the finally block even if Load or ShowDialog
        /// throws.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
            {
                throw new ProtectException();
            }
            var result = DialogResult.None;
            var formOptions = new FormExportOptionsManager(options, readOnly);
            try
            {
                formOptions.Load();
                result = formOptions.ShowDialog();
            }
            finally
            {
                if (formOptions != null)
                {
                    formOptions.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// A null argument is ignored and leaves the current options unchanged. Any other type than
        /// ExportOptions throws ArgumentOutOfRangeException. The caller's object is stored by
        /// reference, so the Unit override below also writes into it.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                if (!((options as ExportOptions) is ExportOptions exOptions))
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.options = exOptions;
                // When Param.UniteDefaut is set, the global Param.Unite always replaces the unit
                // held in the options.
                if (Param.UniteDefaut)
                {
                    this.options.Unit = Param.Unite;
                }
            }
        }

        /// <summary>
        /// Returns the live options object, so a change made by the caller affects the next Run.
        /// </summary>
        public LinkOptions GetOptions()
        {
            return this.options;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(this.options);
        }

        /// <summary>
        /// Bad or empty XML that deserializes to null falls back to default options. The global
        /// unit override is then applied just as in SetOptions.
        /// </summary>
        public void DeserializeOptions(string xml)
        {
            this.options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if (this.options == null)
            {
                this.options = new ExportOptions();
            }
            if (Param.UniteDefaut)
            {
                this.options.Unit = Param.Unite;
            }
        }

        public bool CheckLicense()
        {
            return (softProtect != null) && softProtect.IsValid;
        }

        /// <summary>
        /// Works in three phases: it reads every part from the CAM file, then fills one workbook
        /// per COM_NAM from the selection data, then saves and disposes the workbooks. The CAM file
        /// must exist, or FileNotFoundException is thrown before anything is read.
        /// </summary>
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            if (!CheckLicense())
            {
                throw new ProtectException();
            }

            this.exportFolderPath = exportFolderPath;

            var camPath = CamBuilder.GetCamPath();

            if (!System.IO.File.Exists(camPath))
            {
                // The message key keeps a literal {camPath} placeholder and is not an interpolated
                // string, so the translation lookup sees a fixed text; the path is put in after
                // translation.
                throw new System.IO.FileNotFoundException(Traduction.TradWord("Le fichier {camPath} n'existe pas.").Replace("{camPath}", camPath), camPath);
            }

            // rowIndex is shared by all workbooks, so it is reloaded from each workbook's saved
            // Row before a part is written.
            var rowIndex = 0;
            var wkBookStates = new Dictionary<string, ExportState>();
            var listPartObjs = new List<PartExportInfo>();
            // The reader is positioned at the start before Open, and the finally block below
            // closes and frees it even if reading fails.
            var acam = new CCam(camPath);
            acam.SetPos(0L);
            acam.Open();
            try
            {
            while (acam.LitNextEntite())
            {
                // Only part entities produce a row; all other entity types are read past.
                if (acam.type == CamEntitee.CAM_PIECE)
                {
                    var partObj = new PartExportInfo();
                    partObj.PCE_NAM = acam.ReadHead("Code Pièce");
                    partObj.PCE_CMT1 = acam.ReadHead("Cmt1");
                    partObj.PCE_CMT2 = acam.ReadHead("Cmt2");
                    partObj.PCE_CMT3 = acam.ReadHead("Cmt3");
                    partObj.PCE_LEN = acam.ReadHead("Longueur");
                    partObj.PCE_WDT = acam.ReadHead("Largeur");
                    partObj.PCE_THK = acam.ReadHead("Epaisseur");
                    partObj.PCE_PRF = acam.ReadHead("Référence");
                    partObj.PCE_MAT = acam.ReadHead("Matière");
                    partObj.PCE_GRP = acam.ReadHead("Groupe");
                    partObj.PCE_TRT = acam.ReadHead("Traitement");
                    partObj.PCE_PNT = acam.ReadHead("Chemin Paint");
                    partObj.COM_NAM = acam.ReadHead("CmtPiece1");
                    partObj.DWG_NAM = acam.ReadHead("Cmt2Piece1");
                    partObj.COM_CLI = acam.ReadHead("Cmt3Piece1");
                    partObj.ASS_NAM = acam.ReadHead("Cmt2Ass1");
                    partObj.ASS_QTY = acam.ReadHead("Qte Ass1");
                    partObj.COM_RES = acam.ReadHead("Responsable");
                    partObj.COM_TRT = acam.ReadHead("Option Paint");
                    partObj.COM_PNT = acam.ReadHead("Chemin Com");
                    partObj.PCE_QTY = acam.ReadHead("Quantité");

                    // The four break cut values are later written in the order [0,0], [1,0],
                    // [0,1], [1,1], with two columns each.
                    partObj.Break.cut[0, 0] = acam.Break.cut[0, 0];
                    partObj.Break.cut[0, 1] = acam.Break.cut[0, 1];
                    partObj.Break.cut[1, 0] = acam.Break.cut[1, 0];
                    partObj.Break.cut[1, 1] = acam.Break.cut[1, 1];
                    // Copies the list so the part keeps its own path list, whose count later
                    // decides the "X" or "O" column.
                    partObj.Path = new List<CamPath>(acam.Path);

                    // For angles and tubes the width and thickness from the header are replaced by
                    // shape values: H for tubes, Width for angles, and A as thickness for both.
                    if ((acam.Shape.Category == Profile_Category.Angle) || (acam.Shape.Category == Profile_Category.Tube))
                    {
                        if (acam.Shape.Category == Profile_Category.Tube)
                        {
                            partObj.PCE_WDT = acam.Shape.H.ToString();
                        }
                        else if (acam.Shape.Category == Profile_Category.Angle)
                        {
                            partObj.PCE_WDT = acam.Shape.Width.ToString();
                        }

                        partObj.PCE_THK = acam.Shape.A.ToString();
                    }

                    partObj.ProfileType = acam.Shape.Category;

                    // Each hole starts as a PercageExportInfo of quantity 1. The case decides its
                    // label and how its size text is built. The types in the last case group keep
                    // the default label and the plain diameter text.
                    foreach (var hole in acam.Hole)
                    {
                        var holeInfo = new PercageExportInfo();
                        holeInfo.Diameter = hole.Dia;
                        holeInfo.DiameterString = hole.Dia.ToString();
                        holeInfo.Quantity = 1;
                        switch (hole.Type)
                        {
                            case CamHoleType.InductiveProx: holeInfo.Hole = "Inductif"; break;
                            case CamHoleType.Marking: holeInfo.Hole = "Markquage"; break;
                            case CamHoleType.Oval: 
                                holeInfo.Hole = "Ovale"; 
                                break;
                            case CamHoleType.Pocket:
                                holeInfo.Hole = "Poche";
                                holeInfo.DiameterString = $"{hole.Dia}x{hole.V0}x{hole.V1}";
                                break;
                            case CamHoleType.Soudure:
                                holeInfo.Hole = "Soudure";
                                holeInfo.DiameterString = "φ3,5";
                                break;
                            case CamHoleType.Hexa:
                                holeInfo.Hole = "Hexa";
                                break;
                            case CamHoleType.P_RECT:
                                holeInfo.Hole = "Rectangulaire";
                                holeInfo.DiameterString = $"{hole.V0}x{hole.V1}x{hole.V2}";
                                break;
                            case CamHoleType.Pocket2:
                                holeInfo.Hole = "Poche plongeante";
                                holeInfo.DiameterString = $"{hole.Dia}x{hole.V0}x{hole.V1}";
                                break;
                            case CamHoleType.Conique:
                            case CamHoleType.RondL:
                            case CamHoleType.Ronde:
                            case CamHoleType.Carre:
                            case CamHoleType.Standard:
                            case CamHoleType.Romain:
                            case CamHoleType.Texte:
                                break;
                        }
                        // Identical holes are merged: when GetPercageIndex finds a matching entry,
                        // its Quantity grows instead of a new entry being added. For example,
                        // three matching oval holes end as one entry with quantity 3.
                        var holeIndex = partObj.GetPercageIndex(holeInfo);
                        if (holeIndex < 0)
                        {
                            partObj.AddPercage(holeInfo);
                            continue;
                        }
                        var perc = partObj.Percages[holeIndex];
                        perc.Quantity += 1;
                        // The updated entry is written back at the same index.
                        partObj.Percages[holeIndex] = perc;
                    }
                    partObj.ScribeCount = CountScribeLines(acam.Scribing);
                    // A null scribing list gives a length of 0 instead of calling GetPathLen.
                    partObj.ScribeLength = (acam.Scribing == null) ? 0.0 : acam.GetPathLen(acam.Scribing, (Niveau)(-1), -1);

                    // Serializing acam with Ecrire and reading it back with Lire gives a separate
                    // CCam. CalcCopedLengths can then clear and refill its macros while acam.Macro
                    // stays whole for the description built below.
                    var dat1 = string.Empty;
                    var camFileObj = new CCam();
                    acam.Ecrire(ref dat1);
                    camFileObj.Lire(dat1);

                    CalcCopedLengths(camFileObj, partObj);

                    // The 3D conversion is used only to count hole contours among the part's
                    // contours.
                    var cam3dFileObj = CamConverter.ToCam3D(acam);
                    double num = 0;
                    double num2 = 0;
                    // GetPerimetre fills the external and internal perimeters, which are rounded
                    // to 2 decimals before storage.
                    acam.GetPerimetre(ref num, ref num2);
                    partObj.ExternalLength = ValvoNia.Base.Tools.Math.Round(num, 2, false);
                    partObj.InternalLength = ValvoNia.Base.Tools.Math.Round(num2, 2, false);

                    var internalPiercesCount = 0;
                    if (cam3dFileObj.Toolings.Parts.Contours != null)
                    {
                        internalPiercesCount = cam3dFileObj.Toolings.Parts.Contours.Count(cnt => (cnt.Type == PartContourType.Hole));
                    }
                    // Hole contours and merged hole quantities are added together, and null
                    // entries count 0. For example, 2 hole contours plus entries of quantity 3 and
                    // 1 give 6.
                    partObj.InternalPierces = internalPiercesCount + 
                       (partObj.Percages.Sum(perc => perc == null ? 0 : perc.Quantity));
                    partObj.FoldsCount = acam.Fold.Count;
                    partObj.PCE_DES = acam.ReadHead("Description");
                    // Total number of characters over all marking texts.
                    partObj.MarkedCharNumber = acam.Mark.Sum(cm => cm.Text.Length);

                    if ((acam.Macro != null) && (acam.Macro.Count > 0))
                    {
                        // Builds one text per macro from its name and the public properties named
                        // by the lowercased MacroParamName descriptions plus "cuttinglength".
                        // GetProperty is case-sensitive, so only properties declared in lowercase
                        // are found. Doubles appear only when non-zero; other values are written
                        // through ToInt32. For example, a macro "X" with a matching double
                        // property P of 12.5 contributes "X P: (12.5)".
                        var mProps = ((MacroParamName[])Enum.GetValues(typeof(MacroParamName))).Select(mpn => mpn.GetDescription()).ToList();
                        mProps.Add("CuttingLength");
                        var allMacros = new List<string>();
                        foreach (var mac in acam.Macro)
                        {
                            var vmDesc = mac.nom;
                            foreach (var vmProp in mProps)
                            {
                                var property = mac.GetType().GetProperty(vmProp.ToLower());
                                if (property != null)
                                {
                                    var value = property.GetValue(mac, null);
                                    if (value != null)
                                    {
                                        if (value is double)
                                        {
                                            if (((double)value) != 0.0)
                                            {
                                                vmDesc += $" {vmProp.ToUpper()}: ({((double)value)})";
                                            }
                                        }
                                        else
                                        {
                                            vmDesc += $" {vmProp.ToUpper()}: ({value.ToInt32(0)})";
                                        }
                                    }
                                }
                            }
                            allMacros.Add(vmDesc);
                        }
                        // Macro texts are separated by " - "; a part without macros keeps the
                        // default MacrosDescription.
                        partObj.MacrosDescription = string.Join(" - ", allMacros);
                    }
                    // A part that List.Contains reports as already present, by PartExportInfo
                    // equality, is not added a second time.
                    if (!listPartObjs.Contains(partObj))
                    {
                        listPartObjs.Add(partObj);
                    }
                }
            }
            }
            finally
            {
                acam.CloseFile();
                acam.Libere();
            }
            acam = null;
            if (listPartObjs.Count > 0)
            {
                // One query for the whole selection; each part then filters it in memory.
                var partsInfosTable = Select_Part_Factory.GetPartInfosBySelectId(parameters.SelectionId);
                Select_Part_Factory.GetPartToolInfosBySelectId(parameters.SelectionId);

                foreach (var part in listPartObjs)
                {
                    var exportState  = default(ExportState);
                    var compNumber   = part.COM_NAM;
                    var pieceQty     = 0;
                    var partUsinage  = false;
                    var cmdName      = part.COM_NAM;
                    // Both names are escaped with StringToRowFilter so quotes in them cannot break
                    // the filter. When several rows match, only the first is used.
                    var foundedParts = partsInfosTable.Select($"COM_NAM = '{part.COM_NAM.StringToRowFilter()}' AND PCE_NAM = '{part.PCE_NAM.StringToRowFilter()}'");

                    if (foundedParts.Length > 0)
                    {
                        //get tool diameter
                        pieceQty = foundedParts[0]["TOL_ID"].ToInt32(0);
                        //get part usinage flag
                        partUsinage = !(foundedParts[0]["PCE_QTY_USI"] == DBNull.Value);
                        //get client order number
                        var clientOrderStr = Convert.ToString(foundedParts[0]["COM_STR1"]).Trim();
                        // A non-empty COM_STR1 replaces the command name, but that name is only
                        // used for the header of a new workbook. Later parts with the same COM_NAM
                        // do not change it.
                        if (!string.IsNullOrEmpty(clientOrderStr))
                        {
                            cmdName = clientOrderStr;
                        }
                    }

                    // Workbooks are keyed by COM_NAM. An existing one resumes at its saved row. A
                    // new one gets the header lines from row 0, which leaves rowIndex on the first
                    // data row.
                    if (wkBookStates.ContainsKey(compNumber))
                    {
                        exportState = wkBookStates[compNumber];                        
                        rowIndex  = exportState.Row;
                    }
                    else
                    {
                        exportState = new ExportState();
                        wkBookStates.Add(compNumber, exportState);
                        // The header is sized from this first part's Percages.Length, the hole
                        // entry count, which sets how many hole column triples the header
                        // describes.
                        var headerParts = new Exp2Header(cmdName, part.DWG_NAM, part.COM_CLI, part.ASS_NAM,
                                                         part.COM_RES, part.COM_TRT, part.COM_PNT, part.Percages.Length);

                        for (rowIndex = 0; rowIndex < headerParts.HeaderLines.Count; rowIndex++)
                        {
                            for (var col = 0; col < headerParts.HeaderLines[rowIndex].Items.Count; col++)
                            {
                                exportState.WorkBook.setText(rowIndex, col, headerParts.HeaderLines[rowIndex].Items[col]);
                            }
                        }
                    }
                    var wkBook = exportState.WorkBook;
                    var columnIndex = 0;

                    // Rows are numbered from 1 within each workbook.
                    exportState.PartCount++;
                    wkBook.setText(rowIndex, columnIndex++, exportState.PartCount.ToString());
                    wkBook.setText(rowIndex, columnIndex++, part.DWG_NAM);
                    wkBook.setText(rowIndex, columnIndex++, part.ASS_NAM);
                    wkBook.setText(rowIndex, columnIndex++, part.PCE_NAM);
                    wkBook.setText(rowIndex, columnIndex++, part.PCE_QTY);
                    wkBook.setText(rowIndex, columnIndex++, part.PCE_PRF);
                    wkBook.setText(rowIndex, columnIndex++, part.PCE_MAT);
                    wkBook.setText(rowIndex, columnIndex++, part.PCE_LEN);
                    wkBook.setText(rowIndex, columnIndex++, part.PCE_WDT);
                    wkBook.setText(rowIndex, columnIndex++, part.PCE_THK);
                    // "X" marks a part that has at least one path, "O" a part with none; the next
                    // column does the same for the machining flag.
                    wkBook.setText(rowIndex, columnIndex++, part.Path.Count > 0 ? "X" : "O");
                    wkBook.setText(rowIndex, columnIndex++, partUsinage ? "X" : "O");

                    var valueRange = part.Break.cut[0, 0].ToDouble(0);
                    // A zero cut leaves both cells empty, since GetCutType also returns an empty
                    // string for 0.
                    wkBook.setText(rowIndex, columnIndex++, valueRange != 0 ? GetMeasureString(System.Math.Abs(valueRange)) : string.Empty);
                    wkBook.setText(rowIndex, columnIndex++, GetCutType(valueRange));

                    valueRange = part.Break.cut[1, 0].ToDouble(0);
                    wkBook.setText(rowIndex, columnIndex++, valueRange != 0 ? GetMeasureString(System.Math.Abs(valueRange)) : string.Empty);
                    wkBook.setText(rowIndex, columnIndex++, GetCutType(valueRange));

                    valueRange = part.Break.cut[0, 1].ToDouble(0);
                    wkBook.setText(rowIndex, columnIndex++, valueRange != 0 ? GetMeasureString(System.Math.Abs(valueRange)) : string.Empty);
                    wkBook.setText(rowIndex, columnIndex++, GetCutType(valueRange));

                    valueRange = part.Break.cut[1, 1].ToDouble(0);
                    wkBook.setText(rowIndex, columnIndex++, valueRange != 0 ? GetMeasureString(System.Math.Abs(valueRange)) : string.Empty);
                    wkBook.setText(rowIndex, columnIndex++, GetCutType(valueRange));

                    // A coped length of -1 is written as 0.
                    if (part.CopedLength1 == -1.0)
                    {
                        part.CopedLength1 = 0.0;
                    }
                    if (part.CopedLength2 == -1.0)
                    {
                        part.CopedLength2 = 0.0;
                    }
                    if (part.CopedLength3 == -1.0)
                    {
                        part.CopedLength3 = 0.0;
                    }

                    wkBook.setText(rowIndex, columnIndex++, GetMeasureString(part.CopedLength1));
                    wkBook.setText(rowIndex, columnIndex++, GetMeasureString(part.CopedLength2));
                    wkBook.setText(rowIndex, columnIndex++, GetMeasureString(part.CopedLength3));
                    wkBook.setText(rowIndex, columnIndex++, part.NumberOfInternalCoping.ToString());

                    // Three columns per hole entry: label, quantity and size text. A null entry
                    // writes three empty cells so the later columns keep their place.
                    foreach (var percage in part.Percages)
                    {
                        var holeName = string.Empty;
                        var holeQuantity = string.Empty;
                        var holeDiameter = string.Empty;
                        if (percage != null)
                        {
                            holeName = percage.Hole;
                            holeQuantity = percage.Quantity.ToInt32(0).ToString();
                            holeDiameter = percage.DiameterString;
                        }
                        wkBook.setText(rowIndex, columnIndex++, holeName);
                        wkBook.setText(rowIndex, columnIndex++, holeQuantity);
                        wkBook.setText(rowIndex, columnIndex++, holeDiameter);
                    }

                    wkBook.setText(rowIndex, columnIndex++, part.ScribeCount.ToString());
                    wkBook.setText(rowIndex, columnIndex++, part.ScribeLength.ToString());
                    wkBook.setText(rowIndex, columnIndex++, part.PCE_TRT);
                    wkBook.setText(rowIndex, columnIndex++, part.PCE_PNT);
                    wkBook.setText(rowIndex, columnIndex++, part.PCE_CMT1);
                    wkBook.setText(rowIndex, columnIndex++, part.PCE_CMT2);
                    wkBook.setText(rowIndex, columnIndex++, part.PCE_CMT3);
                    // The TOL_ID value from the matched selection row, or 0 when no row matched.
                    wkBook.setText(rowIndex, columnIndex++, pieceQty.ToString());
                    wkBook.setText(rowIndex, columnIndex++, part.PCE_GRP);
                    wkBook.setText(rowIndex, columnIndex++, part.ExternalLength.ToString());
                    wkBook.setText(rowIndex, columnIndex++, part.InternalLength.ToString());
                    wkBook.setText(rowIndex, columnIndex++, part.InternalPierces.ToString());
                    wkBook.setText(rowIndex, columnIndex++, part.FoldsCount.ToString());
                    wkBook.setText(rowIndex, columnIndex++, part.PCE_DES);
                    wkBook.setText(rowIndex, columnIndex++, part.MarkedCharNumber.ToString());
                    wkBook.setText(rowIndex, columnIndex++, part.MacrosDescription);
                    // The advanced row is saved back to the workbook state so the next part of the
                    // same COM_NAM goes on the following line.
                    rowIndex = rowIndex + 1;
                    exportState.Row = rowIndex;
                }
            }

            try
            {
            foreach (var key in wkBookStates.Keys)
            {
                // The file name joins "Comptage", the COM_NAM key and a timestamp to the minute.
                // Two runs within the same minute for the same key therefore produce the same
                // path.
                var path = System.IO.Path.Combine(exportFolderPath, $"Comptage {key} {DateTime.Now.ToString("dd-MM-yyyy_HH-mm")}");
                // Only Excel and CSV write a file; any other format saves nothing but still
                // reaches the dispose step.
                switch (options.Format)
                {
                    case InterfaceFileFormat.Excel:
                        path += ".xlsx";
                        wkBookStates[key].WorkBook.writeXLSX(path);
                        break;
                    case InterfaceFileFormat.CSV:
                        path += ".csv";
                        // char.Parse throws FormatException unless CSVSeparator is exactly one
                        // character.
                        wkBookStates[key].WorkBook.WriteCSV(path, char.Parse(options.CSVSeparator), false);
                        break;
                }
            }
            }
            finally
            {
                // Each workbook is disposed once writing ends, whatever the format or outcome.
                foreach (var state in wkBookStates.Values)
                {
                    state.WorkBook.Dispose();
                }
            }
            // Clearing happens only after every workbook is disposed, so no state outlives the
            // run.
            wkBookStates.Clear();
            wkBookStates = null;
        }

        /// <summary>
        /// Takes effect the next time ShowDialogOptions builds its form.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }

        #endregion IExportInterface Members
    }
}
