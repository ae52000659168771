/*
 * Builds a production nesting integration object for one MEF from database rows, then either saves
 * it to disk (optionally zipped) or hands it back in the task result. OnRun sets mParam, which
 * every helper reads. It turns top-level fabjob part rows into order projects and order parts,
 * plus CNC parts outside the Legacy format, then adds tooling routings, inventory items and
 * available stock, and finally turns fabjob nesting rows into nestings with their nested parts,
 * times, tools, images and gaps. When previews are requested, parts and cutting nestings are
 * queued in svPartCaptures and svCaptures while they are built; the capture managers started
 * afterwards write base64 PNG images back into those same objects through their
 * ByteResultAvailable events. Bar times are read once per run into mBarTime, and cancellation is
 * polled through anulProcess between rows and while zipping.
 */
using System;
using System.Linq;
using System.IO;
using System.Data;
using System.Collections.Generic;
using Ionic.Zip;
using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Dstv;
using ValvoNia.UI;
using NormeLin.Base.PlateScrap;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.CamBuild;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.SubAssembly;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.Capture;
using Jalvavel.Pni;
using Jalvavel.Pni.Base;
using Jalvavel.Pni.Serialization;
using Jalvavel.Processes.Plm.Capture;
using ProjectEntity = Jalvavel.Processes.Base.Nesting.ProjectEntity;
using Data = NormeLin;
using Core = ValvoNia;

namespace Jalvavel.Processes.Plm.Pni
{
    using Nesting = Jalvavel.Pni.Nesting;
    using Math = System.Math;
    using StockType = Jalvavel.Pni.StockType;
    using Traduction = ValvoNia.Base.Traduction;

    /// <summary>
    /// Tâche pour le service de traitement automatisé des PNI.<br/>
    /// Task use for the automatic PNI processing service.
    /// </summary>
    public class PniJobExporter : ApplicationProcess<PniJobExporterArgs, PniJobExporterResult>, IDisposable
    {

        /// <summary>
        /// Parametres du RunParam
        /// </summary>
        private RunParam<PniJobExporterArgs, PniJobExporterResult> mParam;

        /// <summary>
        /// Liste des captures associées aux tronçons
        /// </summary>
        private Dictionary<int, List<Tuple<int, Nesting>>> svCaptures;

        /// <summary>
        /// Liste des captures associées aux pièces (key : pceId)
        /// </summary>
        private Dictionary<int, Tuple<Data.Plm.Part.Part_Row, CNCPart>> svPartCaptures;

        /// <summary>
        /// Tableau des temps des barres
        /// </summary>
        private DataTable mBarTime;

        /// <summary>
        /// Tableau des thread asynchrone
        /// </summary>
        private MultiThreading threads;

        /// <summary>
        /// Table des parts de la mef en cours
        /// </summary>
        private NormeLin.Plm.Part.Part_Table mPartTable;



        /// <summary>
        /// Retourne le nom de la tâche.<br/>
        /// Return the name of the task.
        /// </summary>
        public override string Name
        {
            get { return "PNI_JOB_EXPORTER"; }
        }

        /// <summary>
        /// Retourne le texte de la tâche.<br/>
        /// Return the text of the task.
        /// </summary>
        public override string Text
        {
            // Text is also prefixed to the started, finished, cancelled and error log messages, so
            // changing it changes those log lines as well.
            get { return "GESTION DES FICHIERS PNI"; }
        }



        /// <summary>
        /// Constructeur
        /// </summary>
        public PniJobExporter()
        {
            // Allowing cancellation lets the Cancel flag be set while the task runs; anulProcess
            // is where that flag is polled, between rows and during zip progress.
            CanCancel = true;
            TradStatus = false;
        }



        /// <summary>
        /// Gestion de l'interruption utilisateur
        /// </summary>
        private bool anulProcess()
        {
            // Returns false while Cancel is unset. Once it is set, every call logs a warning,
            // raises OnCancelled and returns true, and each caller then returns at once. Because
            // OnRun returns rather than throws on cancellation, OnCompleted is never reached for a
            // cancelled run.
            if (!Cancel) return false;
            OnLog(LogEventType.Warning, Text + " : Annulée par l'utillisateur", "");
            OnCancelled(string.Empty);
            return true;
        }


        /// <summary>
        /// Initialise le Run
        /// </summary>
        private void InitializeRun()
        {
            // The part table is only loaded when the export format is not Legacy. In Legacy mode
            // mPartTable stays null, and the CNC part branch in OnRun, which tests the same
            // format, is skipped, so no CNCPart objects are produced.
            NbProcessed = 0;

            //Chargement de la MEF
            if (mParam.Args.PartExportFormat != PartExportFormat.Legacy)
                mPartTable = Data.Plm.Part.Part_Factory.GetByMefId(mParam.Args.MefId);
        }



        /// <summary>
        /// Lance les captures liées aux Parts
        /// </summary>
        private void LaunchAsyncCaptures()
        {
            // Captures des pieces 
            if (svPartCaptures != null && svPartCaptures.Count > 0)
                CaptureCreationPartCaptures();
        }


        /// <summary>
        /// Lance les captures liées aux nestings
        /// </summary>
        private void LaunchNestingCaptures()
        {

            //Captures des nestings
            if (svCaptures == null || svCaptures.Count <= 0) return;
            // One NestingCaptureManager is run per key of svCaptures, that is per cutting sheet
            // passed to AddCapture. A null or empty map returns without creating any manager.
            foreach (KeyValuePair<int, List<Tuple<int, Nesting>>> kvp in svCaptures)
                CaptureNesting(kvp.Key);
        }



        /// <summary>
        /// Ajoute une capture pour une part dans le dictionnaire des captures de part
        /// </summary>
        /// <param name="row">Ligne de part</param>
        /// <param name="cncPart">définition cncPart</param>
        private void AddPartCapture(Data.Plm.Part.Part_Row row, CNCPart cncPart)
        {
            // The map is created lazily, so it stays null when no part was registered and
            // LaunchAsyncCaptures then does nothing.
            if (svPartCaptures == null)
                svPartCaptures = new Dictionary<int, Tuple<Data.Plm.Part.Part_Row, CNCPart>>();

            // The cast to the base row type is needed to reach PCE_ID, which becomes the key that
            // the part capture manager reports its images under.
            int pceId = ((Data.Plm.Part.Part_Base_Row)row).PCE_ID.ToInt32();

            // The first registration for a part id wins, and later calls with the same id are
            // ignored. Only the CNCPart stored here receives the captured image.
            if (!svPartCaptures.ContainsKey(pceId))
                svPartCaptures[pceId] = Tuple.Create(row, cncPart);
        }

        /// <summary>
        /// Ajoute une capture pour un tronçon dans le dictionnaire des captures de tronçon
        /// </summary>
        /// <param name="barId">Id de la barre</param>
        /// <param name="captureId">id de capture</param>
        /// <param name="nesting">définition du nesting</param>
        private void AddCapture(int barId, int captureId, Nesting nesting)
        {
            // Created lazily, so LaunchNestingCaptures sees null and skips all nesting captures
            // when no cutting nesting was registered.
            if (svCaptures == null)
                svCaptures = new Dictionary<int, List<Tuple<int, Nesting>>>();

            // Nestings are grouped by bar id, with the capture id kept beside each one. Example:
            // two cutting nestings on sheet 12 with capture ids 40 and 41 give svCaptures[12] =
            // [(40, n1), (41, n2)]. The nesting image handler later matches the keys of the
            // returned images against these capture ids.
            if (svCaptures.ContainsKey(barId))
                svCaptures[barId].Add(Tuple.Create(captureId, nesting));
            else
            {
                svCaptures[barId] = new List<Tuple<int, Nesting>>
                {
                    Tuple.Create(captureId, nesting)
                };
            }
        }



        /// <summary>
        /// Création des sections Nesting pour les pièces
        /// </summary>
        private void CaptureCreationPartCaptures()
        {

            // The manager receives only pceId to part row pairs. The images come back through
            // CaptureMgrPart_ByteResultAvailable, which looks the CNCPart up again in
            // svPartCaptures. Any exception is only logged, so a failed capture leaves parts
            // without images while the export goes on.
            try
            {
                PartRowsCaptureManager captureMgr = new PartRowsCaptureManager(svPartCaptures.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.Item1));
                captureMgr.ByteResultAvailable += CaptureMgrPart_ByteResultAvailable;
                captureMgr.InvokeMethod += captureMgr_InvokeMethod;
                captureMgr.CaptureCreated += Mgr_CaptureCreated;
                // PNG here must agree with the ImageFormat.Png recorded on each CNCPart image by
                // the byte result handler.
                captureMgr.ImageFormat = System.Drawing.Imaging.ImageFormat.Png;
                captureMgr.Run();
                // Handlers are attached before Run and detached after it, so results are only
                // received while this method is running the manager.
                captureMgr.ByteResultAvailable -= CaptureMgrPart_ByteResultAvailable;
                captureMgr.InvokeMethod -= captureMgr_InvokeMethod;
                captureMgr.CaptureCreated -= Mgr_CaptureCreated;

            }
            catch (Exception ex)
            {
                OnLog(ex, "");
            }
        }


        /// <summary>
        /// Capturer un Plan
        /// </summary>
        private void CaptureNesting(int barId)
        {
            try
            {

                // The bar id given to the manager comes back as captureMgr.Id in
                // CaptureMgr_ByteResultAvailable, which uses it to pick the svCaptures list.
                NestingCaptureManager captureMgr = new NestingCaptureManager(barId);
                captureMgr.ByteResultAvailable += CaptureMgr_ByteResultAvailable;
                captureMgr.InvokeMethod += captureMgr_InvokeMethod;
                captureMgr.CaptureCreated += Mgr_CaptureCreated;
                // The PNG format set here matches the format recorded on each NestingImage in
                // CaptureMgr_ByteResultAvailable.
                captureMgr.ImageFormat = System.Drawing.Imaging.ImageFormat.Png;

                captureMgr.Run();
                captureMgr.ByteResultAvailable -= CaptureMgr_ByteResultAvailable;
                captureMgr.InvokeMethod -= captureMgr_InvokeMethod;
                captureMgr.CaptureCreated -= Mgr_CaptureCreated;
            }
            catch (Exception ex)
            {
                // Errors are only logged, so nestings of this bar keep no image and the remaining
                // bars are still captured.
                OnLog(ex, "");
            }
        }



        /// <summary>
        /// Event progressive pour les captures des partType
        /// </summary>
        /// <param name="sender">objet envoyant l'event</param>
        /// <param name="e">Arg</param>
        private void Mgr_CaptureCreated(object sender, CaptureEventArgs e)
        {
            // Relays the capture manager's percent as task progress with an empty message.
            OnProgressChanged(e.ProgressPercent, "");
            // DoEvents pumps the Windows Forms message queue so the interface keeps repainting
            // while captures run on the calling thread.
            System.Windows.Forms.Application.DoEvents();
        }


