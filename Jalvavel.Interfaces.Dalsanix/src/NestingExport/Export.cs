/*
 * Writes one XML file per nesting of a fabrication job, describing its bars and the parts cut from
 * each bar. Run first gathers the nesting ids and loads the job's bar items once. For each nesting
 * it links those items to the nesting's bars through a DataSet relation, adds per-part statistics,
 * builds a Nesting object, serializes it and writes it as UTF-8 into the export folder. The stored
 * ExportOptions decide whether the user names each file and whether wide rectangular tubes are
 * renamed. Run and ShowDialogOptions both need a valid license feature, which the constructor
 * reads only once the Manager is initialized.
 */
namespace Jalvavel.Interfaces.Dalsanix.NestingExport
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using ElnoRa;
    using ElnoRa.Data;
    using ValvoNia.Base;
    using ValvoNia.Base.Attributes;
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Exceptions;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Tools;
    using NormeLin;
    using NormeLin.Base.Profile;
    using NormeLin.Plm.Nesting;
    using NormeLin.Plm.NestBar;
    using NormeLin.Plm.Nestdet;
    using NormeLin.Plm.NestItem;
    using Jalvavel.Forms;
    using Jalvavel.Interfaces.Dalsanix.NestingExport.File;
    using VelviLor;
    using Jalvavel.Processes.Api.Link;
    using Jalvavel.Processes.Api.Model.Link;
    using Jalvavel.Processes.Base.Link;
    using Jalvavel.Processes.Plm.Link;

    /// <summary>
    /// Options set or deserialized before Run control how it behaves; until then a fresh
    /// ExportOptions with its defaults applies.
    /// </summary>
    [LinkObjectInfo]
    public class Export : IFabricationJobExport, ILinkExport
    {
        // Fields
        private FeatureInfo softProtect;
        /// <summary>
        /// Never null after construction, because SetOptions ignores null and DeserializeOptions
        /// falls back to new defaults.
        /// </summary>
        private ExportOptions options;
        /// <summary>
        /// Stored by Run so that GetFileNameFromUser can place the user's chosen name in the same
        /// folder.
        /// </summary>
        private string exportFolderPath;
        /// <summary>
        /// Only passed on to the options form; Run does not read it.
        /// </summary>
        private bool readOnly;

        // Properties
        public bool HasOptions => true;

        public string Name => "Dalsanix Nesting Export";

        // Constructors
        public Export()
        {
            // Without an initialized Manager the feature stays null, so CheckLicense returns false
            // and both Run and ShowDialogOptions throw ProtectException.
            if (Manager.Initialized)
            {
                this.softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
            }

            this.options = new ExportOptions();
        }

        /// <summary>
        /// Returns nothing; each qualifying nesting produces a file on disk, and any exception,
        /// including a cancelled file name prompt, stops the remaining nestings.
        /// </summary>
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            if (!this.CheckLicense())
            {
                throw new ProtectException();
            }

            var idList = new List<int>();
            this.exportFolderPath = exportFolderPath;

            FabricationJobExportParameters parameters1 = null;
            if (parameters is FabricationJobExportParameters)
            {
                parameters1 = (FabricationJobExportParameters)parameters;
                // A null or empty id list means the whole job, so every nesting the factory
                // returns for the MefId is exported.
                if (parameters1.NestingIdList == null || parameters1.NestingIdList.Count == 0)
                {
                    foreach (Nesting_Row nestingRow in Nesting_Factory.GetByMefIdSansProvisoire(parameters1.MefId))
                    {
                        // Ids that cannot be converted become 0.
                        idList.Add(nestingRow.NES_ID.ToInt32(0));
                    }
                }
                else
                {
                    idList.AddRange(parameters.NestingIdList);
                }
            }
            else
            {
                idList.AddRange(parameters.NestingIdList);
            }

            // With no ids nothing is loaded and no file is written.
            if (idList.Count > 0)
            {
                var profileTable = Profile_Factory.GetAll();
                // Loaded once for the whole job and shared by every nesting in the loop; each
                // nesting's items are picked out later through the relation.
                var barItemsTable = NestItem_Factory.GetBarItemsForNesting(CurrentCompany.ID, parameters1.MefId);

                foreach (var id in idList)
                {
                    var barTable = NestBar_Factory.GetBars(id);

                    // A null table from either factory aborts the whole export instead of skipping
                    // this nesting.
                    if (barTable == null || barItemsTable == null)
                    {
                        throw new ArgumentNullException();
                    }

                    var barCount = barTable.Rows.Count;
                    var barItemCount = barItemsTable.Rows.Count;

                    // A nesting with no bars, or a job with no bar items, is skipped without
                    // creating a file.
                    if (barCount > 0 && barItemCount > 0)
                    {
                        var nesting = new Nesting();
                        nesting.TimeStamp = DateTime.Now;

                        var ds = new DataSet();
                        // barTable is loaded fresh for each id, so it can be added to this new
                        // DataSet.
                        ds.Tables.Add(barTable);
                        // A DataTable can belong to only one DataSet, and barItemsTable is reused
                        // for every nesting, so each DataSet gets its own copy.
                        var nestingItemsTable = barItemsTable.Copy();
                        ds.Tables.Add(nestingItemsTable);
                        // Parent and child rows are matched on STB_NES_ID; passing false creates
                        // no constraints, so the parent column need not hold unique values and
                        // child rows without a parent are allowed.
                        ds.Relations.Add("barItemRelation", barTable.Columns["STB_NES_ID"], nestingItemsTable.Columns["STB_NES_ID"], false);

                        // Project and drawing names come from the first bar item row of this
                        // nesting's bars and are applied to the whole nesting.
                        var firstItemRow = barTable.Rows.Cast<DataRow>().SelectMany(r => r.GetChildRows("barItemRelation")).FirstOrDefault();
                        nesting.ProjectName = firstItemRow?["NS_PJ_CODE"].ToTrimmedString();
                        // Per-part statistics for this nesting, looked up below by each part's
                        // ST_IDT.
                        var statTable = Nestdet_Factory.GetNestDetStatForDalsanixNestingExport(id);
                        // Row 0 exists because barCount is positive here; this name also becomes
                        // the default file name.
                        nesting.Name = barTable.Rows[0]["STB_NES_NAME"].ToTrimmedString();
                        nesting.DrawingName = firstItemRow?["NS_DRG_CODE"].ToTrimmedString();

                        foreach (DataRow barRow in barTable.Rows)
                        {
                            // When a value cannot be converted, the bar id and quantity fall back
                            // to -1 and the length to 0.
                            var nestingBar = new Bar
                            {
                                BarIdt = barRow["STB_IDT"].ToInt32(-1),
                                Quantity = barRow["STB_QT"].ToInt32(-1),
                                Length = barRow["STB_REC_LEN"].ToDouble(0),
                                ProjectName = barRow["STB_PJ_CODE"].ToTrimmedString(),
                                State = FileHelper.GetBeamType(barRow["STB_STOCK_TYPE"].ToEnumType<StockType>()),
                                WorkstationName = barRow["STB_WP"].ToTrimmedString(),
                            };

                            var profileName = barRow["STB_PRF_NAME"].ToTrimmedString();

                            // Renaming applies only to tube profiles whose height is less than
                            // their width, and only when both the automatic rectangular tube
                            // parameter and the prefix are set; for example PRF_H 100 with PRF_B
                            // 200 qualifies, while 200 by 100 keeps its stored name.
                            if (this.options.RenameProfile)
                            {
                                var profile = profileTable.FirstOrDefault(p => p.PRF_ID.ToInt32(0) == barRow["STB_PRF_ID"].ToInt32(0));
                                if (profile != null && profile.PRF_CAT.ToProfileCategory() == Profile_Category.ProfilTube && profile.PRF_H.ToInt32(0) < profile.PRF_B.ToInt32(0))
                                {
                                    if (Param.DefaultPrfAutoRectTubeId > 0 && Param.RectangularTubesPrefix != null)
                                    {
                                        var newName = profile.GetRectTubeNameMaxDimensionFirst();
                                        // An empty generated name keeps the bar's stored profile
                                        // name.
                                        if (!string.IsNullOrEmpty(newName))
                                        {
                                            profileName = newName;
                                        }
                                    }
                                }
                            }

                            nestingBar.ProfileName = profileName;
                            // Looked up again whatever the rename option; an unknown profile id
                            // yields the default Profile_Category.
                            var fileProfile = profileTable.FirstOrDefault(p => p.PRF_ID.ToInt32(0) == barRow["STB_PRF_ID"].ToInt32(0));
                            nestingBar.ProfileCategory = FileHelper.GetProfile(fileProfile?.PRF_CAT.ToProfileCategory() ?? default(Profile_Category));
                            nestingBar.Depot = barRow["STB_DP_CODE"].ToTrimmedString();
                            nestingBar.MaterialName = barRow["STB_MT_CODE"].ToTrimmedString();

                            // A missing finish number is written as the literal NONE.
                            if (barRow["STB_FT_NUMBER"].IsNullOrDbNull())
                            {
                                nestingBar.PaintingName = "NONE";
                            }
                            else
                            {
                                nestingBar.PaintingName = barRow["STB_FT_NUMBER"].ToTrimmedString();
                            }

                            // The treatment is always written empty.
                            nestingBar.TreatmentName = string.Empty;
                            nestingBar.Description = barRow["NS_NO_BAR"].ToTrimmedString();

                            // The item rows linked to this bar row through the relation become its
                            // parts, in row order.
                            var parts = barRow.GetChildRows("barItemRelation");
                            var i = 0;
                            while (i < parts.Length)
                            {
                                var part = parts[i];
                                var nestingPart = new Part();
                                // Parts start as semi-finished and can only become finished
                                // through their statistics row.
                                nestingPart.State = PartState.SemiFinishedPart;

                                // Rows.Find searches by the stat table's primary key; without a
                                // match the part stays semi-finished and keeps its default weight
                                // and area.
                                var partStatRow = statTable.Rows.Find(part["ST_IDT"].ToInt32(0));
                                if (partStatRow != null)
                                {
                                    // Either flag is enough, so a part marked CAM or supervised
                                    // production is exported as finished.
                                    if (partStatRow["NES_CAM"].ToBoolean(false) || partStatRow["ND_EXP_SUPV_PRODUCTION"].ToBoolean(false))
                                    {
                                        nestingPart.State = PartState.FinishedPart;
                                    }

                                    nestingPart.Weight = partStatRow["NES_WEIGHT"].ToDouble(0);
                                    nestingPart.Area = partStatRow["NES_AREA"].ToDouble(0);
                                }

                                nestingPart.PartName = part["NS_ST_CODE"].ToTrimmedString();
                                nestingPart.Quantity = part["NS_QT"].ToInt32(0);
                                nestingPart.Length = part["NS_LEN"].ToDouble(0);
                                // Every part takes the nesting-level project name rather than a
                                // value from its own row.
                                nestingPart.ProjectName = nesting.ProjectName;

                                // Drawing and assembly names are set only when present; otherwise
                                // the Part keeps its own defaults.
                                if (!part["NS_DRG_CODE"].IsNullOrDbNull())
                                {
                                    nestingPart.DrawingName = part["NS_DRG_CODE"].ToTrimmedString();
                                }

                                if (!part["NS_ASM_CODE"].IsNullOrDbNull())
                                {
                                    nestingPart.AssemblyName = part["NS_ASM_CODE"].ToTrimmedString();
                                }

                                nestingBar.PartList.Add(nestingPart);
                                i++;
                            }

                            nesting.NestingList.Add(nestingBar);
                        }

                        var nestingString = Nesting.Serialize(nesting);

                        string fileName = null;
                        // Built from the nesting name and used either directly as the file name or
                        // as the suggestion in the prompt.
                        var defaultFileName = $"{nesting.Name}.xml";

                        if (this.options.CanChooseFileName)
                        {
                            // When a threading manager is supplied, the prompt runs through its
                            // InvokMethod; without one it runs on the calling thread.
                            if (exportThreading != null)
                            {
                                exportThreading.InvokMethod(delegate
                                {
                                    fileName = this.GetFileNameFromUser(defaultFileName);
                                });
                            }
                            else
                            {
                                fileName = this.GetFileNameFromUser(defaultFileName);
                            }
                        }
                        else
                        {
                            // Without a prompt, a file of the same name from an earlier export is
                            // overwritten.
                            fileName = Path.Combine(this.exportFolderPath, defaultFileName);
                        }

                        // The false argument overwrites any existing file, and Encoding.UTF8 also
                        // writes a byte order mark.
                        using (var sw = new StreamWriter(fileName, false, System.Text.Encoding.UTF8))
                        {
                            sw.Write(nestingString);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the options form on the current options and returns the form's dialog result.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            if (!this.CheckLicense())
            {
                throw new ProtectException();
            }

            var result = DialogResult.None;
            // The read-only flag from SetReadOnly is passed to the form.
            using (var om = new FormExportOptionsManager(this.options, this.readOnly))
            {
                om.Load();
                result = om.ShowDialog();
            }

            return result;
        }

        /// <summary>
        /// Null leaves the current options unchanged; any LinkOptions that is not an ExportOptions
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                if (!(options is ExportOptions exportOptions))
                {
                    throw new ArgumentOutOfRangeException();
                }

                this.options = exportOptions;
            }
        }

        public LinkOptions GetOptions() => this.options;

        public string SerializeOptions() => LinkDllLoader.Serialize(this.options);

        public void DeserializeOptions(string xml)
        {
            // The as cast turns a result of another type into null, and a null result of either
            // kind falls back to default options.
            this.options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if (this.options == null)
            {
                this.options = new ExportOptions();
            }
        }

        /// <summary>
        /// Valid only when the feature was found at construction and reports itself valid.
        /// </summary>
        public bool CheckLicense() => this.softProtect != null && this.softProtect.IsValid;

        public void SetReadOnly(bool value)
        {
            this.readOnly = value;
        }

        /// <summary>
        /// Shows the file name prompt pre-filled with the default name and returns the chosen name
        /// joined to the export folder; any result other than OK throws
        /// UserCanceledOperationException.
        /// </summary>
        private string GetFileNameFromUser(string defaultFileName)
        {
            var result = DialogResult.None;
            var fileName = string.Empty;
            using (var fileNameForm = new FormAskFileNameManager())
            {
                fileNameForm.Load();
                fileNameForm.SelectedFileName = defaultFileName;
                fileNameForm.FileExtension = ".xml";
                result = fileNameForm.ShowDialog();
                fileName = fileNameForm.SelectedFileName;
            }

            if (result == DialogResult.OK)
            {
                // Path.Combine returns the second argument unchanged when it is an absolute path,
                // so an absolute name entered in the prompt is used as it is.
                return Path.Combine(this.exportFolderPath, fileName);
            }

            throw new UserCanceledOperationException();
        }
    }
}
