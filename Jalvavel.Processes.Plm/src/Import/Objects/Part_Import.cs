/*
 * Part_Import carries one part's header data from an imported machining file to a database row.
 * SetWithCam fills the text fields from a CCam's header values and keeps a zipped copy of the
 * CCam. SetWithCam3D fills them from a Cam3D Part, either as a plain part or, when the part has a
 * product id, as a product. SetInRow then converts the gathered text and copies it onto a
 * Part_Row, leaving many row fields untouched where the gathered text is empty. Two imports count
 * as equal when their project and part names match.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using ValvoNia.Cad.Geometry.Array;
using NormeLin.Plm.Part;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry;
using System.Xml.Serialization;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Profile;
using ValvoNia.Base;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Base.TradCombos;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using Jalvavel.Graphics;
using Jalvavel.Processes.Api.Model.Link;
using NormeLin.Plm;

namespace Jalvavel.Processes.Plm.Import.Objects
{
    /// <summary>
    /// The debugger shows the two names that Equals compares.
    /// </summary>
    [DebuggerDisplay("COM_NAM={this.COM_NAM}, PCE_NAM={this.PCE_NAM}")]
    public class Part_Import : IEquatable<Part_Import>
    {
        // Propriétés
        private Matrix matrix = null;
        // Part
        public string COM_NAM = string.Empty;
        public string PCE_NAM = string.Empty;
        public string PCE_DES = string.Empty;
        public string PCE_CMT1 = string.Empty;
        public string PCE_CMT2 = string.Empty;
        public string PCE_CMT3 = string.Empty;
        public string PCE_GRP = string.Empty;
        public string PCE_PRF = string.Empty;
        public string PCE_CAT = string.Empty;
        public string PCE_LEN = string.Empty;
        public string PCE_WDT = string.Empty;
        /// <summary>
        /// Holds the wdt header for every shape category, while PCE_WDT gets it only for profil,
        /// jonton and rainurable shapes.
        /// </summary>
        public string PCE_WDT_SVG = string.Empty;
        public string PCE_TRT = string.Empty;
        public string PCE_MAT = string.Empty;
        public string PCE_PNT = string.Empty;
        public string PCE_APP = string.Empty;
        public DateTime? PCE_DATC = null;
        public DateTime? PCE_DATM = null;
        public string PCE_UNI = string.Empty;
        public string PCE_MAN = string.Empty;
        public string PCE_COD = string.Empty;
        public string COM_SRC = string.Empty;
        public string PCE_SRC = string.Empty;
        public string EXC_CLS_ID = string.Empty;
        /// <summary>
        /// Zipped bytes of the whole CCam as written by SetWithCam, taken after its machining
        /// filter and Cnc clearing.
        /// </summary>
        public byte[] PCE_CAM = null;
        public Matrix Matrix
        {
            get
            {
                return this.matrix;
            }
            set
            {
                this.matrix = value;
            }
        }
        /// <summary>
        /// Kept as text. "0" stays when the machining file has no stock value, and PceDorrevikRead tells
        /// whether a value was read.
        /// </summary>
        public string PCE_DORREVIK = "0";
        public bool PceDorrevikRead = false;
        public double Poids = 0;
        public List<string> BradavanUsi = null;
        public List<string> BradavanUsiNotMachine = null;
        /// <summary>
        /// Set to 1 only by SetWithCam3D when the part's product is found; SetInRow then writes the
        /// weight.
        /// </summary>
        public int BOO_BOLT = 0;
        // Produit
        public int PRD_ID = 0;
        public string PRD_NAM = string.Empty;
        public string PRD_COD = string.Empty;
        public string PRD_CLA = string.Empty;
        public string PRD_TRT = string.Empty;
        public string PRD_NRM = string.Empty;
        public string PRD_FAM = string.Empty;
        public string PRD_MAJO = string.Empty;
        public string PRD_UTL = string.Empty;
        //
        public string PCE_CHK_IMPORT = string.Empty;
        /// <summary>
        /// Analysis code kept as text, "0" until a header changes it; IsComplex and IsCustomProfile
        /// convert it and test for 5 and 6.
        /// </summary>
        public string PCE_ANL = 0.ToString();
        /// <summary>
        /// Set when the profile name was built by ProfileHelper because the source gave none.
        /// </summary>
        public bool autoGenerateProfileName = false;
        public string PCE_TYP = string.Empty;
        public string PCE_DEG = string.Empty;
        public string PCE_PDS_CAD = string.Empty;
        public string COM_STD = string.Empty;
        public string COM_OBJ = string.Empty;
        public bool IsComplex => this.PCE_ANL.ToInt32() == 5;
        public bool IsCustomProfile => this.PCE_ANL.ToInt32() == 6;
        // Export
        public string PCE_REF = 1.ToString();
        /// <summary>
        /// Imported face geometry, filled only for complex Cam3D parts that return graphics.
        /// </summary>
        public GraphicsItem brepGeometries = null;

        /// <summary>
        /// Constructeur.
        /// </summary>
        public Part_Import(string comNam, string pceNam)
        {
          this.COM_NAM = comNam;            
          this.PCE_NAM = pceNam;
          // Both lists start empty, so they are never null after construction.
          this.BradavanUsi = new List<string>();
          this.BradavanUsiNotMachine = new List<string>();
        }
        /// <summary>
        /// Reads the CCam headers into the fields. The cam passed in is changed: machining entries
        /// may be removed and Cnc is cleared, and these changes are not undone.
        /// </summary>
        public void SetWithCam(CCam cam)
        {
            // com_std is read first because both the machining filter and the 3D origin branch
            // depend on it; -1 is the fallback passed to ToInt32, so such text is not treated as
            // 3D.
            this.COM_STD = cam.ReadHead("com_std");
            // supprime usinage >3D 
            if (this.COM_STD.ToInt32(-1) != 3)
            {
                // Walks backward so RemoveAt does not shift entries not yet visited; every entry
                // whose Correspondence is not cam is dropped.
                for (var i = cam.Machining.Count - 1; i >= 0; i--)
                {
                    if (cam.Machining[i].Correspondence != ValvoNia.Base.Enums.Usinage.cam) cam.Machining.RemoveAt(i);
                }
            }
            cam.Cnc.Clear();
            this.PCE_CMT1 = cam.ReadHead("comment", 512);
            this.PCE_GRP = cam.ReadHead("grp");
            this.PCE_DES = cam.ReadHead("des", 31);
            // A profile name that is blank after trimming counts as missing, so a default name is
            // built from GetProfileCam(0, 0) and the flag is set.
            var intensityName = cam.ReadHead("Profile", 31, true);
            if (intensityName.Trim() != string.Empty)
            {
                this.PCE_PRF = intensityName;
            } 
            else
            {
                this.autoGenerateProfileName = true;

                var profile = cam.GetProfileCam(0, 0);
                // If no profile comes back, PCE_PRF keeps its previous value while the flag is
                // still set.
                if (profile != null)
                {
                    this.PCE_PRF = ProfileHelper.GetDefaultProfileName(profile);
                }
            }
            this.PCE_CMT2 = cam.ReadHead("comment2", 512);
            this.PCE_CMT3 = cam.ReadHead("comment3", 512);
            this.PCE_CAT = cam.Shape.Category.ToString();
            this.PCE_LEN = cam.ReadHead("Length");
            // Other categories leave PCE_WDT as it was, empty on a new object, so SetInRow does
            // not overwrite the row's width.
            if (cam.Shape.Category == Profile_Category.profil || cam.Shape.Category == Profile_Category.jonton || cam.Shape.Category == Profile_Category.rainurable)
            {
                this.PCE_WDT = cam.ReadHead("wdt");
            }
            this.PCE_WDT_SVG = cam.ReadHead("wdt");
            this.PCE_TRT = cam.ReadHead("treatment", 31, true);
            this.PCE_MAT = cam.ReadHead("Material", 31, true);
            this.PCE_PNT = cam.ReadHead("Painting", 31, true);
            this.PCE_APP = cam.ReadHead("Application", 512);
            this.PCE_TYP = cam.ReadHead("PartType", 31, true);
            this.PCE_CHK_IMPORT = cam.ReadHead("CheckImport");
            // Date creation
            var pceDatc = cam.ReadDateHead("cam.Part.Creation.Date", null);
            if (pceDatc != null)
            {
                // Heure creation ?
                var pceDatcTime = cam.ReadTimeHead("cam.Part.Creation.Time", null);
                if (pceDatcTime != null)
                {
                    this.PCE_DATC = pceDatc.Value + pceDatcTime.Value;
                }
                else
                {
                    this.PCE_DATC = pceDatc.Value;
                }
            }
            else
            {
                this.PCE_DATC = null;
            }
            // Date modification
            var  pceDatm = cam.ReadDateHead("cam.Part.Modification.Date", null);
            if (pceDatm != null)
            {
                // Heure modification ?
                var pceDatmTime = cam.ReadTimeHead("cam.Part.Modification.Time", null);
                if (pceDatmTime != null)
                {
                    this.PCE_DATM = pceDatm.Value + pceDatmTime.Value;
                }
                else
                {
                    this.PCE_DATM = pceDatm.Value;
                }
            }
            else
            {
                this.PCE_DATM = null;
            }
            this.PCE_UNI = cam.ReadHead("Unit");
            // With no Unit header, the shape's own unit is stored as its enum number.
            if (this.PCE_UNI == string.Empty) this.PCE_UNI = ((int)cam.Shape.Unit).ToString();
            // The GUID list is copied, cleared before zipping when Param.GestionGuid is off, and
            // then put back, so PCE_CAM lacks the GUIDs while the live cam keeps them.
            var guid = new List<CamGuid>();
            foreach (var c in cam.Guid) guid.Add(c);
            if (!Param.GestionGuid) cam.Guid.Clear();
            this.PCE_CAM = cam.ToByteZip(true);
            if (!Param.GestionGuid)
            {
                foreach (var c in guid) cam.Guid.Add(c);
            }
            this.PCE_MAN = cam.ReadHead("Manufacturing");
            this.PCE_COD = cam.ReadHead("code");
            this.PCE_SRC = cam.ReadHead("codenameorigine");
            this.COM_SRC = cam.ReadHead("Project.NameOrigine");
            // 3d
            if (this.COM_STD.ToInt32(-1) == 3)
            {
                this.PCE_SRC = cam.ReadHead("Part.NameOrigine");
                this.COM_OBJ = cam.ReadHead("Object");
            }
            this.Poids = cam.ReadHead("DevisMasse").StringToDouble();
            // Dorrevik
            var tmp_pce_dorrevik = cam.ReadHead(CCam.iProfileTechStock); // second depreciation, only read value for backward
            // An empty value leaves PCE_DORREVIK at "0" and PceDorrevikRead false.
            if (!string.IsNullOrEmpty(tmp_pce_dorrevik))
            {
                this.PCE_DORREVIK = tmp_pce_dorrevik;
                this.PceDorrevikRead = true;
            }
            // Only integers 1 to 4 are kept; for example "3" stores "3", while "7" or "abc" leaves
            // EXC_CLS_ID empty.
            var tmp_exc_cls_id = cam.ReadHead(CCam.iExecutionClass);
            this.EXC_CLS_ID = string.Empty;
            if (!string.IsNullOrWhiteSpace(tmp_exc_cls_id))
            {
                int res_preparation = 0;
                if (int.TryParse(tmp_exc_cls_id, out res_preparation) && res_preparation >= 1 && res_preparation <= 4)
                {
                    this.EXC_CLS_ID = res_preparation.ToString();
                }
            }
            // Reset before reading, so a repeated call on a cam without an analysis header does
            // not keep an earlier value.
            this.PCE_ANL = 0.ToString();
            var tmp_pce_ana = cam.ReadHead(CCam.iAnalysis);
            if (!string.IsNullOrEmpty(tmp_pce_ana))
            {
                this.PCE_ANL = tmp_pce_ana;
            }
            this.PCE_DEG = cam.ReadHead("Degradation", 31);
            this.PCE_PDS_CAD = cam.ReadHead("TotalMassDensityCad");
            // REF
            var tmp_pce_ref = cam.ReadHead(CCam.iToolingReference);
            if (!string.IsNullOrEmpty(tmp_pce_ref))
            {
                int refPart;
                if (int.TryParse(tmp_pce_ref, out refPart) && refPart > 0)
                {
                    // Converting through Origine and back stores the same number as text, so 2
                    // gives "2".
                    var pceRef = (Origine)Enum.ToObject(typeof(Origine), refPart);
                    this.PCE_REF = ((int)pceRef).ToString();
                }
            }
        }
        /// <summary>
        /// Fills the fields from a Cam3D Part. A ProductId of -1 marks a plain part read from its
        /// profile, material and comments; any other id reads product data instead, and the part
        /// fields are not set on that path. unitMode picks the stored unit unless Param.UniteDefaut
        /// forces the default.
        /// </summary>
        public void SetWithCam3D(Part part, LinkImportUnitMode unitMode = LinkImportUnitMode.FileUnit)
        {
            if (part.ProductId == -1)
            {
                var profileItem = part.GetProfileItem();
                ValvoNia.Cad.Cam3D.BaseData.Profile profile = null;
                if (profileItem != null)
                {
                    profile = profileItem.GetProfile();
                }
                var material = part.GetMaterial();
                var treatment = part.GetTreatment();
                var painting = part.GetPainting();
                var profileGroup = part.GetProfileGroup();
                var executionClass = part.ExecutionClass;
                // FormatStringName receives the length limit of each target field, 512 for
                // comments and 31, 64 or 15 for the names below.
                this.PCE_CMT1 = part.Comment1.FormatStringName(512, false);
                this.PCE_CMT2 = part.Comment2.FormatStringName(512, false);
                this.PCE_CMT3 = part.Comment3.FormatStringName(512, false);
                this.PCE_APP = part.Comment4.FormatStringName(512, false);
                // Execution classes 1 to 4 are stored as their number. Any other value stores
                // an empty string, which SetInRow turns into DBNull.
                switch (executionClass)
                {
                    case ExecutionClass.Exc1:
                        this.EXC_CLS_ID = ((int)ExecutionClass.Exc1).ToString();
                        break;
                    case ExecutionClass.Exc2:
                        this.EXC_CLS_ID = ((int)ExecutionClass.Exc2).ToString();
                        break;
                    case ExecutionClass.Exc3:
                        this.EXC_CLS_ID = ((int)ExecutionClass.Exc3).ToString();
                        break;
                    case ExecutionClass.Exc4:
                        this.EXC_CLS_ID = ((int)ExecutionClass.Exc4).ToString();
                        break;
                    default:
                        this.EXC_CLS_ID = string.Empty;
                        break;
                }
                this.PCE_COD = part.Code.FormatStringName(64, false);
                this.PCE_DES = part.Description.FormatStringName(31, false);
                this.COM_SRC = part.ProjectNameSrc.FormatStringName(64, false);
                this.PCE_SRC = part.PartNameSrc.FormatStringName(64, false);
                this.PCE_TYP = part.PartType.FormatStringName(31, true);
                // The check code is stored only when the part carries an error type; otherwise
                // PCE_CHK_IMPORT keeps its value.
                var chk = part.PartErrorTypeValue;
                if (chk != null)
                {
                    this.PCE_CHK_IMPORT = ((int)chk.Value).ToString();
                }
                if (profile != null)
                {
                    this.PCE_PRF = profile.Name.FormatStringName(31, true);
                    // A name that is blank after trimming is replaced by a default name built from
                    // the profile's CAM shape description, and the flag is set.
                    if (string.IsNullOrWhiteSpace(this.PCE_PRF.ToTrim()))
                    {
                        var profileDescription = ProfileHelper.GetProfileDescription(CamConverter.GetCamShape(profile));
                        this.autoGenerateProfileName = true;
                        this.PCE_PRF = ProfileHelper.GetDefaultProfileName(profileDescription);
                    }
                }
                // The category is always written as profil here, whatever the profile's own
                // category.
                this.PCE_CAT = Profile_Category.profil.ToString();
                if (profileItem != null)
                {
                    // Length is written with two decimals for every profile item, so 1234.5
                    // becomes "1234.50"; width is kept only for profil, jonton and rainurable and
                    // emptied otherwise.
                    if (profile != null && (profile.GetProfileCategory() == Profile_Category.profil || profile.GetProfileCategory() == Profile_Category.jonton || profile.GetProfileCategory() == Profile_Category.rainurable))
                    {
                        this.PCE_LEN = profileItem.Length.ToString("F2");
                        this.PCE_WDT = profileItem.Width.ToString("F2");
                    }
                    else
                    {
                        this.PCE_LEN = profileItem.Length.ToString("F2");
                        this.PCE_WDT = string.Empty;
                    }
                }
                if (treatment != null)
                {
                    this.PCE_TRT = treatment.Name.FormatStringName(31, true);
                }
                if (material != null)
                {
                    this.PCE_MAT = material.Name.FormatStringName(31, true);
                }
                if (painting != null)
                {
                    this.PCE_PNT = painting.Name.FormatStringName(31, true);
                }
                if (profileGroup != null)
                {
                    this.PCE_GRP = profileGroup.Name.FormatStringName(15, true);
                }
                // Param.UniteDefaut takes priority over unitMode; Imperial gives Inch, Metric
                // gives Millimetre and FileUnit keeps the part's unit, while any other mode
                // throws.
                Unite unit;
                if (Param.UniteDefaut)
                {
                    unit = Param.Unite;
                }
                else if (unitMode == LinkImportUnitMode.Imperial)
                {
                    unit = Unite.Inch;
                }
                else if (unitMode == LinkImportUnitMode.Metric)
                {
                    unit = Unite.Millimetre;
                }
                else if (unitMode == LinkImportUnitMode.FileUnit)
                {
                    unit = part.Unit;
                }
                else
                {
                    throw new InvalidOperationException("Cam3d - Part_Import - SetWithCam3D - UnitMode is not defined");
                }
                this.PCE_UNI = ((int)unit).ToString();
                var pceDorrevik = part.PartDorrevik;
                // The stock value is stored as its enum number; PceDorrevikRead is left unchanged
                // on this path.
                this.PCE_DORREVIK = ((int)pceDorrevik).ToString();
                // Face geometry is taken only for complex parts, and only if the part returns
                // graphics.
                if (part.Analysis == PartAnalysis.ComplexPart)
                {
                    var graphics = part.GetGraphics(false);
                    if (graphics != null)
                    {
                        this.brepGeometries = graphics.PartGraphics.GraphicsItems[Jalvavel.Graphics.GraphicsType.ImportedPartFaces];
                    }
                }
            }
            else
            {
                var product = part.GetProduct();
                if (product != null)
                {
                    // The bolt flag is set only when a product is found, which makes SetInRow
                    // write the weight.
                    this.BOO_BOLT = 1;
                    this.PRD_NAM = product.Name;
                    // Family and treatment names stay null when the product has none.
                    this.PRD_FAM = product.GetProductFamily()?.Name;
                    this.PRD_COD = product.Code;
                    this.PRD_CLA = product.ProductClass;
                    this.PRD_TRT = product.GetTreatment()?.Name;
                    this.PRD_NRM = product.Norm;
                    // Only a positive surcharge is kept, so otherwise SetInRow leaves the row's
                    // PCE_MAJO as it was.
                    if (part.ProductSurcharge > 0) // == 0 par défaut
                    {
                        this.PRD_MAJO = part.ProductSurcharge.ToString();
                    }
                }
            }
        }
        /// <summary>
        /// Read and convert
        /// </summary>
        public void SetInRow(Part_Row Part_Row, bool partadd)
        {
            // Empty text fields leave the row value as it was, while category, unit, manufacturing
            // flag, stock, analysis and execution class are always written. partadd only matters
            // when there is no creation date.
            if (!string.IsNullOrEmpty(this.PCE_DES))
                Part_Row.PCE_DES = this.PCE_DES;
            if (!string.IsNullOrEmpty(this.PCE_CMT1))
                Part_Row.PCE_CMT1 = this.PCE_CMT1;
            if (!string.IsNullOrEmpty(this.PCE_CMT2))
                Part_Row.PCE_CMT2 = this.PCE_CMT2;
            if (!string.IsNullOrEmpty(this.PCE_CMT3))
                Part_Row.PCE_CMT3 = this.PCE_CMT3;
            Part_Row.PCE_CAT = ConversionFunctions.StringToTinyint(this.PCE_CAT);
            if (!string.IsNullOrEmpty(this.PCE_LEN))
                Part_Row.PCE_LEN = this.PCE_LEN.StringToDouble();
            if (!string.IsNullOrEmpty(this.PCE_WDT))
                Part_Row.PCE_WDT = this.PCE_WDT.StringToDouble();
            if (!string.IsNullOrEmpty(this.PCE_APP))
                Part_Row.PCE_APP = this.PCE_APP;
            // Without a creation date, a new row gets the current time and an existing row gets
            // DateTime.MinValue.
            if (this.PCE_DATC != null)
                Part_Row.PCE_DATC = (DateTime)this.PCE_DATC;
            else
                if (partadd)
                Part_Row.PCE_DATC = DateTime.Now;
            else
                Part_Row.PCE_DATC = DateTime.MinValue;
            // Only units 0 and 1 are accepted; anything else, including empty text, falls back to
            // Param.Unite.
            if (!string.IsNullOrEmpty(this.PCE_UNI) && (this.PCE_UNI.ToInt32() == 0 || this.PCE_UNI.ToInt32() == 1))
                Part_Row.PCE_UNI = this.PCE_UNI.ToInt32();
            else
                Part_Row.PCE_UNI = (int)Param.Unite;
            // Manufacturing becomes 1 only when the text converts to 1; every other value gives 0.
            Part_Row.PCE_MAN = (ConversionFunctions.StringToTinyint(this.PCE_MAN) == 1) ? (byte)1 : (byte)0;
            Part_Row.PCE_DORREVIK = this.PCE_DORREVIK; //backward
            // Empty or non-numeric text fails to parse and leaves 0, so the row gets DBNull; "2"
            // writes 2.
            int.TryParse(this.EXC_CLS_ID, out int res_classexec);
            if (res_classexec > 0)
                Part_Row.EXC_CLS_ID = res_classexec;
            else
                Part_Row.EXC_CLS_ID = DBNull.Value;
            Part_Row.PCE_ANL = this.PCE_ANL;
            if (!string.IsNullOrEmpty(this.PCE_COD))
                Part_Row.PCE_COD = this.PCE_COD;
            if (!string.IsNullOrEmpty(this.COM_SRC))
                Part_Row.COM_SRC = this.COM_SRC;
            if (!string.IsNullOrEmpty(this.PCE_SRC))
                Part_Row.PCE_SRC = this.PCE_SRC;
            // PRD_ID is written only when positive, so the default 0 never replaces the row value.
            if (this.PRD_ID > 0)
                Part_Row.PRD_ID = this.PRD_ID;
            if (!string.IsNullOrEmpty(this.PRD_MAJO))
                Part_Row.PCE_MAJO = this.PRD_MAJO;
            if (!string.IsNullOrEmpty(this.PRD_UTL))
                Part_Row.PCE_PRD_UTL = this.PRD_UTL.ToInt32();
            if (this.BOO_BOLT == 1)
            {
                // The weight comes from PCE_PDS_CAD; text that does not parse writes 0.
                double.TryParse(this.PCE_PDS_CAD, out double partWeight);
                Part_Row.PCE_PDS = partWeight;
            }
        }

        /// <summary>
        ///  Donnée transmise dans l'AUX
        /// </summary>
        public string GetProductPartName()
        {
            // Starts with a non-breaking space, then the product id, surcharge and unit, with "kg"
            // when PRD_UTL is empty. With PRD_ID 12, PRD_MAJO "5", PRD_UTL "", PCE_LEN "100.00"
            // and an empty width, the result is the space followed by "ID=12;5-kg;L=100.00".
            var result = string.Format("{0}ID={1};{2}-{3}", '\u00A0', this.PRD_ID, this.PRD_MAJO, this.PRD_UTL == "" ? "kg" : this.PRD_UTL);
            if(this.PCE_LEN.ToString() != "")
                result = result + ";L=" + this.PCE_LEN.ToString();
            if (this.PCE_WDT.ToString() != "")
                result = result + ";l=" + this.PCE_WDT.ToString();
            // Whatever follows the first non-breaking space in PCE_NAM is appended, starting with
            // that space; a space at position 0, or none at all, adds nothing.
            if (this.PCE_NAM.IndexOf('\u00A0') >0)
                result += this.PCE_NAM.Substring(this.PCE_NAM.IndexOf('\u00A0'));
            return result;
        }

        public string ToProductBaseKey(int trtId, int famId)
        {
            // The key uses the product name, code, class and norm with the given ids, passing
            // famId before trtId.
            return Product_Strict.ToStringBaseKey(this.PRD_NAM, this.PRD_COD, this.PRD_CLA, this.PRD_NRM, famId, trtId);
        }

        public bool Equals(Part_Import partimp)
        {
            // Only the project and part names take part in equality; all other fields are ignored.
            return this.COM_NAM == partimp.COM_NAM && this.PCE_NAM == partimp.PCE_NAM ? true : false;
        }

        public override int GetHashCode()
        {
          return ToString().GetHashCode();
        }
    }
}