        /// <summary>
        /// Capture la part
        /// </summary>
        private void CaptureMgrPart_ByteResultAvailable(object sender, ByteResultAvailableEventArgs e)
        {
            // ByteResult maps part ids to encoded image bytes. Each image is stored as base64 on
            // the CNCPart kept in svPartCaptures, which is the same object already added to
            // pniObject.CNCParts, so the image ends up in the exported PNI.
            if (e.ByteResult == null) return;
            if (svPartCaptures == null) return;

            PartRowsCaptureManager captureMgr = (PartRowsCaptureManager)sender;
            foreach (KeyValuePair<int, byte[]> kvp in e.ByteResult)
            {
                int pceId = kvp.Key;
                // The indexer requires every returned part id to be a key of svPartCaptures; the
                // null test only skips entries whose stored tuple is null.
                var cncPart = svPartCaptures[pceId];
                if (cncPart == null) continue;
                cncPart.Item2.Image = new ItemImage();
                cncPart.Item2.Image.Format = ImageFormat.Png;
                cncPart.Item2.Image.Data = Convert.ToBase64String(kvp.Value);
            }
        }

        /// <summary>
        /// Récupérer l'image du tronçon
        /// </summary>
        private void CaptureMgr_ByteResultAvailable(object sender, ByteResultAvailableEventArgs e)
        {
            // The sender is the NestingCaptureManager built in CaptureNesting; its Id is the bar
            // id that selects the list of nestings waiting for images.
            if (e.ByteResult == null) return;
            if (svCaptures == null) return;
            NestingCaptureManager captureMgr = (NestingCaptureManager)sender;
            if (!svCaptures.ContainsKey(captureMgr.Id)) return;

            List<Tuple<int, Nesting>> nestingList = svCaptures[captureMgr.Id];
            if (nestingList == null) return;
            foreach (KeyValuePair<int, byte[]> keyValuePair in e.ByteResult)
            {
                // The key of each image is compared with Item1, the capture id passed to
                // AddCapture, not with the bar id used as the svCaptures key.
                var barId = keyValuePair.Key;
                // Ajouter le Nesting sur tous les tronçons qui font référence au plan de découpe
                Tuple<int, Nesting> nesting = nestingList.Find(t => t.Item1 == barId);
                if (nesting != null)
                {
                    nesting.Item2.NestingImage = new NestingImage();
                    nesting.Item2.NestingImage.Format = ImageFormat.Png;
                    // The image is stored as a base64 string with a PNG format tag, in the same
                    // way as part images.
                    nesting.Item2.NestingImage.Data = Convert.ToBase64String(keyValuePair.Value);
                }
            }
        }



        /// <summary>
        /// Appel de l'interface en mode invoke (évite le synchronisation avec le thread).<br/>
        /// Use Invoke method for Windows interface.
        /// </summary>
        private void captureMgr_InvokeMethod(object sender, InvokeMethodEventArgs e)
        {
            // A capture manager may hand back work that has to run on the interface thread. When
            // the arguments supply a MethodInvoker, the delegate goes through it; otherwise it is
            // invoked directly on the current thread.
            if (e.MethodInvoker == null) return;
            if (mParam.Args.MethodInvoker != null)
                mParam.Args.MethodInvoker.InvokMethod(e.MethodInvoker.Invoke);
            else
                e.MethodInvoker.Invoke();
        }



