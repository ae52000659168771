/*
 * Builds a collection of profiles, materials, bar stock and cutting programs from nested bar rows,
 * and writes each bar's ISO program plus a JSON manifest under a DriveFile folder.
 * GetExportRensarenISO walks the bar table once. For each bar it resolves the stock row, then
 * fetches or creates the material, profile and stock entries through AddMaterial, AddProfile and
 * AddStock, which fill the instance dictionaries. It then decodes the bar's stored ISO text and
 * preview into a ProgramObject keyed by bar id. The dictionaries are cleared at the start of each
 * call, and PgmObjectName reads the program dictionary afterwards to name the manifest.
 */
using Newtonsoft.Json;
using ValvoNia.Cad.Cam3D.Optimizing;
using NormeLin;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Plm.LinearNesting.Result;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Neststk;
using Jalvavel.Fnc;
using Jalvavel.Hmi.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ValvoNia.Services.Cad.Modeler;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;

namespace Jalvavel.Interfaces.Plm.Common
{
    /// <summary>
    /// Holds the source tables for one export context. The result dictionaries are reused across
    /// calls to GetExportRensarenISO, so a single instance must not run two exports at once.
    /// </summary>
    internal class ExportRensarenIso
    {
        /// <summary>
        /// Looked up by NST_ID to find each bar's profile, material and length.
        /// </summary>
        private Neststk_Table neststkTable;
        /// <summary>
        /// Looked up by NES_ID to find the nest number (NES_BON) used in program and file names.
        /// </summary>
        private Nesting_Table nestingTable;
        private Material_Table materialTable;
        private Profile_Table profileTable;

        /// <summary>
        /// Caches keyed by database id that are filled during one export. The ContainsKey checks in
        /// the loop ensure each id is created only once, so the Add calls in the helper methods do
        /// not hit duplicate keys.
        /// </summary>
        private Dictionary<int, MaterialObject> _materials = new Dictionary<int, MaterialObject>();
        private Dictionary<int, ProfileObject> _profiles = new Dictionary<int, ProfileObject>();
        /// <summary>
        /// Bars whose StockKey compares equal share one entry, and their BAR_QTY values are summed
        /// into it.
        /// </summary>
        private Dictionary<StockKey, StockObject> _stocks = new Dictionary<StockKey, StockObject>();
        /// <summary>
        /// Keyed by BAR_ID. A second bar row with the same BAR_ID makes Dictionary.Add throw, which
        /// ends the export.
        /// </summary>
        private Dictionary<int, ProgramObject> _programs = new Dictionary<int, ProgramObject>();

        /// <summary>
        /// The tables are kept by reference, not copied. AddProfile may later swap PRF_B and PRF_H
        /// on a row of profileTable.
        /// </summary>
        public ExportRensarenIso(Neststk_Table dorrevikTable, Nesting_Table nesTable, Material_Table materialTable, Profile_Table profileTable)
        {
            this.neststkTable = dorrevikTable;
            this.nestingTable = nesTable;
            this.profileTable = profileTable;
            this.materialTable = materialTable;
        }

