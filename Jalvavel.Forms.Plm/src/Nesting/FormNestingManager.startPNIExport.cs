/*
 * Exports the current nesting job as a PNI file, then copies it into a job folder for each
 * DDX-enabled workstation and asks each machine, by IP, for its tool data. The export runs on a
 * background worker. The PNI is first written to the temp folder, then reopened and its nestings
 * cleared. Stock inventory items built from profile commercial lengths are added, and the result
 * is saved once per workstation. After the user confirms a profile selection dialog, each nested
 * part is written to every workstation folder through the EWX converter, and the DDX program is
 * started on the first folder. A separate handler opens the nesting priority manager, but only
 * once the user has saved.
 */
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.DDX;
using ValvoNia.Services.Cad.Converters;
using ValvoNia.UI;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using Jalvavel.Hmi.Processes;
using Jalvavel.Pni;
using Jalvavel.Pni.Serialization;
using Jalvavel.Processes.Plm.Ddx;
using Jalvavel.Processes.Plm.Pni;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Traduction = ValvoNia.Base.Traduction;
using StockType = Jalvavel.Pni.StockType;
using Directory = System.IO.Directory;

namespace Jalvavel.Forms.Plm.Nesting
{
    public abstract partial class FormNestingManager<T> : FormStandardManager<T>
        where T : FormNesting
    {
        /// <summary>
        /// This is the DoWork handler, so the sender is cast to BackGroundWorkerForm for progress
        /// and caption updates. It returns after a message box when no workstation is DDX-enabled
        /// or no fabrication job is loaded.
        /// </summary>
        private void startPNIExport(object sender, DoWorkEventArgs e)
        {
            (sender as BackGroundWorkerForm).ReportProgress(-1);

            ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnExportDDX);

            // dataDDX is loaded only on the first call, and later exports reuse the same
            // workstation rows.
            if (dataDDX == null)
            {
                dataDDX = WSPARAM_Factory.GetWSEnabledForDDX(CurrentCompany.ID);
            }
            // Both tables are required: the workstation rows supply the target folders, and
            // fabjobTable[0] supplies the MEB_ID and the job folder name used below.
            if (dataDDX.Rows.Count == 0 || fabjobTable.Count <= 0)
            {
                System.Windows.Forms.MessageBox.Show(Traduction.TradWord("Transfert de pni impossible"), Traduction.TradWord("Erreur"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            using (var exporter = new PniJobExporter())
            {
                var exportPniParams = new PniJobExporterArgs();

                // ToInt32 with a fallback of 0 means a missing or non-numeric MEB_ID is passed to
                // the exporter as 0.
                exportPniParams.MefId = ObjectExtensions.ToInt32(fabjobTable[0]["MEB_ID"], 0);
                exportPniParams.ExportFolderPath = Path.GetTempPath();
                exportPniParams.ExportFilename = "export.pni";
                exportPniParams.ExportStock = true;
                exportPniParams.PartExportFormat = Jalvavel.Pni.PartExportFormat.DSTV;
                exportPniParams.Note2BarName = false;
                exportPniParams.WithPreview = false;

                // The nesting id is set only when nested details exist, and it is taken from the
                // first row.
                if (nestdetTable.Count > 0)
                {
                    exportPniParams.NestDetNesId = ObjectExtensions.ToInt32(nestdetTable[0].NES_ID, 0);
                }

                // This path must match where the exporter writes, because the File.Exists test
                // further down decides whether any distribution happens.
                var pniPath = $"{exportPniParams.ExportFolderPath}\\{exportPniParams.ExportFilename}";

                try
                {
                    // Any previous export.pni is deleted so the later existence test reflects this
                    // run. A failed delete is shown to the user but does not stop the export.
                    if (File.Exists(pniPath)) File.Delete(pniPath);
                }
                catch (Exception ex)
                {
                    ElnoRa.MessageBox.Show(ex);
                }
                try
                {
                    (sender as BackGroundWorkerForm).Text = "Generating pni file";
                    // If the exporter throws, the error is shown and the whole operation ends
                    // here.
                    exporter.Run(exportPniParams);
                    (sender as BackGroundWorkerForm).Text = string.Empty;
                }
                catch (Exception ex)
                {
                    ElnoRa.MessageBox.Show(ex);
                    return;
                }

                // If the exporter finished without producing the file, the method ends without any
                // message.
                if (File.Exists(pniPath))
                {
                    bool pniRead = false;

                    string mag = fabjobTable[0][""].ToString();
                    StringBuilder messages = new StringBuilder();
                    messages.AppendLine(Traduction.TradWord(""));

                    // Success is reported through the ref flag rather than by the returned object.
                    ProductionNestingIntegration pni = PniSerializer.Open(pniPath, ref pniRead);

                    if (!pniRead)
                    {
                        System.Windows.Forms.MessageBox.Show(Traduction.TradWord("Erreur") + " " + pniPath, Traduction.TradWord("Erreur"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // Nestings are removed so the copies sent to the workstations carry the order
                    // parts and the inventory added next, but no nesting results.
                    if (pni.Nestings.NestingsList.Count > 0) pni.Nestings.NestingsList.Clear();

                    // Inventory is added before the save loop so that every workstation copy
                    // contains it.
                    SetNestArticleAccessories(pni);

                    List<string> alPathDdx = new List<string>();
                    // Each workstation gets the folder WS_DDX_FOD\mag. It receives the PNI copy
                    // and four JSON files. The folder is added to alPathDdx before the try block,
                    // so a workstation whose save fails is still a target for the DDX parts
                    // written later.
                    foreach (DataRow rowws in dataDDX.Rows)
                    {
                        var imprim = rowws["WS_DES"].ToString().Trim();

                        string pathPni = null;
                        string pathxTextTools = null;

                        alPathDdx.Add(Path.Combine(rowws["WS_DDX_FOD"].ToString(), mag));
                        try
                        {

                            string pathordre = Path.Combine(rowws["WS_DDX_FOD"].ToString(), mag);

                            Directory.CreateDirectory(pathordre);

                            pathPni = Path.Combine(pathordre, $"{mag}.pni");
                            PniSerializer.Save(pni, pathPni);

                            try
                            {
                                // Range(1, 199) requests the machine parameters P1 through P199.
                                // Failures here are caught by the inner catch, so the PNI copy is
                                // still reported as valid even when the machine cannot be reached.
                                using (var task = new GetToolsProcess())
                                {
                                    var result = (GetToolsProcessResult)task.Run(new GetToolsProcessParams
                                    {
                                        Ip = rowws["WS_IP"].ToString().Trim(),
                                        MachineParameters = Enumerable.Range(1, 199).Select(i => $"P{i}")
                                    });

                                    {
                                        var tools = result.ToolsDescriptions;
                                        // Only tools that are not disabled are written to
                                        // GetTools.json.
                                        string toolsJson = JsonConvert.SerializeObject(tools.Where(td => !td.Disabled).ToList());

                                        pathxTextTools = Path.Combine(pathordre, "GetTools.json");
                                        File.WriteAllText(pathxTextTools, toolsJson);
                                        messages.AppendLine($"{imprim} || {pathxTextTools}");

                                        toolsJson = JsonConvert.SerializeObject(result.MachineParameters);
                                        pathxTextTools = Path.Combine(pathordre, "GetMachineParameters.json");
                                        File.WriteAllText(pathxTextTools, toolsJson);
                                        messages.AppendLine($"{imprim} || {pathxTextTools}");

                                        toolsJson = JsonConvert.SerializeObject((result).ToolHolders);
                                        pathxTextTools = Path.Combine(pathordre, "GetToolHolders.json");
                                        File.WriteAllText(pathxTextTools, toolsJson);
                                        messages.AppendLine($"{imprim} || {pathxTextTools}");

                                        toolsJson = JsonConvert.SerializeObject((result).MachineSetup);
                                        pathxTextTools = Path.Combine(pathordre, "GetMachinesSetup.json");
                                        File.WriteAllText(pathxTextTools, toolsJson);
                                        messages.AppendLine($"{imprim} || {pathxTextTools}");
                                    }

                                }
                            }
                            catch (Exception ex)
                            {
                                // pathxTextTools holds the last JSON path assigned before the
                                // failure, or null if the tool query itself failed.
                                messages.AppendLine($"{imprim} || {pathxTextTools} || {Traduction.TradWord("erreur de communication :")} || {ex.Message}");
                            }

                            messages.AppendLine($"{imprim} || {pathPni} valide");
                        }
                        catch
                        {
                            // Reached when the folder cannot be created or the PNI cannot be
                            // saved. pathPni may still be null in that case.
                            messages.AppendLine($"{imprim} || {pathPni} | {Traduction.TradWord("erreur de communication :")}");
                            continue;
                        }
                    }

                    // DDX part files are produced only when a Cam3D nest-detail manager exists.
                    // Otherwise only an error is logged.
                    if (cam3DNestdetmanager != null)
                    {
                        cam3DNestdetmanager.Context.Level = NormeLin.Cam3DUpdateLevel.Management;

                        List<ValvoNia.Cad.Cam3D.ProjectStructure.Part> parts = new List<ValvoNia.Cad.Cam3D.ProjectStructure.Part>();
                        // Deleted and detached rows are skipped, and only the first part of each
                        // row's Cam3D project is collected.
                        foreach (var nestDetmangae in cam3DNestdetmanager.Rows)
                        {
                            if (nestDetmangae != null
                                && nestDetmangae.NestdetRow.State != DataRowState.Deleted
                                && nestDetmangae.NestdetRow.State != DataRowState.Detached)
                            {
                                var cam3D = nestDetmangae.GetCam3D(NormeLin.Cam3DUpdateLevel.Management);
                                if (cam3D != null)
                                {
                                    parts.Add(cam3D.ProjectStructure.Parts[0]);
                                }
                            }
                        }

                        DialogResult lsDialogResult = DialogResult.OK;
                        List<string> uProfileUp = new List<string>();

                        // The dialog is invoked through dgvPart because this code runs on the
                        // worker thread. The dialog result and the U-flange-up profiles are passed
                        // out through the captured locals. The validation delegate always accepts.
                        new MultiThreading(this.dgvPart).InvokeMethod(new MethodInvoker(() =>
                        {
                            PartProfileSelectionForm form = new PartProfileSelectionForm(parts);
                            form.ValidateCompleteStatex += () =>
                            {
                                return true;
                            };
                            lsDialogResult = form.ShowDialog(this.Form);
                            uProfileUp = form.UFlangeUpProfiles;
                            form.Dispose();
                        }));

                        if (lsDialogResult == DialogResult.OK)
                        {
                            // Converter options come from the workstation of selectedNesdetRow. A
                            // generic instance is used when that workstation has none, and in both
                            // cases it is given the dialog's U-flange-up profiles.
                            EwxConverterOptions ewxConverterOptions = null;
                            if (dataDDX?.Rows.Count > 0)
                            {
                                int wsId = ObjectExtensions.ToInt32(selectedNesdetRow.WS_ID, 0);
                                ewxConverterOptions = workStationTable.FindById(wsId)?.GetDDXOptionsXML();
                                if (ewxConverterOptions == null) // Si le poste vide n'a pas d'options il faut créer un générique.
                                {
                                    ewxConverterOptions = new EwxConverterOptions();
                                }
                                ewxConverterOptions.UFlangeUpProfiles = uProfileUp;
                            }

                            foreach (var part in parts)
                            {
                                // Each part is written from a clone of its Cam3D, into every
                                // folder collected in alPathDdx.
                                var cam3D = (part.ItemCam3D.Clone() as Cam3D);
                                EwxConverter.WritePart(cam3D.ProjectStructure.Parts[0], alPathDdx, ewxConverterOptions);
                            }
                            // The accumulated per-workstation messages are logged only on this
                            // confirmed path.
                            ValvoNia.Base.Log.WriteLog(LogEventType.ExportProcess, messages.ToString());

                            // The DDX program is started only for the first workstation's job
                            // folder, and only if that folder exists.
                            string pEdmon = Path.Combine(dataDDX.Rows[0]["WS_DDX_FOD"].ToString(), mag);
                            if (Directory.Exists(pEdmon))
                            {
                                DdxProgram progDdx = new DdxProgram(pEdmon);
                                progDdx.StartDdx();
                            }
                        }
                    }
                    else
                    {
                        ValvoNia.Base.Log.WriteLog(LogEventType.Error, Traduction.TradWord("Erreur") + " " + pniPath);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one key per distinct profile, grade and DSTV code among the order parts, then
        /// attaches each profile's category. For every category that has commercial lengths, one
        /// stock item is added per key and length. For example, with MebDistinctMaterial off, order
        /// parts HEA200/S235 and HEA200/S355 share the single key HEA200|DEFAULT|code.
        /// </summary>
        private void SetNestArticleAccessories(ProductionNestingIntegration pni)
        {
            bool distinctMaterial = Param.MebDistinctMaterial;
            HashSet<string> profileCategory = new HashSet<string>();
            HashSet<string> profs = new HashSet<string>();
            string pcEx = null;
            string[] spl = null;
            NormeLin.Base.Profile.Profile_Row[] pl = null;

            foreach (var orderPart in pni.OrderParts)
            {
                pcEx = string.Format("{0}|{1}|{2}"
                    , orderPart.Profile
                    , distinctMaterial ? orderPart.Grade : "DEFAULT"
                    , orderPart.DSTVProgarlaVel.ToString());
                profileCategory.Add(pcEx);
            }

            if (profileCategory.Count > 0)
            {
                HashSet<string> categoryProfiles = new HashSet<string>();
                foreach (var item in profileCategory)
                {
                    spl = item.Split('|');
                    if (spl.Length != 3) continue;

                    // Single quotes are doubled so profile names containing an apostrophe remain
                    // valid DataTable Select filter literals.
                    pcEx = $"PRF_NAM = '{spl[0].Replace("'", "''")}'";
                    pl = profileTable.Select(pcEx);

                    if (pl != null && pl.Length == 0) continue;

                    // Matched keys gain a fourth field holding the profile category, and that
                    // category is also recorded in profs for the length lookup.
                    pcEx = item + $"|{pl[0].PRF_CAT.ToString()}";

                    categoryProfiles.Add(pcEx);
                    profs.Add(pl[0].PRF_CAT.ToString());
                }
                // If no profile matched, profileCategory keeps its three-field keys. These fail
                // the four-field test below, so no items are added.
                if (categoryProfiles.Count > 0)
                {
                    profileCategory.Clear();
                    profileCategory = categoryProfiles;
                }
            }
            else
            {
                return;
            }

            // GetProfileBizLengthTable fills the profileBizLengthTable field, which is checked
            // right after.
            GetProfileBizLengthTable();
            if (profileBizLengthTable == null || profileBizLengthTable.Count == 0)
            {
                return;
            }

            foreach (var item in profs)
            {
                pcEx = $"PRF_CAT like '{item}'";

                NormeLin.Base.ProfileBizLength.ProfileBizLength_Row[] bizLengths = profileBizLengthTable.Select(pcEx);
                pl = null;

                // Resetting pl before this test forces a fresh profile lookup for each category.
                if (bizLengths.Length == 0) continue;

                foreach (var vvv in profileCategory)
                {
                    var spll = vvv.Split('|');

                    if (spll.Length != 4) continue;
                    if (spll[3] != item) continue;

                    foreach (var ppp in bizLengths)
                    {
                        // The profile row is reused across the lengths of the same profile and
                        // re-queried only when the profile name changes.
                        if (pl == null || pl[0].PRF_NAM.ToTrim() != spll[0])
                        {
                            pcEx = $"PRF_NAM = '{spll[0].Replace("'", "''")}'";
                            pl = profileTable.Select(pcEx);

                            if (pl == null) continue;
                        }

                        // Example: a category with lengths 6000 and 12000 and two matching
                        // profiles yields four inventory items.
                        var ii = new InventoryItem();
                        ii.Profile = spll[0];
                        // A grade is set only when material is distinguished, that is, when the
                        // key does not hold the DEFAULT placeholder.
                        if (spll[1] != "DEFAULT")
                        {
                            ii.Grade = spll[1];
                        }

                        // Both Enum.Parse calls reverse the ToString text stored in the key and in
                        // PRF_CAT, so those strings must remain enum member names.
                        ii.DSTVProgarlaVel = (DstvProgarlaVel)Enum.Parse(typeof(DstvProgarlaVel), spll[2]);

                        var profCat = (Profile_Category)Enum.Parse(typeof(Profile_Category), pl[0].PRF_CAT.ToString());

                        ii.Length.UOM = UOM.MILLIMETER;
                        ii.Length.Value = ppp.PBL_LEN.ToDouble(0);

                        // Each item is listed as stock with a fixed quantity of 999.
                        ii.Quantity = 999;
                        ii.StockType = StockType.Stock;

                        // The weight comes from the profile category's formula, using the
                        // profile's PRF_PDS and PRF_A values and the bar length. It is converted
                        // to the unit configured in Param.Unite and then rounded to four decimals.
                        ii.Weight = profCat.GetWeight(pl[0].PRF_PDS.ToDouble(0d),
                            7.85,
                            ppp.PBL_LEN.ToDouble(0), pl[0].PRF_A.ToDouble(0)).ToWeight(Param.Unite.ToUOW());

                        ii.Weight.Value = Math.Round(ii.Weight.Value, 4);

                        pni.InventoryItems.Add(ii);
                    }
                }
            }
        }

        /// <summary>
        /// The priority manager works on the nesting and fabrication tables, so it opens only after
        /// ForceUserToSave succeeds, and it is disposed when its dialog closes.
        /// </summary>
        private void priority_Click(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.Form.btnPriority);

            if (ForceUserToSave())
            {
                using (FormNestingPriorityManager manager = new FormNestingPriorityManager(this.nestdetTable, this.fabdetTable, storedId))
                {
                    manager.Load();
                    manager.ShowDialog();
                }
            }
        }
    }
}