        /// <summary>
        ///  Ajoute les temps dans les définitions des tronçons
        /// </summary>
        /// <param name="barId">Barre id</param>
        /// <param name="nesting">Nesting</param>
        /// <param name="entityType">Type EntityType</param>
        private void HandleBarTimes(int barId, Nesting nesting, ProductionEntityType entityType = ProductionEntityType.Bar)
        {
            // Bar times need the ProductionManager licence feature, a positive bar id, a nesting
            // and a positive MEF id. If any of these is missing, a message is written and
            // NestingTimes is left unchanged.
            if (!ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Core.Base.Features.ProductionManager) || barId <= 0 || nesting == null || mParam.Args.MefId <= 0)
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Value, "Erreur lors du calcul des temps. Une des entrées est null ou *celui ci n'est pas autorisé par la licence* - Manager Module ou barID <= 0 ou NestingID est nul ou MefId <= 0");
                return;
            }
            if (barId <= 0)
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Value, "Erreur lors du calcul des temps. barID <= 0");
                return;
            }
            if (nesting == null)
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Value, "Erreur lors du calcul des temps. NestingID est nul");
                return;
            }
            if (mParam.Args.MefId <= 0)
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Value, "Erreur lors du calcul des temps. MefId <= 0");
                return;
            }

            // The times table is read once per run for the whole MEF and then filtered for each
            // nesting. An empty table logs again on every call.
            if (mBarTime == null)
                mBarTime = Data.Plm.Production.Processing_Tooling_Factory.GetMefBarTimes(mParam.Args.MefId);
            if (mBarTime == null || mBarTime.Rows.Count <= 0)
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Value, "Calcul des temps. Le tableau des temps est vide");
                return;
            }

            // Example: bar 57 with the default Bar entity type gives the filter "BAR_ID = 57 AND
            // ETYPE = n", where n is the integer value of ProductionEntityType.Bar. Bundles pass
            // their BUN_ID with the Bundle type instead.
            string expression = string.Format("BAR_ID = {0} AND ETYPE = {1}", barId, (int)entityType);
            DataRow[] foundRows = mBarTime.Select(expression);
            // NestingTimes is only created when at least one row matches, so a nesting without
            // recorded times keeps whatever NestingTimes it already had.
            if (foundRows.Length == 0) return;
            nesting.NestingTimes = new NestingTimes();
            for (int i = 0; i < foundRows.Length; i++)
            {
                DataRow dr = foundRows[i];
                // A null or unreadable TIME becomes -1 and that row is skipped, so a missing time
                // never overwrites a value set by another row.
                double t = dr["TIME"].ToDouble(-1);
                if (t < 0) continue;
                string taskCode = dr["TYPE"].ToString();
                // Each TYPE code fills one time field. Codes not listed are ignored, and when two
                // rows share a code the later row's time wins.
                switch (taskCode)
                {
                    case "CUTTING":
                        nesting.NestingTimes.CuttingTime = t;
                        break;
                    case "FOLDING":
                        nesting.NestingTimes.FoldingTime = t;
                        break;
                    case "DRILL":
                        nesting.NestingTimes.DrillingTime = t;
                        break;
                    case "MARKING":
                        nesting.NestingTimes.MarkingTime = t;
                        break;
                    case "SCRIBING":
                        nesting.NestingTimes.ScribingTime = t;
                        break;
                    case "CHAMFER":
                        nesting.NestingTimes.ChamferTime = t;
                        break;
                    case "MILLING":
                        nesting.NestingTimes.MillingTime = t;
                        break;
                    case "COPING":
                        nesting.NestingTimes.CopingTime = t;
                        break;
                    case "PAINTING":
                        nesting.NestingTimes.PaintingTime = t;
                        break;
                    case "WELDING":
                        nesting.NestingTimes.WeldingTime = t;
                        break;
                    case "ASSEMBLY":
                        nesting.NestingTimes.AssemblyTime = t;
                        break;
                    case "TREATMENT":
                        nesting.NestingTimes.TreatmentTime = t;
                        break;
                    case "SUBASSEMBLIES":
                        nesting.NestingTimes.SubAssembliesTime = t;
                        break;
                }
            }
        }

        /// <summary>
        /// Fonction permettant d'ajouter les captures ou le dessin du plan dans la définition du nesting.
        /// </summary>
        /// <param name="plateNesting">Class PlateNesting</param>
        /// <param name="nestingType">Type de nesting</param>
        /// <param name="barid">id de bar</param>
        /// <param name="dorrevikId">id du stock</param>
        /// <param name="workStationType">type de worstation</param>
        /// <param name="mefId">id de mef</param>
        private void HandlePlateNestingCutPositions(Nesting plateNesting, NestingType nestingType, int barid, int dorrevikId, string workStationType, int mefId)
        {
            // Nothing is captured unless previews were requested. Cutting nestings are only queued
            // here and get their PNG later in LaunchNestingCaptures. Marking nestings instead
            // receive the .dpr file read from disk right away, and other nesting types get no
            // image.
            if (!mParam.Args.WithPreview) return;

            if (nestingType == NestingType.Cutting)
            {
                AddCapture(barid, dorrevikId, plateNesting);
            }
            else if (nestingType == NestingType.Marking)
            {
                try
                {
                    // The file is first looked for directly in the result folder as
                    // <workstation>.dpr, then in a subfolder named after the MEF id. Example: MEF
                    // 12 tries <folder>/X.dpr, then <folder>/12/X.dpr. OnRun passes the row's MCH
                    // value as the workstation name.
                    String dprFileName = Path.Combine(SolrozoPathHelper.GetMetResulPath(), workStationType + ".dpr");
                    if (!File.Exists(dprFileName))
                    {
                        dprFileName = Path.Combine(SolrozoPathHelper.GetMetResulPath(), mefId.ToString(), workStationType + ".dpr");
                    }

                    if (dprFileName != null)
                    {
                        // Récupération du plan réel
                        if (File.Exists(dprFileName))
                        {
                            // The raw bytes of the .dpr file are stored as base64 with a TIF
                            // format tag; they are not converted.
                            byte[] realImage = File.ReadAllBytes(dprFileName);

                            // Enregistrement de la dessin
                            plateNesting.NestingImage = new NestingImage();
                            plateNesting.NestingImage.Format = ImageFormat.Tif;

                            plateNesting.NestingImage.Data = Convert.ToBase64String((realImage)); // Envoi en base 64.
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Read errors are only logged, and the nesting stays without an image.
                    OnLog(ex, "");
                }
            }
        }

        /// <summary>
        /// Crée les objets InventoryItem à partir des Neststk_Row de la MEF et des aboutages.
        /// </summary>
        /// <param name="pniObject">Class PniObject</param>
        private void HandleInventoryItem(ProductionNestingIntegration pniObject)
        {
            // Item ids are numbered from 0 in the order items are added here. Nothing is added
            // unless the MEF (within the requested nestings) has links between a stock row
            // (NST_ID) and a remnant row (RAB_ID). When such links exist, every stock row of the
            // MEF is first turned into an inventory item.
            int itemId = 0;
            NormeLin.Plm.NestDorrevikRab.NestDorrevikRab_Table nestDorrevikRabTable = Data.Plm.NestDorrevikRab.NestDorrevikRab_Factory.GetByMefId(mParam.Args.MefId, mParam.Args.NestingIdList);
            if (nestDorrevikRabTable != null && nestDorrevikRabTable.Count > 0)
            {
                NormeLin.Plm.Neststk.Neststk_Table neststkTable = Data.Plm.Neststk.Neststk_Factory.GetByMefId(mParam.Args.MefId, mParam.Args.NestingIdList);
                if (neststkTable != null && neststkTable.Count > 0)
                {
                    foreach (Neststk_Row neststkRow in neststkTable)
                    {
                        InventoryItem inventoryItem = neststkRow.ToInventoryItem(false);
                        inventoryItem.Id = itemId++;
                        inventoryItem.NstId = neststkRow.NST_ID.ToInt32();
                        pniObject.InventoryItems.Add(inventoryItem);
                    }
                }

                foreach (Data.Plm.NestDorrevikRab.NestDorrevikRab_Row nestDorrevikRabRow in nestDorrevikRabTable)
                {
                    int nstId = nestDorrevikRabRow.NST_ID.ToInt32();
                    int rabId = nestDorrevikRabRow.RAB_ID.ToInt32();
                    // Both ends of a link are looked up by NstId among the items already listed.
                    // Example: a link with NST_ID 10 and RAB_ID 11, where both rows were loaded
                    // above, finds both items and adds nothing new.
                    int nestedIndex = pniObject.InventoryItems.FindIndex(match => match.NstId == nstId);
                    int remnantIndex = pniObject.InventoryItems.FindIndex(match => match.NstId == rabId);
                    InventoryItem nestedItem = null;
                    InventoryItem remnantItem = null;

                    if (nestedIndex >= 0) // Si il existe déjà un stock avec le même NstID
                    {
                        nestedItem = pniObject.InventoryItems[nestedIndex];
                    }
                    else
                    {
                        // A stock row that is not yet listed is taken from the same stock table by
                        // primary key and appended with the next id, so every linked row appears
                        // once in InventoryItems.
                        Neststk_Row neststkNestedRow = neststkTable.FindPrimaryKey(nstId);
                        nestedItem = neststkNestedRow.ToInventoryItem(false);
                        nestedItem.Id = itemId++;
                        nestedItem.NstId = neststkNestedRow.NST_ID.ToInt32();
                        pniObject.InventoryItems.Add(nestedItem);
                    }

                    if (remnantIndex >= 0) // Si il existe déjà un rab avec le même NstID
                    {
                        remnantItem = pniObject.InventoryItems[remnantIndex];
                    }
                    else
                    {
                        Neststk_Row neststkRemnantRow = neststkTable.FindPrimaryKey(rabId);
                        remnantItem = neststkRemnantRow.ToInventoryItem(false);
                        remnantItem.Id = itemId++;
                        remnantItem.NstId = neststkRemnantRow.NST_ID.ToInt32();
                        pniObject.InventoryItems.Add(remnantItem);
                    }

                    if (nestedItem != null && remnantItem != null)
                    {
                        // Each link adds one to the stock item's quantity. A stock row linked to
                        // three remnants therefore ends three above its loaded quantity, and the
                        // remnant records a butt welding that points at the stock item's id.
                        nestedItem.Quantity++;

                        var butWling = new ButtWelding();
                        butWling.InventoryItemId = nestedItem.Id;

                        remnantItem.ButtWeldings.Add(butWling);
                    }
                }
            }
        }

        /// <summary>
        /// Enregistrement en version PNI ou en ZIP
        /// </summary>
        /// <param name="pniObject">Namespace PniObject</param>
        /// <param name="name">Nom de fichier</param>
        private void HandlePniSerialisation(ProductionNestingIntegration pniObject, string name)
        {
            // Nothing is written for a null object. On cancellation the method returns before the
            // try, so the object is not disposed in that case.
            if (pniObject == null)
                return;

            if (anulProcess())
                return;

            ProductionNestingIntegration pni = pniObject;

            try
            {
                // Chemin d'export (par défaut répertoire temporaire)
                string exportFolderPath = mParam.Args.ExportFolderPath;
                // With no export folder, the file goes to the user's temporary folder.
                if (string.IsNullOrWhiteSpace(exportFolderPath))
                    exportFolderPath = Path.GetTempPath();

                // Nom d'export (si non spécifié, nom du nesting)
                string exportFilename = mParam.Args.ExportFilename;
                // With no export file name, the name is the nesting name in upper case plus
                // ".zip", for example "lot a" gives "LOT A.zip". In that case name must not be
                // null, because ToUpperInvariant is called on it.
                if (string.IsNullOrWhiteSpace(exportFilename))
                    exportFilename = string.Format("{0}{1}", name.ToUpperInvariant(), ".zip");

                //Replace invalid chars in the filename
                exportFilename = StringFunctions.ReplaceInvalidFileChars(exportFilename);

                // s is the full path of the readable PNI file. When a zip path is given, this file
                // is only an intermediate file that is deleted after compression.
                string s = Path.Combine(exportFolderPath, exportFilename);

                // Export en version lisible du fichier pni
                PniSerializer.Save(pni, s);
                // Compression du fichier pni
                if (!String.IsNullOrWhiteSpace(mParam.Args.ExportZipFilePath))
                {
                    // Compression only happens when a separate zip path is given. The PNI file is
                    // added at the archive root (empty directory path), the archive is saved to
                    // that path, and the plain file is then removed.
                    OnProgressChanged(0, Traduction.TradWord("Compression du PNI..."));

                    using (ZipFile zipper = new ZipFile())
                    {
                        try
                        {
                            ValvoNia.Single.Tools.SetZipPassword(zipper);
                            // The progress handler is attached only for this save and removed in
                            // the finally block, even when saving throws.
                            zipper.SaveProgress += ExportPNIProgressChanged;
                            zipper.Comment = "Export PNI";
                            zipper.AddFile(s, string.Empty);
                            zipper.Save(mParam.Args.ExportZipFilePath);

                            OnProgressChanged(100, Traduction.TradWord("Compression du PNI..."));
                        }
                        finally
                        {
                            zipper.SaveProgress -= ExportPNIProgressChanged;
                        }

                        // ce fichier a été compressé dans le dossier final, il peut être supprimé
                        try
                        {
                            // A failed delete is only logged, so the export still counts as done
                            // with the zip written and the plain file left behind.
                            File.Delete(s);
                        }
                        catch (Exception ex)
                        {
                            OnLog(ex, "");
                        }
                    }
                }
            }
            finally
            {
                // The object is disposed after saving, so OnRun must not use it afterwards; in
                // this mode Result.PniObject is never set.
                pni?.Dispose();
            }
        }

        /// <summary>
        /// Appelé durant l'envoi de la classe pni dans le fichier Zip
        /// </summary>
        /// <param name="sender">L'expéditeur</param>
        /// <param name="e">Arguments d'évenement</param>
        private void ExportPNIProgressChanged(object sender, SaveProgressEventArgs e)
        {
            // On cancellation the handler only skips reporting progress for this event; it does
            // not touch the save itself.
            if (anulProcess())
                return;


            int percent = 0;
            string fileName = null;

            if (e.CurrentEntry != null)
                fileName = e.CurrentEntry.FileName;

            // Percent mapping: start and before-write events report 0, after-write and completed
            // report 100, and byte-read events report the share of bytes written. Example: 3,000
            // of 12,000 bytes rounds to 25.
            if (e.EventType == ZipProgressEventType.Saving_Started)
                percent = 0;
            else if (e.EventType == ZipProgressEventType.Saving_BeforeWriteEntry)
                percent = 0;
            else if (e.EventType == ZipProgressEventType.Saving_AfterWriteEntry)
            {
                // Logs the entry count, for example "1/1", together with the entry's name after
                // each entry is written.
                OnLog(LogEventType.Value, string.Format("Compression du PNI... {0}/{1} ({2})", e.EntriesSaved, e.EntriesTotal, e.CurrentEntry.FileName), "");
                if (percent == 0)
                    percent = 100;
            }
            else if (e.EventType == ZipProgressEventType.Saving_EntryBytesRead)
            {
                percent = (int)Math.Round(e.BytesTransferred / (double)e.TotalBytesToTransfer * 100);
            }
            else if (e.EventType == ZipProgressEventType.Saving_Completed)
            {
                percent = 100;
            }

            // Events without a current entry report a null file name.
            OnProgressChanged(percent, fileName);
        }




        /// <summary>
        /// Fonction de lancement du traitement principal.<br/>
        /// Function for launch the main task.
        /// </summary>
        protected override void OnRun(RunParam<PniJobExporterArgs, PniJobExporterResult> param)
        {
            double remnantWeight;
            // Both checks run before mParam is set and outside the try, so they throw to the
            // caller instead of raising OnAborted.
            if (param.Args == null)
                throw new ArgumentNullException("param.Args");

            if (param.Args.MefId <= 0)
                throw new ArgumentNullException("param.Args.MefId");

            // Every helper reads mParam.Args, so it must be set before InitializeRun or any other
            // helper runs.
            mParam = param;

            OnLog(LogEventType.Information, Text + " démarré", "");
            OnStarted(Traduction.TradWord("Début de l'export PNI..."));

            try
            {
                OnInitializing(Traduction.TradWord("Initialisation..."));
                InitializeRun();

                OnProgressChanged(0, Traduction.TradWord("Export PNI en cours..."));

                // Arrêt demandé
                if (anulProcess())
                    return;

                // The GestionGuid parameter picks the GUID variant of the parts query, and the
                // same flag later turns on GUID handling for parts and nested parts. When the
                // query returns no rows, nothing is built and param.Result is not set, yet the run
                // still logs completion and raises OnCompleted.
                DataTable fabjobPartsTable = null;

                // Caches each project's bill of materials by project id, so every project is
                // queried only once however many parts it has.
                Dictionary<int, DataTable> dicBarriersBom = new Dictionary<int, DataTable>();

                //	Si le module est utilisé et s'il existe un fabjob associé à une MEF
                if (Core.Base.Param.GestionGuid)
                    fabjobPartsTable = Data.Plm.Fabjob.Fabjob_Factory.GetFabjobPartsWithGuids(mParam.Args.MefId, mParam.Args.NestDetNesId);
                else
                    fabjobPartsTable = Data.Plm.Fabjob.Fabjob_Factory.GetFabjobParts(mParam.Args.MefId, mParam.Args.NestDetNesId);

                // Si il existe des données liées au fabjob pour la MEF
                if (fabjobPartsTable != null && fabjobPartsTable.Rows.Count > 0)
                {
                    // The nesting name, comment and production date come from the first top-level
                    // row that sets a non-blank name. Rows seen later do not change them.
                    String name = null;
                    String comment = null;
                    DateTime? productionDate = null;

                    // count is reused for progress in the part loop and again in the nesting loop.
                    int count = 0;
                    var pniObject = new ProductionNestingIntegration();

                    // Pairs each exported order part with its ids, so the nesting loop can find
                    // the order part for each nested row.
                    var projectEntites = new List<Tuple<ProjectEntity, OrderPart>>();

                    SubAssembly_Table virtualSubassemblyTable =
                        SubAssembly_Factory.GetVirtualForMefId(mParam.Args.MefId);
                    List<DataRow> virtualRowList = new List<DataRow>();
                    Dictionary<int, SubAssemblyTree> allSubAssemblyParts = new Dictionary<int, SubAssemblyTree>();
                    Dictionary<int, SubAssemblyTree> parentsDictionary = new Dictionary<int, SubAssemblyTree>();

                    // Sub-assembly trees are only built when the MEF has virtual sub-assemblies;
                    // otherwise both dictionaries stay empty and the related branches below do
                    // nothing.
                    if (virtualSubassemblyTable != null && virtualSubassemblyTable.Count > 0)
                    {
                        foreach (DataRow row in fabjobPartsTable.Rows)
                            virtualRowList.Add(row);

                        // Rows with a positive RAT_LMFID become tree nodes keyed by LMF_ID.
                        // Dictionary.Add throws on a repeated key, so these LMF_ID values must be
                        // unique.
                        foreach (DataRow row in virtualRowList.Where(p => (p["RAT_LMFID"].ToInt32(0) > 0)))
                            allSubAssemblyParts.Add(row["LMF_ID"].ToInt32(0), new SubAssemblyTree(row));

                        // Links nodes by comparing every pair. Example: node A with LMF_ID 5 and
                        // node B with RAT_LMFID 5 puts B in A.Children and sets B.Parent to A.
                        foreach (SubAssemblyTree sat in allSubAssemblyParts.Values)
                        {
                            foreach (SubAssemblyTree possChild in allSubAssemblyParts.Values)
                            {
                                if (sat.LmfId == possChild.RatLmfId)
                                {
                                    sat.Children.Add(possChild);
                                    possChild.Parent = sat;
                                }
                            }
                        }

                        // Top-level rows (TRAV_LMFID 0) whose LMF_ID is the RatLmfId of some node
                        // get one root tree each in parentsDictionary, created on first use. Every
                        // matching node is attached to that root, which is what the part loop
                        // reads to build SubAssemblyParts.
                        foreach (DataRow workingRow in virtualRowList)
                        {
                            if (workingRow["TRAV_LMFID"].ToInt32(0) == 0)
                            {
                                foreach (SubAssemblyTree sat in allSubAssemblyParts.Values)
                                {
                                    if (sat.RatLmfId == workingRow["LMF_ID"].ToInt32(0))
                                    {
                                        if (parentsDictionary.ContainsKey(workingRow["LMF_ID"].ToInt32(0)) == false)
                                        {
                                            parentsDictionary.Add(workingRow["LMF_ID"].ToInt32(0), new SubAssemblyTree(workingRow));
                                        }

                                        parentsDictionary[workingRow["LMF_ID"].ToInt32(0)].Children.Add(sat);
                                        sat.Parent = parentsDictionary[workingRow["LMF_ID"].ToInt32(0)];
                                    }
                                }
                            }
                        }
                    }

                    // These counters follow changes from one row to the next: guidAssemblyCounter
                    // returns to 0 when ASS_ID changes and, with GUIDs on, goes up when NDET_ORD
                    // changes. Example: (ass 7, ord 1), (7, 1), (7, 2), (8, 3) gives counters 1,
                    // 1, 2, 1.
                    int guidAssemblyCounter = 0;
                    int lastAssemblyId = 0;
                    int lastItemOrder = 0;
                    // The 3D part manager is created on the first part that needs CNC data and
                    // disposed in the finally block, even when a row throws.
                    Cam3DPartTableManager cam3DPartTableManager = null;

                    try
                    {
                        foreach (DataRow project in fabjobPartsTable.Rows)
                        {
                            // Only top-level rows (TRAV_LMFID <= 0) are exported as order parts;
                            // child rows of virtual sub-assemblies are represented through the
                            // trees built above.
                            if (project["TRAV_LMFID"].ToInt32(0) <= 0)
                            {
                                // Calcul du nom du nesting (envoi du père et non du fabjob) et son commentaire
                                if (string.IsNullOrWhiteSpace(name))
                                {
                                    name = project["NES_NAM"].ToTrim();
                                    comment = project["NES_CMT"].ToTrim();
                                    productionDate = project["NES_PRDDAT"].ToDateTimeNullable();
                                }

                                // Cancelling returns from OnRun inside the inner try, so the 3D
                                // manager is still disposed but no file is written and OnCompleted
                                // is skipped.
                                if (anulProcess())
                                    return;

                                OrderPart part;
                                bool partExists = false;
                                int projectId = project["PRJ_ID"].ToInt32(0);
                                int drgId = project["DRG_ID"].ToInt32(0);
                                int assId = project["ASS_ID"].ToInt32(0);
                                int pceId = project["PCE_ID"].ToInt32(0);
                                int itemOrder = 0;
                                ProjectEntity projectEntity = new ProjectEntity
                                {
                                    ProjectId = projectId,
                                    DrawingId = drgId,
                                    AssemblyId = assId,
                                    PartId = pceId
                                };

                                if (lastAssemblyId != assId)
                                    guidAssemblyCounter = 0;

                                // An order project is built for every row but added only once per
                                // project code, and never for the project code reserved by
                                // ProjectNameSubBar.
                                OrderProject orderProject = new OrderProject();

                                orderProject.Project = project["PRJ_COD"].ToTrim();
                                orderProject.PrjObject = project["PRJ_OBJ"].ToTrim();
                                orderProject.Customer = project["CUST_NAM"].ToTrim();
                                orderProject.Manager = project["PRJ_CLICOD"].ToTrim();
                                orderProject.AccountManager = project["CUST_COMM_CLICOD"].ToTrim();
                                orderProject.Category = project["PRJ_CAT"].ToTrim();
                                orderProject.Typology = project["PRJ_TYP"].ToTrim();
                                orderProject.Comment = project["PRJ_CMT1"].ToTrim();
                                orderProject.Comment2 = project["PRJ_OBJ"].ToTrim();
                                orderProject.Comment3 = project["PRJ_CMT3"].ToTrim();
                                orderProject.Comment4 = project["CUST_CMT"].ToTrim();
                                orderProject.Comment5 = project["CUST_CMT2"].ToTrim();
                                // FinalDate is only set when PRJ_END_PRD is not empty, and
                                // ToShortDateString formats it with the current culture.
                                if (project["PRJ_END_PRD"].ToString() != string.Empty)
                                    orderProject.FinalDate = (project["PRJ_END_PRD"].ToDateTime(true)).ToShortDateString();

                                if (!pniObject.OrderProjects.Exists(match => match.Project == orderProject.Project))
                                {
                                    if (orderProject.Project != Core.Base.Param.ProjectNameSubBar)
                                    {
                                        pniObject.OrderProjects.Add(orderProject);
                                    }
                                }

                                part = new OrderPart();
                                part.Project = project["PRJ_COD"].ToTrim();
                                part.Drawing = project["DRG_COD"].ToTrim();
                                part.Assembly = project["ASS_COD"].ToTrim();
                                part.Part = project["PCE_COD"].ToTrim();
                                part.Quantity = project["PCE_QTY"].ToInt32(0);
                                part.Profile = project["PRF_NAM"].ToTrim();

                                var profileCategory = project["PRF_CAT"].ToProfileCategory();

                                // Plates are tagged BP. With DSTV export, plate rows are skipped
                                // entirely, so they get no order part, no CNC part and no progress
                                // step, and the counters tracking the previous row are not
                                // updated.
                                if (profileCategory == Core.Base.Enums.Profile_Category.PLATE)
                                {
                                    part.DSTVProgarlaVel = DstvProgarlaVel.BP;

                                    if (mParam.Args.DstvExport)
                                        continue;
                                }
                                else
                                {
                                    // Any other profile category is mapped through the CAM to DSTV
                                    // conversion.
                                    part.DSTVProgarlaVel = Core.Cad.Dstv.DstvConverter.ConvertPrf_CAM_TO_DSTV(profileCategory).ToDstvProgarlaVel();
                                }

                                part.Grade = project["MAT_NAM"].ToTrim();
                                // The unit comes from UOM_COD and is reused below for the width
                                // value.
                                part.Length.UOM = project["UOM_COD"].ToUOM();
                                part.Length.Value = project["PCE_LEN"].ToMeasure(part.Length.UOM);
                                part.ItemCode = project["PCE_CLEIMP"].ToTrim();
                                part.JobComment = project["PCE_CMT3"].ToTrim();
                                part.Comment2 = project["PCE_CMT2"].ToTrim();
                                part.Comment4 = project["PCE_CMT4"].ToTrim();
                                part.Comment = project["PCE_CMT"].ToTrim();
                                part.ProfileGroup = project["PCE_CMT5"].ToTrim();
                                part.Treatment = project["TASK_CODE"].ToTrim();
                                part.Comment5 = project["PCE_CMT6"].ToTrim();
                                part.Comment3 = project["PCE_CMT4"].ToTrim(); ;
                                part.Painting = project["PCE_CMT7"].ToTrim();

                                if (!dicBarriersBom.ContainsKey(projectId))
                                {
                                    var tblBarrierBom = Data.Base.Project.Project_Factory.GetProjectParts(projectId, false, true);
                                    dicBarriersBom.Add(projectId, tblBarrierBom);
                                }

                                var tblBarriersBom = dicBarriersBom[projectId];
                                if (tblBarriersBom != null)
                                {
                                    // Example: project 3, drawing 14, assembly 27, part 901 gives
                                    // "PRJ_ID = 3 AND DRG_ID = 14 AND ASS_ID = 27 AND PCE_ID =
                                    // 901". Only the first match supplies the assembly quantity,
                                    // descriptions, comments and main-part flag; with no match
                                    // these stay at their defaults.
                                    string filter = string.Format("PRJ_ID = {0} AND DRG_ID = {1} AND ASS_ID = {2} AND PCE_ID = {3}", projectId, drgId, assId, pceId);
                                    var rows = tblBarriersBom.Select(filter);
                                    if (rows != null)
                                    {
                                        if (rows.Length > 0)
                                        {

                                            part.AssemblyQuantity = rows[0]["PCE_QTYINAS"].ToInt32(0);
                                            part.AssemblyDescription = rows[0]["ASS_DSC"].ToTrim();
                                            part.AssemblyComment1 = rows[0]["ASS_CMT1"].ToTrim();
                                            part.AssemblyComment2 = rows[0]["ASS_CMT2"].ToTrim();
                                            part.AssemblyComment3 = rows[0]["ASS_CMT3"].ToTrim();
                                            part.MainPart = rows[0]["PAR_ISMAINPART"].ToBoolean(false);
                                        }

                                    }
                                }

                                // A row that is the root of a virtual sub-assembly tree gets one
                                // SubAssemblyPart per direct child. The child gives the quantity,
                                // and each descendant returned by GetAllChildrenForVirtualPart
                                // gives one cut length between its two child part ids.
                                if (parentsDictionary.Count>0)
                                {
                                    if (parentsDictionary.ContainsKey(project["LMF_ID"].ToInt32(0)))
                                    {
                                        SubAssemblyTree sat =parentsDictionary[project["LMF_ID"].ToInt32(0)];
                                        part.SubAssemblyParts = new List<SubAssemblyPart>();

                                        foreach (SubAssemblyTree subAssAny in sat.Children)
                                        {
                                            SubAssemblyPart subAssPart = new SubAssemblyPart();
                                            subAssAny.GetAllChildrenForVirtualPart(0,0);
                                            subAssPart.Quantity = subAssAny.Qty;
                                            subAssPart.CutLengths = new List<CutLength>();

                                            foreach (SubAssemblyTree descendant in subAssAny.GetAllChildrenForVirtualPart(0, 0))
                                            {
                                                CutLength cl =
                                                    new CutLength()
                                                    {
                                                        LeftPartId = descendant.SubAssemblyPartIdChildren1,
                                                        RightPartId = descendant.SubAssemblyPartIdChildren2,
                                                        CutWidth = descendant.CutWidth,
                                                        Value = descendant.CutLength,
                                                    };

                                                subAssPart.CutLengths.Add(cl);
                                            }

                                            part.SubAssemblyParts.Add(subAssPart);
                                        }
                                    }
                                }

                                // Only plates carry a width, and it is converted with the length's
                                // unit.
                                if (part.DSTVProgarlaVel == DstvProgarlaVel.BP)
                                {
                                    part.Width.UOM = project["UOM_COD"].ToUOM();
                                    part.Width.Value = project["PCE_WDT"].ToMeasure(part.Length.UOM);
                                }

                                // The direct cast unboxes PCE_TYP, so the column must hold a byte
                                // value; a part type is only recorded when it is above 0.
                                if ((byte)project["PCE_TYP"] > 0)
                                    part.PartType = project["PCE_TYP"].ToString();

                                if (Core.Base.Param.GestionGuid)
                                {
                                    // Gestion des GUID pour les articles
                                    itemOrder = project["NDET_ORD"].ToInt32(0);

                                    if (lastItemOrder != itemOrder)
                                        guidAssemblyCounter++;

                                    // The new part is compared with the parts already exported
                                    // using OrderPart's ==. On a match, the existing part is
                                    // updated and its quantity goes up by one, and partExists
                                    // keeps the new part from being added a second time.
                                    var res = pniObject.OrderParts.Find(match => match == part);
                                    if (res == null)
                                    {
                                        res = part;
                                    }
                                    else
                                    {
                                        partExists = true;
                                        res.Quantity++;
                                    }
                                    // GUID
                                    string assExtGuid = project["ASS_CODEXT"].ToTrim();
                                    string assCodGuid = project["ASS_COD"].ToTrim();

                                    // Each non-blank external assembly GUID is appended with the
                                    // current assembly counter as its index, or 0 when ASS_COD is
                                    // blank. AssemblyQuantity then equals the number of GUIDs
                                    // collected, for example 3 after three rows with GUIDs.
                                    if (!String.IsNullOrWhiteSpace(assExtGuid))
                                    {
                                        if (res.AssemblyGuids == null)
                                            res.AssemblyGuids = new GuidInfoList();

                                        int assemblyIndexCounter = 0;
                                        if (!String.IsNullOrWhiteSpace(assCodGuid))
                                            assemblyIndexCounter = guidAssemblyCounter;

                                        res.AssemblyGuids.Add(new GuidInfo(assExtGuid, assemblyIndexCounter));
                                        res.AssemblyQuantity = res.AssemblyGuids.Count;
                                    }

                                    // Gestion des GUID spécifiques aux pièces
                                    if (!String.IsNullOrWhiteSpace(assCodGuid))
                                    {
                                        if (res.PartGuids == null)
                                            res.PartGuids = new GuidInfoList();

                                        // This looks up an assembly GUID by ASS_CODEXT among those
                                        // collected above. With a blank external GUID, or none
                                        // collected, nothing is found and no part GUID is added.
                                        GuidInfo assemblyGuid = String.IsNullOrWhiteSpace(assExtGuid) || res.AssemblyGuids == null ? null : res.AssemblyGuids.FirstOrDefault(info =>
                                            info.Guid == new Guid(assExtGuid));

                                        // The part GUID takes the AssemblyIndex of its assembly
                                        // GUID, which ties it to the same assembly occurrence. The
                                        // lookup builds a Guid from ASS_CODEXT, so that value must
                                        // have a valid GUID format or the run aborts.
                                        if (assemblyGuid != null)
                                        {
                                            int assemblyIndex = assemblyGuid.AssemblyIndex;
                                            res.PartGuids.Add(new GuidInfo(assCodGuid, assemblyIndex));
                                        }
                                    }
                                }

                                // Job and phase names are only exported when phases are enabled.
                                if (Core.Base.Param.bPhase)
                                {
                                    part.JobName = project["PRJ_JOBNAM"].ToTrim();
                                    part.PhaseName = project["PRJ_JOBPH"].ToTrim();
                                }

                                // Only new parts are added to OrderParts and projectEntites. A CNC
                                // part is produced once per project and part code pair, and only
                                // outside the Legacy format.
                                if (!partExists)
                                {
                                    if (mParam.Args.PartExportFormat != PartExportFormat.Legacy)
                                    {
                                        if (!pniObject.CNCParts.Exists(match => match.Project == part.Project && match.Part == part.Part))
                                        {
                                            if (cam3DPartTableManager == null)
                                            {
                                                // The manager loads the 3D data for the whole part
                                                // table at the Full level on its first use; later
                                                // rows reuse it.
                                                cam3DPartTableManager = new Cam3DPartTableManager(mPartTable, null);
                                                cam3DPartTableManager.Context.Level = Data.Cam3DUpdateLevel.Full;
                                                cam3DPartTableManager.Load();
                                            }

                                            CNCPart cncPart = null;
                                            // With no part table, or no part row or manager row
                                            // for this id, the order part is still exported but
                                            // gets no CNC part.
                                            if (mPartTable != null && mPartTable.Count > 0)
                                            {
                                                var rowManager = cam3DPartTableManager.Rows.FirstOrDefault(c => c.PartRow.PCE_ID.ToInt32(0) == pceId);
                                                Data.Plm.Part.Part_Row partRow = mPartTable.FindPrimaryKey(pceId);
                                                if (partRow != null && rowManager != null)
                                                {
                                                    // Only the first part of the 3D project structure is
                                                    // used.
                                                    var part3D = rowManager.Cam3D.ProjectStructure.Parts.GetFirst();
                                                    if (part3D != null)
                                                    {
                                                        if (mParam.Args.DstvExport)
                                                        {
                                                            var dstv = Core.Cad.Dstv.DstvConverter.ToDstv(part3D, mParam.Args.DstvOptions);
                                                            if (dstv != null)
                                                            {
                                                                // A DSTV profile code that differs from the part's
                                                                // profile throws outside the nesting section's try,
                                                                // so the whole run is aborted through the outer
                                                                // catch.
                                                                if (dstv.StEntity.Code_prf.ToDstvProgarlaVel() != part.DSTVProgarlaVel)
                                                                    throw new Exception("Le code profil DSTV ne correspond pas au profil de la pièce");

                                                                cncPart = new CNCPart();
                                                                cncPart.CNCData = dstv.ToDstvString();

                                                                var toolPaths = part3D.GetToolings().ToolPaths;
                                                                if (toolPaths != null && toolPaths.Count > 0)
                                                                    cncPart.SetToolPaths(toolPaths);

                                                                var markings = part3D.GetToolings().Markings;
                                                                if (markings != null && markings.Count > 0)
                                                                    cncPart.SetMarkings(markings);
                                                            }
                                                            else
                                                            {
                                                                // When no DSTV can be produced, an empty CNC part is
                                                                // still added, so weight, surface and codes are
                                                                // exported without CNC data.
                                                                cncPart = new CNCPart();
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Without DSTV export, the CNC part is built from
                                                            // the part's 3D CAM data.
                                                            cncPart = new CNCPart(rowManager.Cam3D);
                                                        }

                                                        // The same cncPart object is registered for capture,
                                                        // so the PNG produced later lands on the part
                                                        // already in CNCParts.
                                                        if (mParam.Args.WithPreview)
                                                            AddPartCapture(partRow, cncPart);

                                                        // The weight is rounded to 4 decimals before
                                                        // converting to the configured unit, for example
                                                        // 12.345678 becomes 12.3457.
                                                        cncPart.Weight = Math.Round(partRow.GetWeightAccordingWithSetup(), 4).ToWeight(Core.Base.Param.Unite.ToUOW());
                                                        cncPart.Surface = Math.Round(ConversionFunctions.ZeroSiNull(partRow.PCE_SUR.ToDouble(0d)), 4);
                                                        cncPart.Project = part.Project;
                                                        cncPart.Part = part.Part;
                                                        pniObject.CNCParts.Add(cncPart);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    pniObject.OrderParts.Add(part);
                                    projectEntites.Add(Tuple.Create(projectEntity, part));
                                }

                                // These are only updated for rows that reach this point, so
                                // skipped plate rows do not reset the assembly counter.
                                lastAssemblyId = assId;
                                lastItemOrder = itemOrder;
                                // The percentage is taken over all rows, including skipped and
                                // virtual ones, so it may stop below 100. Example: the 3rd of 8
                                // rows gives 3 * 100 / 8 = 37.
                                OnProgressChanged(++count * 100 / fabjobPartsTable.Rows.Count, "");
                            }
                        }
                    }
                    finally
                    {
                        // Releases the 3D data whether the loop ends, returns on cancellation or
                        // throws.
                        if (cam3DPartTableManager != null)
                        {
                            cam3DPartTableManager.Dispose();
                            cam3DPartTableManager = null;
                        }
                    }

                    // Part captures run after every CNC part exists and before serialization, so
                    // the images are in place when the file is written.
                    if (param.Args.WithPreview)
                        LaunchAsyncCaptures();

                    // Tooling fills Nestings.CncRoutings, which the nesting section checks when
                    // there are no nesting rows.
                    if (param.Args.ExportTooling)
                        CreateToolingPniSection(pniObject);

                    // Inventory items are built before stock is exported and before nestings are
                    // read, so nestings can refer to listed stock by id.
                    HandleInventoryItem(pniObject);

                    if (param.Args.ExportStock)
                        ExportStock(pniObject);

                    // Errors in the nesting section, including the missing order part and missing
                    // nesting exceptions below, are only logged. The nestings built up to that
                    // point are kept and the PNI is still exported.
                    try
                    {
                        // Each row describes one nested part placement together with the data of
                        // its nesting, bar and stock.
                        DataTable rows = Data.Plm.Fabjob.Fabjob_Factory.GetFabjobNestings(mParam.Args.MefId, mParam.Args.NestingIdList);
                        var scrapDt = PlateScrap_Factory.GetAll();

                        // S'il existe des données liées au fabjob pour la MEF, on récupère les nestings qui le concernent
                        if (rows != null && rows.Rows.Count > 0)
                        {
                            var profileTable = NormeLin.Base.Profile.Profile_Factory.GetAll();

                            pniObject.Nestings.NestingsName = name;
                            pniObject.Nestings.Comment = comment;
                            pniObject.Nestings.ProductionDate = productionDate;
                            string previousNestingName = string.Empty;
                            count = 0;

                            PlateResult plateResult = null;

                            // flatNumber goes up each time BAR_ID changes and nestingsCounter goes
                            // back to 1, so nesting ids restart for each bar. Example: bars 5, 5,
                            // 6 give flat numbers 1, 1, 2.
                            int nestingsCounter = 1;
                            int flatNumber = 0;
                            int prevSheetNumber = -1;

                            // CuttingSheet is only filled in when the rows span more than one
                            // NES_ID.
                            var multiNesting = rows.AsEnumerable().Select(fjNestRow => fjNestRow["NES_ID"].ToInt32(0)).Distinct().Count() > 1;

                            foreach (DataRow row in rows.Rows)
                            {
                                // Arrêt demandé
                                if (anulProcess())
                                    return;

                                Nesting plateNesting = null;

                                // Récupèration des données n'étant pas associées aux pièces
                                int nstId = row["NST_ID"].ToInt32();
                                int barId = row["BAR_ID"].ToInt32();

                                string nestingName = string.Empty;
                                string nestingComment = string.Empty;
                                // With Note2BarName, NST_MAT becomes the nesting name, falling
                                // back to a name such as "Débit 5 / Session 40". Otherwise that
                                // generated name is always used and NST_MAT becomes the comment.
                                if (mParam.Args.Note2BarName)
                                {
                                    nestingName = row["NST_MAT"].ToTrimNullable();

                                    if (string.IsNullOrEmpty(nestingName))
                                        nestingName = string.Format("Débit {0} / Session {1}", barId, nstId);
                                }
                                else
                                {
                                    nestingName = string.Format("Débit {0} / Session {1}", barId, nstId);
                                    nestingComment = row["NST_MAT"].ToTrimNullable();
                                }

                                if (prevSheetNumber != barId)
                                {
                                    nestingsCounter = 1;
                                    flatNumber++;
                                    prevSheetNumber = barId;
                                }

                                // A new Nesting is only created when the name differs from the
                                // previous row's. Rows of one nesting must therefore be
                                // consecutive, because a name that reappears after another name
                                // produces a second Nesting with the same name.
                                NestingType nestingType = row["NST_TYP"].ToEnumType<NestingType>();

                                // Si l'inventaire utilisé par le plan est différent du précédant, créer le plan
                                if (previousNestingName != nestingName)
                                {
                                    // Récupération des informations qui ne dépendent pas du tronçon
                                    int cuttingSheet = row["CTK"].ToInt32(0);
                                    // NST_ID keys the bar times, the tools and the capture id of
                                    // this nesting, while CTK is the sheet under which its capture
                                    // is grouped.
                                    int nestingDorrevikId = row["NST_ID"].ToInt32(0);
                                    string mch = row["MCH"].ToString();

                                    // Création du plan
                                    plateNesting = new Nesting
                                    {
                                        NestingID = nestingsCounter++,
                                        NestingName = nestingName,
                                        NestingComment = nestingComment,
                                        CutToLength = row["INTCUT"].ToInt32(0),
                                        CuttingWorkstation = row["CTWSID"].ToStringValue(),
                                        CuttingSheet = multiNesting ? (int?)flatNumber : null
                                    };

                                    // The stock row is built over the same nesting row, so the
                                    // stock fields are read from that row.
                                    Neststk_Row neststkRow =
                                        new NormeLin.Plm.Neststk.Neststk_Row(row);

                                    // When HandleInventoryItem already listed this stock, the
                                    // nesting only carries the item's id after clearing; otherwise
                                    // a full item is embedded. QLYST sets the used quantity in
                                    // both cases.
                                    InventoryItem item =
                                                        pniObject.InventoryItems.Find(match => match.NstId == ((Neststk_Base_Row)(neststkRow)).NST_ID.ToInt32());
                                    if (item == null)
                                    {
                                        item = neststkRow.ToInventoryItem(false, nestingType);
                                        plateNesting.InventoryUsed = item;
                                    }
                                    else
                                    {
                                        plateNesting.InventoryUsed.Clear();
                                        plateNesting.InventoryUsed.Id = item.Id;
                                    }

                                    plateNesting.InventoryUsed.Quantity = row["QLYST"].ToInt32(0);

                                    // Bundles carry their size, type and counts, and take their
                                    // times from BUN_ID as a Bundle entity; single bars take times
                                    // from NST_ID.
                                    if (row["ISBUN"].ToInt32(0) == 1)
                                    {
                                        if (plateNesting.BundleInfo == null)
                                            plateNesting.BundleInfo = new PniBundleInfo();

                                        plateNesting.BundleInfo.Height.Value = row["BUN_HEIGHT"].ToMeasure(plateNesting.BundleInfo.Height.UOM);
                                        plateNesting.BundleInfo.Width.Value = row["BUN_WIDTH"].ToMeasure(plateNesting.BundleInfo.Width.UOM);
                                        plateNesting.BundleInfo.Type = row["BUN_TYPE"].ToInt32(0);
                                        plateNesting.BundleInfo.IsManual = row["BUN_ISMANUAL"].ToBoolean(false);
                                        plateNesting.BundleInfo.Painting = row["PCE_CMT7"].ToTrimNullable();
                                        plateNesting.BundleInfo.Treatment = row["TASK_CODE"].ToTrimNullable();
                                        plateNesting.BundleInfo.QtyHeight = row["BUN_QTYHEIGHT"].ToInt32(0);
                                        plateNesting.BundleInfo.QtyWidth = row["BUN_QTYWIDTH"].ToInt32(0);

                                        HandleBarTimes(row["BUN_ID"].ToInt32(0), plateNesting, ProductionEntityType.Bundle);
                                    }
                                    else
                                    {
                                        HandleBarTimes(nestingDorrevikId, plateNesting);
                                    }

                                    // Calcul des informations différentes suivant le type de plan (standard ou Plate2D)
                                    if (nestingType == NestingType.Marking)
                                    {
                                        // Every "DPR" in the machine program name is replaced by
                                        // "RES", for example "A.DPR" becomes "A.RES".
                                        plateNesting.MachineProgram = mch.Replace(@"DPR", @"RES");
                                        plateNesting.BarLengthUsed = row["NST_LEN"].ToDouble(0).ToMetric(Core.Base.Param.Unite.ToUOM());
                                        plateNesting.BarFrontRemnantPercent = row["IMT_QTY"].ToDouble(0);
                                        plateNesting.BarTotalRemnantPercent = row["IMT_DEC"].ToDouble(0);

                                        // Lecture du résultat
                                        plateResult = PlateResult.Deserialize(row["MCH_ASC"].ToTrim());

                                        // plateResult is kept outside the loop, so the following
                                        // rows of this nesting reuse it for part positions until
                                        // the next marking nesting reads a new one.
                                        if (plateResult != null)
                                        {
                                            plateNesting.RightToLeft = plateResult.RightToLeft;
                                            plateNesting.NestingCutLines = plateResult.CutLines.ToNestingCutLines();

                                            // Contours and the stock name are only set when
                                            // NST_PDS has a value and the result has contours.
                                            if (!row["NST_PDS"].IsNullOrDbNull())
                                            {
                                                List<PlateContour> contours = plateResult.Contours;
                                                if (contours != null && contours.Count > 0)
                                                {
                                                    plateNesting.InventoryUsed.Name = row["NST_PDS"].ToTrim();
                                                    plateNesting.InventoryUsed.Contours = plateResult.Contours.ToPniContourList();
                                                }
                                            }

                                            List<PlateZone> zones = plateResult.Zones;
                                            if (zones != null && zones.Count > 0)
                                                plateNesting.Zones = plateResult.Zones.ToNestingZones(row["UOM_COD"].ToUOM());
                                        }

                                        // Ajout des chutes
                                        var offcutsFiles = SolrozoHelper.GetDprOffcutsFiles(mch);
                                        // Each offcut file becomes a created inventory item, using
                                        // the density from MAT_DENS or 7.85 when it is unreadable.
                                        // The scrap table then decides from length, width and
                                        // thickness whether it is reusable.
                                        if (offcutsFiles != null && offcutsFiles.Length > 0)
                                        {
                                            plateNesting.InventoriesCreated = new List<InventoryItem>();
                                            foreach (var file in offcutsFiles)
                                            {
                                                var remnantInfo = SolrozoHelper.GetOffcutInfo(file, true, false);
                                                if (remnantInfo != null)
                                                {
                                                    InventoryItem remnant = remnantInfo.ToInventoryItem(plateNesting,
                                                        neststkRow.MAT_DENS.ToDouble(7.85));

                                                    var remnantLenght = remnant.Length.Value;
                                                    var remnantWidth = remnant.Width.Value;
                                                    var remnantThickness = remnant.Thickness.Value;

                                                    remnant.RemnantType = PlateScrap_Factory.IsReusableScrap(scrapDt, remnantLenght, remnantWidth, remnantThickness);
                                                    plateNesting.InventoriesCreated.Add(remnant);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Linear nestings take the profile by PCE_LNK2 to get its
                                        // maximum scrap value.
                                        Data.Base.Profile.Profile_Row profile = profileTable.FindPrimaryKey(row["PCE_LNK2"]);


                                        // Longeur de la barre
                                        double barLength = row["NST_LEN"].ToDouble(0);
                                        // The remnant is the bar's NST_LEN, and RemnantType is
                                        // true when it exceeds the scrap value: 1500 against a
                                        // scrap value of 1000 gives true. The estimated weight
                                        // uses the bar length with the stock item's metric length
                                        // and weight.
                                        double scrapValue = profile.GetMaxScrapValue();

                                        //calculation for estimated remnantweight 
                                        remnantWeight = Data.Plm.LinearNesting.LinearNestingHelper.GetEstimatedRemnantWeight(barLength, item.Length.ToMetric(item.Length.UOM), item.Weight.ToMetric());
                                        plateNesting.Remnant = barLength;
                                        plateNesting.RemnantType = barLength > scrapValue;
                                        plateNesting.RemnantWeight = Math.Round(remnantWeight, 4).ToWeight(Core.Base.Param.Unite.ToUOW());
                                        plateNesting.FirstCut = row["IMT_RED"].ToDouble(0);
                                        plateNesting.SawThickness = row["SAW_THI"].ToDouble(0);
                                        plateNesting.NotParallelGap = row["IMT_NRD"].ToDouble(0);
                                        plateNesting.RemnantPosition =
                                            row["IMT_POS"].ToEnumType<RemnantPosition>(RemnantPosition.Back);
                                        plateNesting.EndScrap = row["IMT_RES"].ToDouble(0);
                                        plateNesting.OptimizeFlangeCut = row["SAW_WHC"].ToBoolean(false);
                                        plateNesting.AddSawThickness = row["NST_ADDSWI"].ToBoolean(false);
                                    }

                                    // Every tool recorded for this NST_ID is copied onto the
                                    // nesting, with its diameter converted to the configured unit.
                                    var tbl = NormeLin.Plm.NestBar_Tool.NestBar_Tool_Factory.GetById(nestingDorrevikId);

                                    foreach (var nestBarToolRow in tbl)
                                    {
                                        Tool tool = new Tool
                                        {
                                            Name = nestBarToolRow.BAT_NAM.ToString(),
                                            Diameter = nestBarToolRow.BAT_DIA.ToDouble(0).ToMetric(Core.Base.Param.Unite.ToUOM()),
                                            Quantity = nestBarToolRow.BAT_QTY.ToInt32(0),
                                            Type = nestBarToolRow.BAT_TYP.ToEnumType<ToolType>(),
                                            UOM = row["UOM_COD"].ToUOM()
                                        };
                                        plateNesting.Tools.Add(tool);
                                    }

                                    pniObject.Nestings.NestingsList.Add(plateNesting);
                                    previousNestingName = nestingName;

                                    // The capture or image uses CTK as the group, NST_ID as the
                                    // capture id and MCH as the .dpr name.
                                    HandlePlateNestingCutPositions(plateNesting, nestingType, cuttingSheet, nestingDorrevikId, mch, mParam.Args.MefId);
                                }
                                else // Sinon, chercher le plan en mémoire
                                {
                                    // Rows that continue the previous nesting find it by name;
                                    // Find returns the first nesting with that name.
                                    plateNesting = pniObject.Nestings.NestingsList.Find(match => match.NestingName == nestingName);
                                }

                                if (plateNesting == null)
                                    throw new Exception("Une erreur non gérée s'est produite lors du calcul des subpart pour l'identifiant de barres " + nstId);

                                var profileCategory = row["PRF_CAT"].ToProfileCategory();

                                // Travail sur les pièces 
                                ProjectEntity projectEntity = new ProjectEntity
                                {
                                    ProjectId = row["PRJ_ID"].ToInt32(0),
                                    DrawingId = row["DRG_ID"].ToInt32(0),
                                    AssemblyId = row["ASS_ID"].ToInt32(0),
                                    PartId = row["PCE_ID"].ToInt32(0),

                                    PhaseName = Core.Base.Param.bPhase ? row["PRJ_JOBPH"].ToTrim() : string.Empty,
                                    JobName = Core.Base.Param.bPhase ? row["PRJ_JOBNAM"].ToTrim() : string.Empty
                                };

                                // Project and part ids must match; the drawing and assembly are
                                // only compared when the row's id is positive. A drawing id of 0
                                // therefore matches any drawing.
                                Tuple<ProjectEntity, OrderPart> tup = projectEntites.Find(match =>
                                        match.Item1.ProjectId == projectEntity.ProjectId &&
                                        match.Item1.PartId == projectEntity.PartId &&
                                        (projectEntity.DrawingId <= 0 || match.Item1.DrawingId == projectEntity.DrawingId) &&
                                        (projectEntity.AssemblyId <= 0 || match.Item1.AssemblyId == projectEntity.AssemblyId));

                                // A missing order part is only accepted for rows whose TRAV_LMFID
                                // is the PCE_ID of a virtual sub-assembly. Otherwise the exception
                                // ends the nesting section; plates skipped by DSTV export lead to
                                // the plate message.
                                if (tup == null)
                                {
                                    if (!virtualSubassemblyTable.Any(s => s.PCE_ID.ToInt32() == row["TRAV_LMFID"].ToInt32()))
                                    {
                                        if (mParam.Args.DstvExport && profileCategory == Core.Base.Enums.Profile_Category.PLATE)
                                            throw new Exception("Missing OrderPart for plate");

                                        var exceptionMsg = "Missing OrderPart for ";
                                        if (projectEntity != null)
                                            exceptionMsg += projectEntity.ToString();

                                        throw new Exception(exceptionMsg);
                                    }
                                }

                                // NDET_ORD is matched against PartPlateItem.Order to pick this
                                // part's placements in the marking result.
                                int itemOrder = row["NDET_ORD"].ToInt32(0);

                                NestedPart nestedTube = new NestedPart();

                                // A virtual sub-assembly row takes only the quantity and the
                                // sub-assembly part id from the tree node that matches it; with
                                // several matches, the last one wins.
                                if (virtualSubassemblyTable.Any(s => s.PCE_ID.ToInt32() == row["TRAV_LMFID"].ToInt32()))
                                {
                                    foreach (SubAssemblyTree sat in allSubAssemblyParts.Values)
                                    {
                                        if (sat.IsSamePart(row))
                                        {
                                            nestedTube.Quantity = row["FCE_QTY"].ToInt32(0);
                                            nestedTube.SubAssemblyPartId = sat.SubAssemblyPartId;
                                        }
                                    }
                                }
                                else
                                {
                                    nestedTube.Project = tup.Item2.Project;

                                    // Drawing and assembly codes are only copied when the project
                                    // id is set and the matching id is positive; otherwise they
                                    // are empty.
                                    if (projectEntity.ProjectId != 0)
                                    {
                                        nestedTube.Drawing = projectEntity.DrawingId > 0 ? tup.Item2.Drawing : string.Empty;
                                        nestedTube.Assembly = projectEntity.AssemblyId > 0 ? tup.Item2.Assembly : string.Empty;
                                    }

                                    nestedTube.Part = tup.Item2.Part;
                                    nestedTube.Quantity = row["FCE_QTY"].ToInt32(0);
                                    nestedTube.ItemCode = tup.Item2.ItemCode;
                                    // An unreadable FCE_WIDTH falls back to Flange.Sided.
                                    nestedTube.Flange = row["FCE_WIDTH"].ToEnumType(Flange.Sided);

                                    if (plateResult != null && nestingType == NestingType.Marking)
                                    {
                                        // Récupération des positions selon l'ordre d'imbrication de la pièce
                                        var itemList = plateResult.Items.OfType<PartPlateItem>().Where(
                                            match => match.Order == itemOrder
                                        ).OrderBy(partItem => partItem.Index).ToList();

                                        if (itemList != null && itemList.Count > 0)
                                        {
                                            // La découpe commence à partir de l'élément racine (i.e qui n'a pas de parent (mère))
                                            NestedPosition itemToTreat = null;

                                            // Each root item (Index >= 0, no parent) opens a new
                                            // position. The items after it count as its flame
                                            // copies until the next root, and items before any
                                            // root are ignored.
                                            foreach (PartPlateItem plateItem in itemList)
                                            {
                                                // Élément racine
                                                if (plateItem.Index >= 0 && plateItem.ParentIndex < 0)
                                                {
                                                    itemToTreat = new NestedPosition { Rotation = plateItem.Rotation.ToRotationString(), PosX = plateItem.Position.X, PosY = plateItem.Position.Y, Angle = plateItem.Angle };
                                                    nestedTube.Positions.Add(itemToTreat);
                                                }
                                                // Sinon pour les autres éléments peu importe
                                                else if (itemToTreat != null)
                                                {
                                                    // The gap is the Y offset from the root, or the root
                                                    // X minus the item X when the Y values differ by 0.1
                                                    // or less, divided by FlameCount minus one. Example:
                                                    // root at Y 50, item at Y 250 and FlameCount 3 give
                                                    // 200 / 2 = 100.
                                                    itemToTreat.FlameCount++;

                                                    // Calcul de l'intervalle (Soit sur l'axe des X, soit sur l'axe des Y)
                                                    double interval = plateItem.Position.Y - itemToTreat.PosY;

                                                    // Si ce n'est pas le cas (0 ou 0.1 de tolérence pour les arrondis de flotts
                                                    if (interval == 0 || Math.Abs(interval) <= 0.1)
                                                        interval = itemToTreat.PosX - plateItem.Position.X;

                                                    // On calcul le diviseur et on applique la valeur d'intervalle
                                                    interval /= (itemToTreat.FlameCount - 1);

                                                    // On affecte le gap au FlameGap si nécéssaire
                                                    if (itemToTreat.FlameGap != interval)
                                                        itemToTreat.FlameGap = interval;
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Non-marking nestings take one rotation for the whole
                                        // part from FCE_MMN.
                                        PartRetState state = (PartRetState)row["FCE_MMN"].ToInt32(0);
                                        nestedTube.Rotation = state.ToRotationString();
                                    }

                                    // Nested parts carry their GUIDs with index -1, without the
                                    // assembly index used for order parts.
                                    if (Core.Base.Param.GestionGuid)
                                    {
                                        string assGuid = row["ASS_CODEXT"].ToTrim();
                                        string partGuid = row["ASS_COD"].ToTrim();

                                        if (!String.IsNullOrWhiteSpace(assGuid))
                                            nestedTube.AssemblyGuid = new GuidInfo(assGuid, -1);

                                        if (!String.IsNullOrWhiteSpace(partGuid))
                                            nestedTube.PartGuid = new GuidInfo(partGuid, -1);
                                    }

                                    if (Core.Base.Param.bPhase)
                                    {
                                        nestedTube.PhaseName = projectEntity.PhaseName;
                                        nestedTube.JobName = projectEntity.JobName;
                                    }
                                }

                                plateNesting.NestedParts.Add(nestedTube);

                                base.OnProgressChanged(++count * 100 / rows.Rows.Count, "");
                            }

                            // Nesting captures run after every nesting exists, so each queued
                            // nesting object receives its image before export.
                            if (param.Args.WithPreview)
                                LaunchNestingCaptures();

                            // Export pour les gaps
                            Data.Plm.Nesting_Gap.Nesting_Gap_Table nestingGapTable = Data.Plm.Nesting_Gap.Nesting_Gap_Factory.GetDistinctGaps(mParam.Args.MefId, mParam.Args.NestingIdList);
                            // One gap entry is exported for each distinct gap row, with its
                            // thickness, part gap and common cut gap.
                            if (nestingGapTable != null && nestingGapTable.Count > 0)
                            {
                                foreach (Data.Plm.Nesting_Gap.Nesting_Gap_Row nestingGapRow in nestingGapTable)
                                {
                                    NestingsGap nestingsGap = new NestingsGap();

                                    nestingsGap.Thickness = nestingGapRow.PRF_A.ToDouble(0);
                                    nestingsGap.PartGap = nestingGapRow.NEG_PART.ToDouble(0);
                                    nestingsGap.CommonCutGap = nestingGapRow.NEG_COMMON.ToDouble(0);

                                    pniObject.Nestings.NestingsGaps.Add(nestingsGap);
                                }
                            }
                        }
                        else if (pniObject.Nestings.CncRoutings.Count > 0)
                        {
                            // With no nesting rows, the names are still set when tooling produced
                            // routings, so that section carries a name.
                            pniObject.Nestings.NestingsName = name;
                            pniObject.Nestings.Comment = comment;
                            pniObject.Nestings.ProductionDate = productionDate;
                        }
                    }
                    catch (Exception ex)
                    {
                        OnLog(ex, "");
                    }

                    // Units are switched before serialization, so the saved file and the returned
                    // object both use the switched units.
                    if (!param.Args.EntityUnit)
                        new PniObjectSwitchUnit(pniObject).Execute();

                    // Export du fichier (PNI ou ZIP)
                    param.Result = new PniJobExporterResult();
                    // A saved PNI is disposed after writing, so only in the non-saving mode does
                    // the result carry the object.
                    if (param.Args.SavePniFile)
                        HandlePniSerialisation(pniObject, name);
                    else
                        param.Result.PniObject = pniObject;

                    // FileName is always the upper-case nesting name plus ".zip", even when a
                    // custom export file name was used.
                    param.Result.FileName = string.Format("{0}{1}", name.ToUpperInvariant(), ".zip");
                }

                OnLog(LogEventType.Information, Text + " terminé", "");
                OnCompleted(Traduction.TradWord("Export PNI terminé."));
            }
            catch (Exception ex)
            {
                // Errors are logged and reported through OnAborted instead of being rethrown to
                // the caller.
                OnLog(ex, "Une exception s'est produite lors de l'exécution de la tâche " + Text + ". ex : ");
                OnAborted(ex);
            }
        }

        /// <summary>
        /// Export stock result in pniObject
        /// </summary>
        protected void ExportStock(ProductionNestingIntegration pniObject)
        {

            // Takes every nesting of the MEF, or only the one with NestDetNesId when that is
            // positive.
            foreach (Data.Plm.Nesting.Nesting_Row nestingRow in Data.Plm.Nesting.Nesting_Factory.GetByMefId(mParam.Args.MefId))
            {
                if (mParam.Args.NestDetNesId > 0)
                {
                    if (nestingRow.NES_ID.ToInt32() != mParam.Args.NestDetNesId)
                        continue;
                }

                foreach (Neststk_Row neststkRow in Neststk_Factory.GetByNesId(nestingRow.NES_ID.ToInt32(), true))
                {
                    // Only the unused quantity is exported, for example 10 - 7 = 3; rows with
                    // nothing left are skipped.
                    int qty = neststkRow.NST_QTY.ToInt32(0) - neststkRow.NST_USED_QTY.ToInt32(0);

                    if (qty <= 0)
                        continue;

                    InventoryItem item = new InventoryItem();
                    item.Grade = ((Neststk_Row)neststkRow).MAT_NAM.ToString();
                    item.Comment3 = ((Neststk_Base_Row)neststkRow).NST_CMT3.ToString();
                    item.Quantity = qty;
                    var profileCategory = ((Neststk_Row)neststkRow).PRF_CAT.ToProfileCategory();
                    // The weight is computed by the profile category from the profile data,
                    // density, length and thickness, then rounded to 4 decimals. These items get
                    // no Id or NstId.
                    item.Weight = profileCategory.GetWeight(neststkRow.PRF_PDS.ToDouble(0d), neststkRow.MAT_DENS.ToDouble(0d),
                        neststkRow.NST_LEN.ToDouble(0d), neststkRow.PRF_A.ToDouble(0d), false, 0d, 0d)
                        .ToWeight(Core.Base.Param.Unite.ToUOW());

                    item.Weight.Value = Math.Round(item.Weight.Value, 4);

                    item.Comment2 = ((Neststk_Base_Row)neststkRow).NST_CMT2.ToString();
                    item.Comment1 = ((Neststk_Base_Row)neststkRow).NST_CMT1.ToString();
                    item.ItemCode = ((Neststk_Row)neststkRow).NST_CLEIMP.ToString();
                    item.Profile = ((Neststk_Row)neststkRow).PRF_NAM.ToString();
                    item.HeatNumber = ((Neststk_Base_Row)neststkRow).NST_CST.ToString();
                    item.StockType = (StockType)((Neststk_Base_Row)neststkRow).NST_TYP.ToInt32(0);
                    item.Priority = ((Neststk_Base_Row)neststkRow).NST_PRI.ToInt32(0);

                    if (profileCategory == Core.Base.Enums.Profile_Category.PLATE)
                    {
                        item.DSTVProgarlaVel = DstvProgarlaVel.BP;

                        // With DSTV export, plate stock is left out just like plate parts.
                        if (mParam.Args.DstvExport)
                            continue;
                    }
                    else
                    {
                        item.DSTVProgarlaVel = Core.Cad.Dstv.DstvConverter.ConvertPrf_CAM_TO_DSTV(profileCategory).ToDstvProgarlaVel();
                    }

                    item.Length.UOM = ((Neststk_Base_Row)neststkRow).NST_LEN.ToUOM();
                    item.Length.Value = ((Neststk_Row)neststkRow).NST_LEN.ToMeasure(item.Length.UOM);

                    // Width and thickness are only set for plates.
                    if (item.DSTVProgarlaVel == DstvProgarlaVel.BP)
                    {
                        item.Width.UOM = ((Neststk_Base_Row)neststkRow).NST_WDT.ToUOM();
                        item.Width.Value = ((Neststk_Base_Row)neststkRow).NST_WDT.ToMeasure(item.Width.UOM);
                    }

                    if (item.DSTVProgarlaVel == DstvProgarlaVel.BP)
                    {
                        item.Thickness.UOM = ((Neststk_Row)neststkRow).PRF_A.ToUOM();
                        item.Thickness.Value = ((Neststk_Row)neststkRow).PRF_A.ToMeasure(item.Thickness.UOM);
                    }

                    pniObject.InventoryItems.Add(item);
                }
            }
        }

        /// <summary>
        /// Crée les sections de la classe PniObject liée aux temps
        /// </summary>
        protected void CreateToolingPniSection(ProductionNestingIntegration pniObject)
        {
            // Without any workstation and tooling rows, no routing section is built.
            DataTable dtb = Data.Plm.Fabjob.Fabjob_Factory.GetWorkstationAndToolingForParts(mParam.Args.MefId);
            if (dtb == null || dtb.Rows.Count == 0)
                return;

            try
            {
                List<int> wsList = new List<int>();
                foreach (DataRow drw in dtb.Rows)
                {
                    // List.Find returns the matching id, or 0 when there is none, so a positive id
                    // already in the list is skipped and each workstation is passed once.
                    int wsId = drw["PCW_ID"].ToInt32(0);
                    if (wsList.Find(x => x == wsId) > 0) continue;
                    wsList.Add(wsId);
                }

                // Builds a CAM file limited to these workstations; when the resulting file does
                // not exist, the method returns without routings.
                var camBuilder = new CamBuilderOnlyCycle(mParam.Args.MefId, wsList, false);

                camBuilder.Build(false, false);
                string camFile = camBuilder.GetSelectedCamPath();

                if (!File.Exists(camFile)) return;


                // Ouverture du fichier Resultat.cam pour trouve toutes l'usinage d'une pièce.
                Core.Cad.Cam.CCam cam = new Core.Cad.Cam.CCam(camFile);
                // The reader is rewound and opened here, and the finally block closes the file
                // even when reading throws.
                cam.SetPos(0);
                cam.Open();
                try
                {

                // Entities are read in sequence; only title entities start a routing, whose codes
                // come from their header fields.
                while (cam.LitNextEntite())
                {
                    if (cam.type != Core.Cad.Cam.CamEntitee.title) continue;
                    string projectCode = cam.ReadHead("PRJ_COD").ToTrim();
                    CncRouting cncRouting = new CncRouting
                    {
                        Project = projectCode,
                        Drawing = cam.ReadHead("DRG_COD").ToTrim(),
                        Assembly = cam.ReadHead("ASS_COD").ToTrim(),
                        Part = cam.ReadHead("PCE_COD").ToTrim(),
                    };
                    pniObject.Nestings.CncRoutings.Add(cncRouting);

                    string filter = null;
                    // Each CNC collection becomes a process and each entry in it becomes a tooling
                    // step with its workstation, tooling and quantity.
                    foreach (CamCncCollec bradavanCamCnc in cam.Cnc)
                    {
                        CncProcess cncProc = new CncProcess();
                        foreach (CamCnc camCnc in bradavanCamCnc)
                        {
                            CncTooling cncTooling = new CncTooling();
                            cncTooling.Workstation = camCnc.cnc;
                            cncTooling.Tooling = camCnc.usi;
                            cncTooling.Quantity = camCnc.qte.ToInt32(0);

                            // The time is taken from the first table row with the same codes,
                            // workstation and tooling; without a match the tooling keeps its
                            // default time. The escaping keeps quotes inside codes from ending the
                            // quoted literal.
                            filter = string.Format("PRJ_COD = '{0}' AND DRG_COD = '{1}' AND ASS_COD = '{2}' AND PCE_COD = '{3}' AND WS = '{4}' AND USI = '{5}'",
                                EscapeFilterValue(cncRouting.Project), EscapeFilterValue(cncRouting.Drawing), EscapeFilterValue(cncRouting.Assembly),
                                EscapeFilterValue(cncRouting.Part), EscapeFilterValue(cncTooling.Workstation), EscapeFilterValue(cncTooling.Tooling));
                            DataRow drw = dtb.Select(filter).FirstOrDefault();
                            if (drw != null)
                                cncTooling.Time = drw["USI_EXETIM"].ToDouble(0);

                            cncProc.Add(cncTooling);
                        }
                        cncRouting.CncProcesses.Add(cncProc);
                    }
                }

                }
                finally
                {
                    cam.CloseFile();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and OnAborted is raised but not rethrown, so OnRun
                // carries on with the rest of the export after this call.
                OnLog(ex, "Une exception s'est produite lors du calcul de création du compteur pour la méthode " +
                          Text + ". ex : ");
                OnAborted(ex);
            }
        }

        /// <summary>
        /// Protège une valeur insérée entre apostrophes dans un filtre de DataTable.
        /// </summary>
        private static string EscapeFilterValue(object value)
        {
            // Doubles each apostrophe so the value stays one quoted literal in a DataTable filter,
            // for example "L'atelier" becomes "L''atelier". A null value gives an empty string.
            string text = Convert.ToString(value);
            return text?.Replace("'", "''");
        }



        /// <summary>
        /// Libération de la mémoire.<br/>
        /// Free memory.
        /// </summary>
        public override void Dispose()
        {
            // Capture liée aux nesting
            if (svCaptures != null)
                svCaptures = null;

            // Tableau des temps pour les barres
            if (mBarTime != null)
                mBarTime = null;

            // Liste des fils
            if (threads != null)
                threads = null;

            // Liés aux pièces
            if (svPartCaptures != null)
                svPartCaptures = null;
            // Dispose only drops references to the captures, times, threads and part table;
            // nothing held here is disposed explicitly.
            if (mPartTable != null)
                mPartTable = null;


            // The base class's own cleanup runs last.
            base.Dispose();
        }
    }
}