        /// <summary>
        /// ddxExport picks the SVG preview source: a freshly rendered Cam3D preview when true,
        /// otherwise the stored BAR_IMA. stockManagement decides whether stock data goes into a
        /// separate stock list or onto each program's attributes. The collection is returned even
        /// when the manifest could not be written.
        /// </summary>
        internal ObjectsListCollection GetExportRensarenISO(string fileRoot, NestBar_Table barTable, bool ddxExport, bool stockManagement)
        {
            _materials.Clear();
            _profiles.Clear();
            _stocks.Clear();
            _programs.Clear();

            // Every file goes under fileRoot\DriveFile. ISO programs go into one subfolder per
            // nest number, and the manifest goes at this level.
            string rootDrivePathOut = Path.Combine(fileRoot, "DriveFile\\");


            foreach (NestBar_Row barRow in barTable)
            {
                // A bar row maps to its stock row through NST_ID, and to its nesting row through
                // NES_ID. If no stock row matches, dorrevikRow is null and the cast below throws on the
                // first field read.
                int nstId = ((NestBar_Base_Row)barRow).NST_ID.ToInt32(0);
                // FirstOrDefault scans the whole stock table for every bar, so the cost grows with
                // bars times stock rows.
                Neststk_Row dorrevikRow = neststkTable.Where(r => ((Neststk_Base_Row)r).NST_ID.ToInt32(0) == nstId).FirstOrDefault();
                int profilID = ((Neststk_Base_Row)dorrevikRow).PRF_ID.ToInt32(0);
                int materialID = ((Neststk_Base_Row)dorrevikRow).MAT_ID.ToInt32(0);
                double length = ((Neststk_Base_Row)dorrevikRow).NST_LEN.ToDouble(0);

                // BAR_QTY becomes both the program's total quantity and this bar's share of the
                // stock total.
                int quantity = ((NestBar_Base_Row)barRow).BAR_QTY.ToInt32(0);

                MaterialObject materialObject = null;
                if (_materials.ContainsKey(materialID))
                    materialObject = _materials[materialID];
                else
                    materialObject = AddMaterial(materialID, _materials);
                string materialCode = materialObject.Code;

                ProfileObject profileObject = null;
                if (_profiles.ContainsKey(profilID))
                    profileObject = _profiles[profilID];
                else
                    profileObject = AddProfile(profilID, _profiles);
                string progarlaVel = profileObject.Code;


                // Bars cut from the same profile, material and length merge here. For example, two
                // bars with BAR_QTY 3 and 2 that share a key give one stock entry with
                // TotalQuantity 5.
                StockKey key = new StockKey(profilID, materialID, length);
                if (_stocks.ContainsKey(key))
                    _stocks[key].TotalQuantity += quantity;
                else
                    AddStock(key, quantity, profileObject, materialObject, _stocks);


                int barID = ((NestBar_Base_Row)barRow).BAR_ID.ToInt32(0);

                int nesId = ((NestBar_Base_Row)barRow).NES_ID.ToInt32(0);
                // Distinct().FirstOrDefault() yields 0 when no nesting row has this NES_ID, so the
                // program name then starts with N0000000.
                int nestNumber = this.nestingTable.Where(r => ((Nesting_Base_Row)r).NES_ID.ToInt32(0) == nesId).Select(r => r.NES_BON.ToInt32(0)).Distinct().FirstOrDefault();

                int barIndex = barRow.BAR_IDT.ToInt32(0);

                // Zero-padded name, for example nestNumber 42 and barIndex 3 give "N0000042_03".
                // Wider numbers are not cut, because D7 and D2 only set minimum widths.
                string name = string.Format("N{0:D7}_{1:D2}", (object)nestNumber, (object)barIndex);
                // Placeholder program that stays in place when BAR_ISO is null or its decoding
                // fails with anything other than ArgumentNullException.
                string[] isoCodeLines = new string[1]
                  {
                    "_Xml_Graph[" + name + "]"
                  };
                if (!((NestBar_Base_Row)barRow).BAR_ISO.IsNullOrDbNull())
                {
                    try
                    {
                      // BAR_ISO is expected as zipped ASCII text split on Environment.NewLine. If
                      // ByteUnzip throws ArgumentNullException, the catch below reads the same
                      // bytes as plain ASCII instead.
                      isoCodeLines =  System.Text.Encoding.ASCII.GetString(ConversionFunctions.ByteUnzip((byte[])((NestBar_Base_Row)barRow).BAR_ISO)).Split(new string[]
                        {
                            System.Environment.NewLine
                        }, StringSplitOptions.None);
                    }
                    catch (System.ArgumentNullException)
                    {
                        isoCodeLines = System.Text.Encoding.ASCII.GetString((byte[])((NestBar_Base_Row)barRow).BAR_ISO).Split(new string[]
                            {
                            System.Environment.NewLine
                            }, StringSplitOptions.None);
                    }
                    catch (Exception ex)
                    {
                      // The failure is only logged. isoCodeLines keeps the placeholder, which is
                      // then written to the .ncp file and stored on the program.
                      ValvoNia.Base.Log.WriteLog(ex, "Error in supermax barrow mode am", "", false);
                    }
                    // string.Split always returns at least one element, so this only skips the
                    // write when the array is null.
                    if (isoCodeLines != null && ((IEnumerable<string>)isoCodeLines).Count<string>() > 0)
                    {
                        // The file name uses BAR_IDT with a fallback of 1, while the program name
                        // above uses a fallback of 0. For example, nest 42 and BAR_IDT 3 give
                        // DriveFile\42\p_42_3.ncp.
                        string outputFilePath = string.Format("p_{0}_{1}.ncp", (object)nestNumber, (object)barRow.BAR_IDT.ToInt32(1));
                         SaveToFile(Path.Combine(rootDrivePathOut, nestNumber.ToString(), outputFilePath), string.Join(Environment.NewLine, isoCodeLines));
                    }
                }
                ProgramObject program = new ProgramObject()
                {
                    Name = name,
                    ProgramType = ProgramType.programFile,
                    SVGEntity = "",
                    Attributes = new ProgramAttributes()
                    {
                        TotalQuantity = quantity,
                        ExecutedQuantity = 0,
                    },
                    IsoCodeLines = (string[])isoCodeLines
                };
                // With stock management, profile, material and length sit in a ProgramStock linked
                // to the separate stock list. Without it, they are copied onto the program's own
                // attributes.
                if (stockManagement)
                {
                    program.Stock = new ProgramStock()
                    {
                        Attributes = new ProgramStockAttributes()
                        {
                            ProfileType = profileObject.ProfileType,
                            ProgarlaVel = profileObject.Code,
                            MaterialCode = materialObject.Code,
                            Length = length
                        }
                    };
                }
                else
                {
                    program.Stock = null;
                    program.Attributes.ProfileType = profileObject.ProfileType;
                    program.Attributes.ProgarlaVel = profileObject.Code;
                    program.Attributes.MaterialCode = materialObject.Code;
                    program.Attributes.Length = length;
                }

                // Plasma settings are read only for bars with a BAR_LOC value.
                if (!CompareFunctions.NullOrDbNull((object)((NestBar_Base_Row)barRow).BAR_LOC))
                {
                    BeamResult nestingResult = barRow.GetNestingResult();
                    if (!string.IsNullOrEmpty(nestingResult.Amperage))
                    {
                        // Amperage is underscore-separated: current, then plasma gas, then shield
                        // gas. For example, "A_B_C" sets the current from A and the gas values
                        // from B and C. Fields that are missing are left unset.
                        string[] amperage = nestingResult.Amperage.Split(new char[1] { '_' });
                        if (((IEnumerable<string>)amperage).Count<string>() >= 1)
                            program.Attributes.ProgramPlasmaCurrent = ((object)amperage[0]).ToDouble(0.0);
                        if (((IEnumerable<string>)amperage).Count<string>() >= 2)
                            program.Attributes.PlasmaGasCut = (GasTypeCut)Enum.Parse(typeof(GasTypeCut), amperage[1]);
                        if (((IEnumerable<string>)amperage).Count<string>() >= 3)
                            program.Attributes.ShieldGasCut = (GasTypeCut)Enum.Parse(typeof(GasTypeCut), amperage[2]);
                    }
                }
                if (ddxExport)
                {
                    try
                    {
                        // Renders the preview from the bar's Cam3D at the Optimizing level and
                        // uses only the first cutting.
                        ValvoNia.Cad.Cam3D.Cam3D cam3D = ((SOLVEVAN_Cam3DManager)((NestBar_Base_Row)barRow).GetCam3DRowManager()).GetCam3D(Cam3DUpdateLevel.Optimizing);
                        ValvoNia.Services.Cad.Modeler.Modeler3D modeler3D = ValvoNia.Services.Cad.Modeler.Modeler3D.GetInstance();
                        using (MemoryStream memoryStream = new MemoryStream())
                        {
                            modeler3D.GetRensarenBarPreview(cam3D.Optimizing.Cuttings.FirstOrDefault<CuttingNesting>(), PreviewStyle.Image, PreviewStreamFormat.SVG, RepresentationMode.Plasma, memoryStream);
                            // The stream is rewound so the reader starts at the beginning of the
                            // SVG that the modeler just wrote.
                            memoryStream.Position = 0L;
                            using (StreamReader streamReader = new StreamReader((Stream)memoryStream))
                                program.SVGEntity = streamReader.ReadToEnd();
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failed render leaves SVGEntity as the empty string set when the
                        // program was created.
                        ValvoNia.Base.Log.WriteLog(ex, "Error in supermax", "", false);
                    }
                }
                else
                {
                    if (!((NestBar_Base_Row)barRow).BAR_IMA.IsNullOrDbNull())
                    {
                        try
                        {
                            // Same decoding as BAR_ISO: zipped ASCII first, then raw ASCII bytes
                            // on ArgumentNullException. Other errors leave SVGEntity empty.
                            program.SVGEntity = System.Text.Encoding.ASCII.GetString(ConversionFunctions.ByteUnzip((byte[])((NestBar_Base_Row)barRow).BAR_IMA));
                        }
                        catch (System.ArgumentNullException)
                        {
                            program.SVGEntity = System.Text.Encoding.ASCII.GetString((byte[])((NestBar_Base_Row)barRow).BAR_IMA);
                        }
                        catch (Exception ex)
                        {
                        ValvoNia.Base.Log.WriteLog(ex, "Error in rensaren", "", false);
                        }
                    }
                }
                program.InitEmptyPieceList();
                // Throws on a repeated BAR_ID, which aborts the export before the manifest is
                // written.
                _programs.Add(barID, program);
            }

            ObjectsListCollection objectsListCollection = new ObjectsListCollection();
            // Lists go in the order profiles, materials, stock (only with stockManagement), then
            // programs, which is the order they serialize in.
            objectsListCollection.Add((BaseObjectsList)new ProfileObjectList()
            {
                Objects = _profiles.Values.ToList<ProfileObject>()
            });
            objectsListCollection.Add((BaseObjectsList)new MaterialObjectsList()
            {
                Objects = _materials.Values.ToList<MaterialObject>()
            });
            if (stockManagement)
                objectsListCollection.Add((BaseObjectsList)new StockObjectList()
                {
                    Objects = _stocks.Values.ToList<StockObject>()
                });
            objectsListCollection.Add((BaseObjectsList)new ProgramObjectList()
            {
                Objects = _programs.Values.ToList<ProgramObject>()
            });
            try
            {
                // Serialization, naming and writing share one try. If no bar produced a program,
                // PgmObjectName throws, and the empty catch means no manifest is written and no
                // error is reported.
                string text = JsonConvert.SerializeObject((object)objectsListCollection, Formatting.Indented);
                string outputFilePath = PgmObjectName + "_Manifest.json";
                SaveToFile(Path.Combine(rootDrivePathOut, outputFilePath), text);
            }
            catch
            {
            }
            return objectsListCollection;
        }

        /// <summary>
        /// Name of the first entry the program dictionary enumerates. First() throws
        /// InvalidOperationException when the dictionary is empty. The field is created with the
        /// instance, so the null check never applies.
        /// </summary>
        public string PgmObjectName=> _programs?.First().Value.Name;

        /// <summary>
        /// Looks up the material name by MAT_ID. The "MA_{id}" code, for example "MA_5", is used
        /// only when no row matches. A DBNull name becomes an empty string rather than falling
        /// back. Every material gets the same fixed specific weight and framework type.
        /// </summary>
        private MaterialObject AddMaterial(int matId, Dictionary<int, MaterialObject> glMaterials)
        {
            string str1 = ((IEnumerable<Material_Row>)materialTable).Where<Material_Row>((Func<Material_Row, bool>)(m => ((object)m.MAT_ID).ToInt32(0) == matId)).Select<Material_Row, string>((Func<Material_Row, string>)(m => ((object)m.MAT_NAM).ToString())).FirstOrDefault<string>();
            if (str1 == null)
                str1 = string.Format("MA_{0}", (object)matId);
            string code = str1;
            MaterialObject materialObject = new MaterialObject()
            {
                Code = code,
                Attributes = new MaterialObjectAttributes()
                {
                    SpecificWeight = 7.85,
                    MaterialTypeAttribute = MaterialType.framework
                }
            };
            glMaterials.Add(matId, materialObject);
            return materialObject;
        }
        private ProfileObject AddProfile(int prfId, Dictionary<int, ProfileObject> glProfiles)
        {
            // No matching row leaves profileRow null, and the next line then throws.
            Profile_Row profileRow = ((IEnumerable<Profile_Row>)profileTable).Where<Profile_Row>((Func<Profile_Row, bool>)(p => ((object)p.PRF_ID).ToInt32(0) == prfId)).FirstOrDefault<Profile_Row>();
            // The profile category is mapped to a type name. That name must parse as a ProfileType
            // below, and it also drives the HEA_IPE special case.
            string str = FncConverter.GetFncProfile(((Profile_Row)profileRow).PRF_CAT.ToProfileCategory((Profile_Category)32), true);
            string ProfCode = ((Profile_Row)profileRow).Name;
            // For HEA_IPE names that contain an auto separator and have height smaller than width,
            // the row's PRF_B and PRF_H are swapped in the shared table. The code is then rebuilt
            // as prefix, H, separator, B, separator, A. For example, prefix "P", separator "x", H
            // 100, B 200 and A 5 give "P200x100x5".
            if (str == "HEA_IPE")
            {
                int index = ((Profile_Row)profileRow).Name.ToUpper().IndexOfAny(Profile_Factory.GetProfileAutoSeparator());
                if (index >= 0 && ((object)((Profile_Row)profileRow).PRF_H).ToDouble(0.0) < ((object)((Profile_Row)profileRow).PRF_B).ToDouble(0.0))
                {
                    object prfB = ((Profile_Row)profileRow).PRF_B;
                    ((Profile_Row)profileRow).PRF_B = ((Profile_Row)profileRow).PRF_H;
                    ((Profile_Row)profileRow).PRF_H = prfB;
                    string prfix = null, suffix = null;
                    Profile_Factory.GetPrefixe(((Profile_Row)profileRow).Name, out prfix, out suffix);
                    string sep = ((Profile_Row)profileRow).Name[index].ToString();
                    // The field values are concatenated as objects, so each number appears in
                    // whatever form its ToString gives.
                    ProfCode = prfix + (object)((Profile_Row)profileRow).PRF_H + sep + (object)((Profile_Row)profileRow).PRF_B + sep + (object)((Profile_Row)profileRow).PRF_A;
                }
            }
            ProfileType result1;
            // An unparseable type name throws here, after any H/B swap on the row has already been
            // made. The exception leaves GetExportRensarenISO.
            if (!Enum.TryParse<ProfileType>(str, out result1))
                throw new Exception("gcErr_ProfileTypeNotManage:" + str + "-11111111111111111111111111111");
            ProfileObject profileObject = new ProfileObject()
            {
                Code = ProfCode,
                ProfileType = result1,
                ProfileAttributes = (ProfileAttributes)this.GetProfileAttributes(profileRow, result1)
            };
            glProfiles.Add(prfId, profileObject);
            return profileObject;
        }
        /// <summary>
        /// Copies the dimension columns into the attribute slots each profile type uses. The
        /// mapping differs by type, for example tube puts PRF_B into ProfileSA while HEA_IPE_UNP
        /// puts it into ProfileSBA. Types with no case return attributes with every value left at
        /// its default.
        /// </summary>
        private ProfileAttributes GetProfileAttributes(Profile_Row profileRow, ProfileType ProfileType)
        {
            ProfileAttributes profileAttributes = new ProfileAttributes();
            switch (ProfileType)
            {
                case ProfileType.HEA_IPE_UNP:
                    profileAttributes.ProfileSBA = ((Profile_Row)profileRow).PRF_B.ToDouble(0.0);
                    profileAttributes.ProfileSA = ((Profile_Row)profileRow).PRF_H.ToDouble(0.0);
                    profileAttributes.ProfileTA = ((Profile_Row)profileRow).PRF_A.ToDouble(0.0);
                    profileAttributes.ProfileR = ((Profile_Row)profileRow).PRF_R.ToDouble(0.0);
                    break;
                case ProfileType.tube:
                    profileAttributes.ProfileSA = ((Profile_Row)profileRow).PRF_B.ToDouble(0.0);
                    profileAttributes.ProfileSBA = ((Profile_Row)profileRow).PRF_H.ToDouble(0.0);
                    profileAttributes.ProfileTBA = ((Profile_Row)profileRow).PRF_A.ToDouble(0.0);
                    profileAttributes.ProfileR = ((Profile_Row)profileRow).PRF_R.ToDouble(0.0);
                    break;
                case ProfileType.angle:
                    profileAttributes.ProfileSBA = ((Profile_Row)profileRow).PRF_B.ToDouble(0.0);
                    profileAttributes.ProfileSA = ((Profile_Row)profileRow).PRF_H.ToDouble(0.0);
                    profileAttributes.ProfileTBA = ((Profile_Row)profileRow).PRF_E.ToDouble(0.0);
                    profileAttributes.ProfileTA = ((Profile_Row)profileRow).PRF_A.ToDouble(0.0);
                    profileAttributes.ProfileR = ((Profile_Row)profileRow).PRF_R.ToDouble(0.0);
                    break;
                case ProfileType.L_Angle:
                    profileAttributes.ProfileSBB = ((Profile_Row)profileRow).PRF_B.ToDouble(0.0);
                    profileAttributes.ProfileSBA = ((Profile_Row)profileRow).PRF_C.ToDouble(0.0);
                    profileAttributes.ProfileSA = ((Profile_Row)profileRow).PRF_H.ToDouble(0.0);
                    profileAttributes.ProfileDSA = ((Profile_Row)profileRow).PRF_C1.ToDouble(0.0);
                    profileAttributes.ProfileDSB = ((Profile_Row)profileRow).PRF_B1.ToDouble(0.0);
                    profileAttributes.ProfileTBA = ((Profile_Row)profileRow).PRF_E.ToDouble(0.0);
                    profileAttributes.ProfileTA = ((Profile_Row)profileRow).PRF_A.ToDouble(0.0);
                    profileAttributes.ProfileTBB = ((Profile_Row)profileRow).PRF_E1.ToDouble(0.0);
                    break;
                case ProfileType.tune:
                    profileAttributes.ProfileSA = ((Profile_Row)profileRow).PRF_B.ToDouble(0.0);
                    profileAttributes.ProfileSBA = ((Profile_Row)profileRow).PRF_H.ToDouble(0.0);
                    profileAttributes.ProfileTBA = ((Profile_Row)profileRow).PRF_A.ToDouble(0.0);
                    profileAttributes.ProfileTA = ((Profile_Row)profileRow).PRF_E.ToDouble(0.0);
                    profileAttributes.ProfileR = ((Profile_Row)profileRow).PRF_R.ToDouble(0.0);
                    break;
                case ProfileType.C_Profile:
                    profileAttributes.ProfileSBA = ((Profile_Row)profileRow).PRF_B.ToDouble(0.0);
                    profileAttributes.ProfileSA = ((Profile_Row)profileRow).PRF_H.ToDouble(0.0);
                    profileAttributes.ProfileTA = ((Profile_Row)profileRow).PRF_A.ToDouble(0.0);
                    profileAttributes.ProfileTBA = ((Profile_Row)profileRow).PRF_E.ToDouble(0.0);
                    profileAttributes.ProfileR = ((Profile_Row)profileRow).PRF_R.ToDouble(0.0);
                    break;
                case ProfileType.I_Profile:
                    profileAttributes.ProfileSBA = ((Profile_Row)profileRow).PRF_B.ToDouble(0.0);
                    profileAttributes.ProfileSA = ((Profile_Row)profileRow).PRF_H.ToDouble(0.0);
                    profileAttributes.ProfileTA = ((Profile_Row)profileRow).PRF_A.ToDouble(0.0);
                    profileAttributes.ProfileR = ((Profile_Row)profileRow).PRF_R.ToDouble(0.0);
                    break;
                case ProfileType.Z_ZEDWhole:
                    profileAttributes.ProfileSBA = ((Profile_Row)profileRow).PRF_B.ToDouble(0.0);
                    profileAttributes.ProfileSA = ((Profile_Row)profileRow).PRF_H.ToDouble(0.0);
                    profileAttributes.ProfileTA = ((Profile_Row)profileRow).PRF_A.ToDouble(0.0);
                    profileAttributes.ProfileSAB = ((Profile_Row)profileRow).PRF_C.ToDouble(0.0);
                    profileAttributes.ProfileR = ((Profile_Row)profileRow).PRF_R.ToDouble(0.0);
                    break;
                case ProfileType.T_Profile:
                    profileAttributes.ProfileSA = ((Profile_Row)profileRow).PRF_H.ToDouble(0.0);
                    profileAttributes.ProfileTA = ((Profile_Row)profileRow).PRF_A.ToDouble(0.0);
                    break;
                case ProfileType.PlatBarre:
                    profileAttributes.ProfileSA = ((Profile_Row)profileRow).PRF_H.ToDouble(0.0);
                    profileAttributes.ProfileSBA = ((Profile_Row)profileRow).PRF_A.ToDouble(0.0);
                    break;
                case ProfileType.Plate:
                    profileAttributes.ProfileSA = ((Profile_Row)profileRow).PRF_H.ToDouble(0.0);
                    profileAttributes.ProfileTA = ((Profile_Row)profileRow).PRF_A.ToDouble(0.0);
                    break;
                case ProfileType.Square:
                    profileAttributes.ProfileSBA = ((Profile_Row)profileRow).PRF_B.ToDouble(0.0);
                    profileAttributes.ProfileSA = ((Profile_Row)profileRow).PRF_H.ToDouble(0.0);
                    break;
            }
            return profileAttributes;
        }

        /// <summary>
        /// Creates the stock entry for the first bar with a given key. Later bars with the same key
        /// only add to TotalQuantity in the loop, so the length comes from the key and the codes
        /// come from the first bar's profile and material.
        /// </summary>
        private StockObject AddStock(
          StockKey key,
          int quantity,
          ProfileObject profile,
          MaterialObject material,
          Dictionary<StockKey, StockObject> bradavanStock)
        {
            StockObject stockObject = new StockObject()
            {
                TotalQuantity = quantity,
                ExecutedQuantity = 0,
                ProfileType = profile.ProfileType,
                Attributes = new StockAttributes()
                {
                    ProgarlaVel = profile.Code,
                    MaterialCode = material.Code,
                    StockItemType = "BarStock",
                    Length = key.length
                }
            };
            bradavanStock.Add(key, stockObject);
            return stockObject;
        }

        /// <summary>
        /// This creates the target folder if needed and overwrites any existing file. The text is
        /// written as ASCII, so any non-ASCII character is written as '?'. Write failures are
        /// logged, and the caller gets no signal.
        /// </summary>
        internal static void SaveToFile(string fileName, string value)
        {
            FileInfo fileInfo = new FileInfo(fileName);
            // Directory creation sits outside the try, so a failure there reaches the caller
            // instead of the log.
            if (!System.IO.Directory.Exists(fileInfo.Directory.FullName))
                System.IO.Directory.CreateDirectory(fileInfo.Directory.FullName);
            try
            {
                // FileMode.Create truncates an existing file, so a shorter program leaves no stale
                // tail.
                using (FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {
                    byte[] bytes = System.Text.Encoding.ASCII.GetBytes(value);
                    fileStream.Write(bytes, 0, bytes.Length);
                    fileStream.Close();
                }
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, "Error saving " + fileName, "", false);
            }
        }
    }
}
