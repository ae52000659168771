namespace Jalvavel.Solrozo.SolrozoCam
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using Jalvavel.Solrozo.Base;
    using Jalvavel.Solrozo.Base.Applications;
    using Jalvavel.Solrozo.Base.Helpers;
    using Jalvavel.Solrozo.Base.Interfaces;
    using Jalvavel.Solrozo.Base.Model;
    using Jalvavel.Solrozo.DorviLia;
    using Jalvavel.SolrozoCam.Loader;
    using static Jalvavel.SolrozoCam.Loader.SolrozoCamRemotingBase;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;

    /// <summary>
    /// Définit les méthodes d'accès à Solrozo.
    /// </summary>
    internal partial class Agi : AgiApplication
    {
        /// <summary>
        /// L'instance du contexte SolrozoCamRemoting.
        /// </summary>
        private SolrozoCamRemoting solrozoCamRemoting;

        /// <summary>
        /// Gets le nom de l'executable Solrozo-CAM.
        /// </summary>
        public override string ExeName => null;

        /// <summary>
        /// Obtient la version du logiciel Solrozo.
        /// </summary>
        public override ActcutVersion Version => ActcutVersion.ActcutUnknown;

        /// <summary>
        /// Gets l'instance courrante de l'objet Contexte.
        /// </summary>
        private SolrozoCamRemoting SolrozoCamRemoting
        {
            // The context is fetched lazily from SolrozoCamBase on first use and then cached until
            // Close or DisposeAgiRin clears it.
            get
            {
                if (this.solrozoCamRemoting is null)
                {
                    this.solrozoCamRemoting = DorviLiaBase.DorviLiaRemoting;
                }

                return this.solrozoCamRemoting;
            }
        }

        /// <summary>
        /// Crée les fichiers AGI depuis la liste des MaterialData fournie.
        /// </summary>
        /// <param name="bradavanMaterialData">La liste des MaterialData référençant les fichiers AGI à créer.</param>
        /// <param name="agiOutputPath">Le chemin de génération des fichiers AGI.</param>
        /// <param name="dprGenerationMethod">La méthode de génération.</param>
        /// <param name="mefId">L'identifiant du mode d'union.</param>
        /// <param name="userName">Le nom d'utilisateur opérant.</param>
        /// <param name="color">La couleur de FormatProcessIn.</param>
        public override void CreateAgiFiles(List<MaterialData> bradavanMaterialData, string agiOutputPath, int dprGenerationMethod, int mefId, string userName, Color color)
        {
            try
            {
                foreach (MaterialData md in bradavanMaterialData)
                {
                    this.CreateAgiFile(md, agiOutputPath, userName, dprGenerationMethod, color, false);

                    // Cancellation is checked after each file, so the file in progress is always
                    // finished. Files after it are not created.
                    if (this.CancelPending)
                    {
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Méthode pour récupérer la liste des barres avec leur quantité utilisée par le bon de nesting passé en paramètre et stockées dans un fichier agi spécifique.
        /// </summary>
        /// <param name="nesBon">Le bond de nesting utilisé pour récupérer les identifiants de barre utilisés.</param>
        /// <param name="agiName">Le nom du fichier agi.</param>
        /// <returns>La liste des identifiants de barre utilisés avec leur quantité.</returns>
        public PartsGuidUsedInAgi GetPartsUsedInAgi(int nesBon, string agiName)
        {
            SolrozoCamRemotingAgi solrozoCamRemoting = this.SolrozoCamRemoting.GetSolrozoCamRemotingAgi();

            // Ajout du handler sur l'événement sur l'erreur SolrozoCam.
            solrozoCamRemoting.SolrozoCAMError += this.RaiseProcessErrorEvent;

            // The error handler is attached only around this single call.
            PartsGuidUsedInAgi para = solrozoCamRemoting.GetNestingListPartsUsed(this.SolrozoCamRemoting.Context, string.Format(Umělec.Hodnota(9086), nesBon), agiName);

            // Retirait du handler sur l'événement sur l'erreur SolrozoCam.
            solrozoCamRemoting.SolrozoCAMError -= this.RaiseProcessErrorEvent;

            return para;
        }

        /// <summary>
        /// Alimente les champs du MaterialData de destination avec ceux du MaterialData source.
        /// </summary>
        /// <param name="materialDataSrc">Le materialData source.</param>
        /// <param name="materialDataDst">Le materialData destination.</param>
        /// <param name="userName">L'utilisateur.</param>
        /// <param name="color">La couleur.</param>
        /// <param name="forceExplode">Forcer l'explosion.</param>
        public void MergeFromAgi(MaterialData materialDataSrc, MaterialData materialDataDst, string userName, Color color, bool forceExplode = false)
        {
            // Only the machine id and name are copied. UpdateWs then rebuilds the destination file
            // on that machine from the metrology result path.
            materialDataDst.WsId = materialDataSrc.WsId;
            materialDataDst.WsName = materialDataSrc.WsName;

            this.UpdateWs(new List<MaterialData> { materialDataDst }, SolrozoPathHelper.GetMetResulPath(), userName, color);
        }

        /// <summary>
        /// Optimise le plan de découpe.
        /// </summary>
        /// <param name="bradavanMaterialData">La liste des MaterialData referençant les fichiers AGI à optimiser.</param>
        /// <param name="agiOutputPath">Le chemin du dossier contenant les fichiers AGI.</param>
        /// <param name="maxTime">Le temps maximum en seconde.</param>
        /// <param name="doPathFinder">si true, lance le pathfinder.</param>
        /// <param name="doNesterOptimize">si true, optimise le découpage. False, permet de ne mettre à jour que les paramètres usinage sans modifier le résultat de nesting.</param>
        /// <returns>La liste d'exceptions.</returns>
        public override List<Exception> Optimize(List<MaterialData> bradavanMaterialData, string agiOutputPath, int maxTime, bool doPathFinder, bool doNesterOptimize = true)
        {
            var bradavanExceptionsInOptimization = new List<Exception>();
            // The machine is taken from the first material only and applies to the whole list. An
            // empty list makes First throw InvalidOperationException before anything is attached.
            this.SolrozoCamRemoting.SetCurrentMachine(bradavanMaterialData.First().WsName);

            SolrozoCamRemotingAgi solrozoCamRemotingAgi = this.SolrozoCamRemoting.GetSolrozoCamRemotingAgi();

            // Handlers are attached for the duration of the optimisation only. The finally
            // disposes the remoting object whether or not Optimize throws.
            try
            {
                solrozoCamRemotingAgi.BeforeOptimize += this.RaiseBeforeOptimizeEvent;
                solrozoCamRemotingAgi.OptimizeCompleted += this.RaiseOptimizeCompletedEvent;

                // Ajout du handler sur l'événement écrivant les messages Solrozo.
                solrozoCamRemotingAgi.SolrozoCAMEvent += this.RaiseSolrozoMessageEvent;

                // Lancement de l'optimisation.
                bradavanExceptionsInOptimization = solrozoCamRemotingAgi.Optimize(this.SolrozoCamRemoting.Context, this.SolrozoCamRemoting.CurrentMachine, bradavanMaterialData, maxTime, doNesterOptimize, doPathFinder);

                solrozoCamRemotingAgi.OptimizeCompleted -= this.RaiseOptimizeCompletedEvent;

                // Retirait du handler sur l'événement sur l'écrivant les messages Solrozo.
                solrozoCamRemotingAgi.SolrozoCAMEvent -= this.RaiseSolrozoMessageEvent;
                solrozoCamRemotingAgi.BeforeOptimize -= this.RaiseBeforeOptimizeEvent;
            }
            finally
            {
                if (solrozoCamRemotingAgi != null)
                {
                    solrozoCamRemotingAgi.Dispose();
                }
            }

            return bradavanExceptionsInOptimization;
        }

        /// <summary>
        /// Alimente les champs du MaterialData en fonction des nestings présents dans le fichier des résultats de métrologie.
        /// </summary>
        /// <param name="bradavanMaterialData">La liste des MaterialData pour lesquels ont fait la lecture du fichier des résultats de métrologie.</param>
        /// <param name="agiOutputPath">Le chemin du dossier contenant le fichier des résultats de métrologie.</param>
        /// <param name="userName">Le nom de l'utilisateur.</param>
        /// <param name="raiseEvents">Si true la fonction lance les événements, sinon non.</param>
        /// <param name="forceExplode">Forcer l'explosion.</param>
        /// <returns>Une liste de <see cref="PlateNesting"/> présentes dans le fichier des résultats de métrologie.</returns>
        public override List<PlateNesting> ReadAgiFiles(List<MaterialData> bradavanMaterialData, string agiOutputPath, string userName, bool raiseEvents = true, bool forceExplode = false)
        {
            string agiFileName = null;

            // Constitution de la liste contenant les objets PlateNesting.
            List<PlateNesting> bradavanPlateNestings = new List<PlateNesting>();
            SolrozoCamRemotingAgi solrozoCamRemotingAgi = this.SolrozoCamRemoting.GetSolrozoCamRemotingAgi();

            foreach (MaterialData md in bradavanMaterialData)
            {
                // The machine is switched per material, because each material may name a different
                // machine.
                this.SolrozoCamRemoting.SetCurrentMachine(md.WsName);
                agiFileName = md.GetFileBaseName();
                md.PlateNestings = solrozoCamRemotingAgi.GetNestingList(this.SolrozoCamRemoting.Context, agiFileName, md, forceExplode);

                bradavanPlateNestings.AddRange(md.PlateNestings);

                // On cancellation, the nestings read so far are still returned, and the remaining
                // materials keep their previous PlateNestings.
                if (this.CancelPending)
                {
                    break;
                }
            }

            return bradavanPlateNestings;
        }

        /// <summary>
        /// Alimente le tableau de MaterialData.OriginalNestingBons pour fusion avec la métrologie provenant de l'objet Agi Solrozo passé en paramètre.
        /// </summary>
        /// <param name="materialData">Le material data à alimenter.</param>
        /// <param name="agiOutputPath">Le path du fichier agi.</param>
        /// <returns>la liste des stages/niveaux du agi.</returns>
        public override List<PlateNesting> ReadStages(MaterialData materialData, string agiOutputPath)
        {
            string agiFileName = null;

            SolrozoCamRemotingAgi solrozoCamRemotingAgi = this.SolrozoCamRemoting.GetSolrozoCamRemotingAgi();

            this.SolrozoCamRemoting.SetCurrentMachine(materialData.WsName);
            agiFileName = materialData.GetFileBaseName();

            materialData.PlateNestings = solrozoCamRemotingAgi.GetNestingStages(this.SolrozoCamRemoting.Context, agiFileName);

            return materialData.PlateNestings;
        }

        /// <summary>
        /// Retourne un dictionnaire contenant les versions d'AGI (Key : AGI name ; Value : Version).
        /// </summary>
        /// <param name="agiName">Le nom du fichier Agi.</param>
        /// <returns>Le dictionnaire détaillant les différentes versions d'agi.</returns>
        public override Dictionary<string, int> ReadAgiVersions(string agiName)
        {
            return this.SolrozoCamRemoting.GetSolrozoCamRemotingAgi().ReadAgiVersions(this.SolrozoCamRemoting.Context, agiName);
        }

        /// <summary>
        /// Met à jour les fichiers AGI avec les informations de la liste des MaterialData fournie.
        /// </summary>
        /// <param name="materialData">le materialData à mettre à jour.</param>
        /// <param name="agiOutputPath">Le chemin de génération des fichiers AGI.</param>
        /// <param name="dprGenerationMethod">La méthode de génération du fichier.</param>
        /// <param name="mefId">L'identifiant du mode d'union.</param>
        /// <param name="forceResetParts">Indicateur d'un reset complet des parts dansl'agi.</param>
        /// <param name="barIdts">Dictionnaire des idts des barres présentes dans le fichier agi.</param>
        public override void Update(MaterialData materialData, string agiOutputPath, int dprGenerationMethod, int mefId, bool forceResetParts = false, Dictionary<string, string> barIdts = null)
        {
            string agiFileName = null;

            SolrozoCamRemotingAgi solrozoCamRemotingAgi = this.SolrozoCamRemoting.GetSolrozoCamRemotingAgi();

            this.SolrozoCamRemoting.SetCurrentMachine(materialData.WsName);
            agiFileName = materialData.GetFileBaseName();

            List<PlateNesting> readNestingList = solrozoCamRemotingAgi.GetNestingList(this.SolrozoCamRemoting.Context, agiFileName, materialData);

            this.IsPlateParamsModified(materialData, readNestingList);

            List<string> listPartParamsModified = this.GetListPartParamsModified(materialData, readNestingList);

            // Parts whose parameters changed are taken out of the nesting first, with the last
            // flag set to true, so the result matching below works on what is left.
            if (listPartParamsModified != null && listPartParamsModified.Count > 0)
            {
                solrozoCamRemotingAgi.RemovePartListFromNesting(this.SolrozoCamRemoting.Context, materialData.GetRootName(), listPartParamsModified, true);
            }

            // Mise à jour des parts du niveau en cours.
            if (materialData.NestParts?.Count > 0 && readNestingList != null)
            {
                List<NestPart> partToSendToProduction = new List<NestPart>();
                List<NestPart> partToResend = new List<NestPart>();
                List<NestPart> partToUpdate = new List<NestPart>();
                List<string> partToRemove = new List<string>();

                // Results are classified by their Key (the part Guid) alone. Keys with no matching
                // part in materialData.NestParts are queued for removal, and every matched part is
                // queued for update, once per result that points to it.
                foreach (var plateNesting in readNestingList)
                {
                    if (plateNesting.NestResults != null)
                    {
                        // Récuperation des résultats qui ne sont plus à jour (partKey n'a plus de corréspondance dans les parts du materialdata. Guid peut changer en cas de retaille.)
                        foreach (var solrozoPnNestResult in plateNesting.NestResults)
                        {
                            var nestPart = materialData.NestParts.Find(match => (match.Guid == solrozoPnNestResult.Key));
                            if (nestPart != null)
                            {
                                // SI le résultat a bien une part correpondante
                                partToUpdate.Add(nestPart); // Ajout du résultat pour mise à jour (Dans le cas ou les ids sont changés)...
                            }
                            else
                            {
                                // Sinon la part doit être retirée du résultat.
                                partToRemove.Add(solrozoPnNestResult.Key);
                            }
                        }
                    }
                }

                foreach (var nestPart in materialData.NestParts)
                {
                    // Préparation de l'envoi des parts en production.
                    PnNestResult solrozoPnNestResult = null;
                    // For each part, every nesting is scanned in order. Within one nesting, a
                    // result that matches both the Guid and the NestdetId wins; failing that, a
                    // match on NestdetId alone wins. So a NestdetId-only match in an earlier
                    // nesting ends the search before an exact match in a later nesting is reached.
                    foreach (var plateNesting in readNestingList)
                    {
                        if (plateNesting.NestResults != null)
                        {
                            // Récuperation des résultats qui matchent actuellement.
                            solrozoPnNestResult = plateNesting.NestResults.Find(match => (match.Key == nestPart.Guid) && match.PartKey.Equals(nestPart.NestdetId.ToString()));
                            if (solrozoPnNestResult != null)
                            {
                                break;
                            }

                            // The PartKey still matches but the Guid differs, so the part is
                            // queued for resending rather than a fresh send. The existing result
                            // is kept, and the part goes out with the last SendPartToProduction
                            // flag set to true.
                            solrozoPnNestResult = plateNesting.NestResults.Find(match => match.PartKey.Equals(nestPart.NestdetId.ToString()));
                            if (solrozoPnNestResult != null)
                            {
                                partToResend.Add(nestPart);
                                break;
                            }
                        }
                    }

                    // Still null after every nesting means no result refers to the part, so it is
                    // sent as new. This includes the case where readNestingList is empty.
                    if (solrozoPnNestResult == null)
                    {
                        // Si aucun résultat Solrozo ne correspond à une part donc, cela impliquerait dans l'envoi de la part en production.
                        partToSendToProduction.Add(nestPart);
                    }
                }

                //// Mise à jour des parts modifiées.
                if (partToRemove.Count > 0)
                {
                    solrozoCamRemotingAgi.RemovePartList(this.SolrozoCamRemoting.Context, this.SolrozoCamRemoting.CurrentMachine, partToRemove);
                }

                if (partToUpdate.Count > 0)
                {
                    solrozoCamRemotingAgi.SolrozoCAMError += this.RaiseProcessErrorEvent;
                    solrozoCamRemotingAgi.UpdatePartList(this.SolrozoCamRemoting.Context, this.SolrozoCamRemoting.CurrentMachine, partToUpdate);
                    solrozoCamRemotingAgi.SolrozoCAMError -= this.RaiseProcessErrorEvent;
                }

                //// Envoi des parts en production.
                if (partToSendToProduction.Count > 0)
                {
                    solrozoCamRemotingAgi.SendPartToProduction(this.SolrozoCamRemoting.Context, this.SolrozoCamRemoting.CurrentMachine, partToSendToProduction, "4000/0150", false, false);
                }

                // This call differs from the one above only by its last flag, which is set to true
                // for parts whose Guid changed.
                if (partToResend.Count > 0)
                {
                    solrozoCamRemotingAgi.SendPartToProduction(this.SolrozoCamRemoting.Context, this.SolrozoCamRemoting.CurrentMachine, partToResend, "4000/0150", false, true);
                }

                //// Association des informations client à chaque part nouvellement mis à jour.
                foreach (var plateNesting in readNestingList)
                {
                    solrozoCamRemotingAgi.SetCustomNestingInfos(this.SolrozoCamRemoting.Context, agiFileName, plateNesting, materialData, dprGenerationMethod);
                }
            }

            // Mise à jour des stock plates utilisées par le nesting du niveau en cours.
            if (materialData != null && materialData.StockPlates?.Count > 0)
            {
                solrozoCamRemotingAgi.SetStockPlates(this.SolrozoCamRemoting.Context, materialData.StockPlates, agiFileName, false);
            }

            // Bar identifiers are written only when at least one nesting exists in the file.
            if (barIdts != null && barIdts.Count > 0 && readNestingList != null && readNestingList.Count > 0)
            {
                solrozoCamRemotingAgi.SetNestingBarIdt(this.SolrozoCamRemoting.Context, agiFileName, barIdts);
            }
        }

        /// <summary>
        /// Met à jour les IDs de FormatincIn dans un fichier AGI.
        /// </summary>
        /// <param name="bradavanMaterialData">La liste des MaterialData pour lesquels ont fait la lecture du fichier des résultats de métrologie.</param>
        /// <param name="agiOutputPath">Le chemin du fichier des résultats de métrologie.</param>
        /// <param name="newFormatsIds">Dictionnaire des formats a changer.</param>
        public override void UpdateFormatsIds(List<MaterialData> bradavanMaterialData, string agiOutputPath, Dictionary<int, int> newFormatsIds)
        {
        }

        /// <summary>
        /// Met à jour les niveaux des fichiers AGI avec les informations de la liste des MaterialData fournies.
        /// </summary>
        /// <param name="materialData">Le materialData à mettre à jour.</param>
        /// <param name="agiOutputPath">Le chemin de génération des fichiers AGI.</param>
        /// <param name="userName">Le nom de l'utilisateur.</param>
        /// <param name="barIdts">Les idt de chaque barre.</param>
        /// <param name="barInfosComplement">Les infos complémentaires sur les barres.</param>
        /// <returns>Si la mise à jour des niveaux c'est bien passée.</returns>
        public override bool UpdateNestingInfo(MaterialData materialData, string agiOutputPath, string userName, Dictionary<string, string> barIdts = null, Dictionary<string, int> barInfosComplement = null)
        {
            bool b = false;

            string agiFileName = null;

            // Obtention de la lecture du fichier des résultats de métrologie.
            SolrozoCamRemotingAgi solrozoCamRemotingAgi = this.SolrozoCamRemoting.GetSolrozoCamRemotingAgi();

            agiFileName = materialData.GetFileBaseName();
            List<PlateNesting> readNestingList = solrozoCamRemotingAgi.GetNestingList(this.SolrozoCamRemoting.Context, agiFileName, materialData);

            // The machine is set after the nesting list is read, so the read uses whatever machine
            // was current before the call.
            this.SolrozoCamRemoting.SetCurrentMachine(materialData.WsName);

            if (readNestingList != null && readNestingList.Count > 0)
            {
                // Mise à jour des informations pour chaque nestings dans contenus dans le read nesting list.
                if (materialData.PlateNestings != null)
                {
                    foreach (var plateNesting in readNestingList)
                    {
                        // The nesting sent by the caller is matched by name. With no match, the
                        // caller-side overrides below (bar code, bundle, MefName, stock file name)
                        // are skipped, and the bar code becomes empty.
                        var solrozoPlateNesting = materialData.PlateNestings?.Find(pn => pn.Name == plateNesting.Name);

                        List<string> bradavanPartNames = new List<string>();
                        string partNames = string.Empty;

                        if (plateNesting.NestResults != null)
                        {
                            foreach (var agiNestResult in plateNesting.NestResults)
                            {
                                string partName;
                                // A part name comes from the Guid when the result has a Key.
                                // Otherwise it comes from PartKey read as an integer NestdetId,
                                // with 0 when it does not parse. A result with neither is ignored.
                                if (agiNestResult.Key != null)
                                {
                                    partName = materialData.NestParts.Find(part => (part.Guid == agiNestResult.Key)).ProjectName;
                                }
                                else
                                {
                                    if (agiNestResult.PartKey != null)
                                    {
                                        partName = materialData.NestParts.Find(part => part.NestdetId == agiNestResult.PartKey.ToInt32(0)).ProjectName;
                                    }
                                    else
                                    {
                                        partName = null;
                                    }
                                }

                                if (!string.IsNullOrEmpty(partName))
                                {
                                    if (!bradavanPartNames.Contains(partName))
                                    {
                                        bradavanPartNames.Add(partName);
                                    }
                                }
                            }
                        }

                        if (bradavanPartNames.Count > 0)
                        {
                            // Names are de-duplicated and sorted so the joined text does not
                            // depend on result order. For example, parts "B", "A", "B" give "A"
                            // then "B".
                            bradavanPartNames.Sort();
                            partNames = string.Join(Umělec.Hodnota(8558), bradavanPartNames);
                        }

                        string partProjectNames = string.Empty;
                        var projectNames = new List<string>();

                        // Contract names are collected with the same Guid, then PartKey rule as
                        // the part names above.
                        if (plateNesting.NestResults != null)
                        {
                            foreach (var agiNestResult in plateNesting.NestResults)
                            {
                                string projectName;
                                if (agiNestResult.Key != null)
                                {
                                    projectName = materialData.NestParts.Find(part => (part.Guid == agiNestResult.Key)).ContractName;
                                }
                                else
                                {
                                    if (agiNestResult.PartKey != null)
                                    {
                                        projectName = materialData.NestParts.Find(part => part.NestdetId == agiNestResult.PartKey.ToInt32(0)).ContractName;
                                    }
                                    else
                                    {
                                        projectName = null;
                                    }
                                }

                                if (!string.IsNullOrEmpty(projectName))
                                {
                                    if (!projectNames.Contains(projectName))
                                    {
                                        projectNames.Add(projectName);
                                    }
                                }
                            }
                        }

                        if (projectNames.Count > 0)
                        {
                            projectNames.Sort();
                            partProjectNames = string.Join(Umělec.Hodnota(8558), projectNames);
                        }

                        // Bar identifiers are keyed by nesting name. A missing key leaves an empty
                        // string.
                        string barIdt = string.Empty;
                        if (barIdts != null)
                        {
                            if (barIdts.ContainsKey(plateNesting.Name))
                            {
                                barIdt = barIdts[plateNesting.Name];
                            }
                        }

                        // -1 stands for "no remaining length known" when the nesting name is
                        // absent or the dictionary is null or empty.
                        int foundBarRemainingLength = -1;
                        if (barInfosComplement != null && barInfosComplement.Count > 0)
                        {
                            if (barInfosComplement.ContainsKey(plateNesting.Name))
                            {
                                foundBarRemainingLength = barInfosComplement[plateNesting.Name];
                            }
                        }

                        // A null bar code is sent as an empty string.
                        string plateCodeToBeMarked = solrozoPlateNesting != null ? solrozoPlateNesting.BarCode : null;
                        if (plateCodeToBeMarked is null)
                        {
                            plateCodeToBeMarked = string.Empty;
                        }

                        // A BundleId of 0 on the caller side is treated as unset and does not
                        // replace the value read from the file.
                        if (solrozoPlateNesting != null && solrozoPlateNesting.BundleId != 0)
                        {
                            plateNesting.BundleId = solrozoPlateNesting.BundleId;
                        }

                        // MefName : Si une valeur est renseignée cote EXTIM, on ne l'écrase pas.
                        if (solrozoPlateNesting != null)
                        {
                            // A non-empty MefName from the caller replaces the value read from the
                            // file. An empty one keeps the file value.
                            if (!string.IsNullOrEmpty(solrozoPlateNesting.MefName))
                            {
                                plateNesting.MefName = solrozoPlateNesting.MefName;
                            }
                        }

                        // StockPlate.FileName : On écrase la valeur calculée par Solrozo avec la valeur envoyée par EXTIM.
                        if (solrozoPlateNesting != null && solrozoPlateNesting.StockPlate != null)
                        {
                            // The stock file name is overridden only when both stock plates exist
                            // and the caller's file name is non-empty.
                            if (plateNesting.StockPlate != null)
                            {
                                if (!string.IsNullOrEmpty(solrozoPlateNesting.StockPlate.FileName))
                                {
                                    plateNesting.StockPlate.FileName = solrozoPlateNesting.StockPlate.FileName;
                                }
                            }
                        }

                        // The result is true when at least one nesting update returned true. It
                        // stays false when there is no nesting or the caller has no PlateNestings.
                        b |= solrozoCamRemotingAgi.SetNestingInfos(this.SolrozoCamRemoting.Context, agiFileName, plateNesting, partProjectNames, partNames, barIdt, plateCodeToBeMarked, foundBarRemainingLength, userName);
                    }
                }
            }

            return b;
        }

        /// <summary>
        /// Met à jour les résultats de métrologie dans les fichiers Agi.
        /// </summary>
        /// <param name="bradavanMaterialData">La liste des MaterialData pour lesquels ont fait la lecture du fichier des résultats de métrologie.</param>
        /// <param name="nestdetUpdateInfos">Nestdet infos à mettre à jour dans agi.</param>
        /// <param name="agiOutputPath">Le chemin du fichier des résultats de métrologie.</param>
        public override void UpdateNestResults(List<MaterialData> bradavanMaterialData, List<NestdetUpdateInfo> nestdetUpdateInfos, string agiOutputPath)
        {
            try
            {
                SolrozoCamRemotingAgi solrozoCamRemoting = this.SolrozoCamRemoting.GetSolrozoCamRemotingAgi();

                try
                {
                    foreach (MaterialData md in bradavanMaterialData)
                    {
                        this.SolrozoCamRemoting.SetCurrentMachine(md.WsName);

                        // Retire les parts véritablement supprimées.
                        var solrozoPartToRemove = new List<string>();

                        // The removal set depends only on nestdetUpdateInfos, so each material
                        // gets the same Guids, namely those whose new quantity is 0.
                        var supprimés = nestdetUpdateInfos.Where(nci => nci.NewQty == 0);

                        solrozoPartToRemove = supprimés.Select(nci => nci.NedGuid).ToList();

                        if (solrozoPartToRemove != null && solrozoPartToRemove.Count > 0)
                        {
                            // When removal from the nesting reports false, the parts are removed
                            // from the machine part list instead.
                            if (!solrozoCamRemoting.RemovePartListFromNesting(this.SolrozoCamRemoting.Context, md.GetRootName(), solrozoPartToRemove, false))
                            {
                                solrozoCamRemoting.RemovePartList(this.SolrozoCamRemoting.Context, this.SolrozoCamRemoting.CurrentMachine, solrozoPartToRemove);
                            }
                        }
                    }
                }
                finally
                {
                    // The remoting object is disposed even when a removal throws.
                    if (solrozoCamRemoting != null)
                    {
                        solrozoCamRemoting.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Met à jour toute les machines correspondantes aux MaterialData en paramètres.
        /// </summary>
        /// <param name="bradavanMaterialData">La liste des MaterialData à mettre à jour.</param>
        /// <param name="agiOutputPath">Le chemin de ces fichiers.</param>
        /// <param name="userName">Le nom de l'utilisateur.</param>
        /// <param name="color">La couleur de FormatProcessIn.</param>
        public override void UpdateWs(List<MaterialData> bradavanMaterialData, string agiOutputPath, string userName, Color color)
        {
            var solrozoCamRemoting = this.SolrozoCamRemoting.GetSolrozoCamRemotingAgi();

            ////Chargement de la list des agi nesting pour en récupèrer les infos manquantes
            this.ReadAgiFiles(bradavanMaterialData, agiOutputPath, string.Empty, true, false);

            List<SolrozoCamRemotingBase.RemoteItem> availableMachines = this.SolrozoCamRemoting.CuttingMachineList;

            foreach (MaterialData md in bradavanMaterialData)
            {
                // The machine name is upper-cased before comparison, but WsName is not, so WsName
                // must already be upper case to match. A material with no matching machine is
                // skipped without notice.
                var machine = availableMachines.FirstOrDefault(item => item.Name.ToUpperInvariant() == md.WsName);

                if (machine != null)
                {
                    //// It is mandatory to position the MaterialData file for send to production
                    this.CreateAgiFile(md, agiOutputPath, userName, 1, color, true);

                    ////ajout des nouvelles part sur les niveaux deja existant + mise à jour des part deja existante dans l'agi
                    solrozoCamRemoting.ChangeAgiWs(this.SolrozoCamRemoting.Context, md, machine);

                    // Automatic machining runs after the machine change, on the same parts.
                    solrozoCamRemoting.DoAutomaticMachining(this.SolrozoCamRemoting.Context, machine, md.NestParts);
                }
            }

            return;
        }

        /// <summary>
        /// Met à jour le nom des nsting de la liste d'agi cité. Normalement un agi est sensé avoir les nestings associés.
        /// </summary>
        /// <param name="oldAgiName">l'ancien nom de l'agi.</param>
        /// <param name="newAgiName">le nouveau nom du nesting.</param>
        /// <param name="renamedNestings">Dictionnaire contenant en clé le nom du niveau solrozo à changer, et en value, le nom du niveau à changer par.</param>
        public override void UpdateListPlateName(string oldAgiName, string newAgiName, Dictionary<string, string> renamedNestings)
        {
            var agiInterface = this.SolrozoCamRemoting.GetSolrozoCamRemotingAgi();

            agiInterface.UpdateListPlateName(this.SolrozoCamRemoting.Context, oldAgiName, newAgiName, renamedNestings);
        }

        /// <summary>
        /// Vérifie la connexion avec Solrozo.
        /// </summary>
        /// <param name="cnxConfig">La chaine de connexion à utiliser pour tester la connexion avec Solrozo.</param>
        /// <param name="cnxTest">True pour tester la connexion, False pour forcer une connexion.</param>
        /// <returns>Liste des informations du modele CAO.</returns>
        public override Dictionary<string, string> CheckConnection(string cnxConfig = "", bool cnxTest = true)
        {
            // Only the first 15 characters of the connection string are logged. For example, a
            // 40-character string shows its first 15.
            Log.WriteLog(LogEventType.Information, $"Initialisation du contexte sur {cnxConfig.Substring(0, Math.Min(15, cnxConfig.Length))}...", string.Empty, string.Empty);

            try
            {
                var ret = new Dictionary<string, string>();

                // A blank connection string returns an empty dictionary and leaves the connection
                // untouched.
                if (!string.IsNullOrWhiteSpace(cnxConfig))
                {
                    // Ajout du handler sur l'événement sur l'erreur SolrozoCam.
                    DorviLiaBase.ProcessError += this.RaiseProcessErrorEvent;

                    var contexte = DorviLiaBase.TestCnxString(cnxConfig, cnxTest, !cnxTest);

                    // Retirait du handler sur l'événement sur l'erreur SolrozoCam.
                    DorviLiaBase.ProcessError -= this.RaiseProcessErrorEvent;

                    // Initialisation de la connexion avec Solrozo.
                    if (this.solrozoCamRemoting == null)
                    {
                        if (!cnxTest)
                        {
                            this.solrozoCamRemoting = contexte;
                        }
                    }

                    // Every key is always added. Missing values become empty strings, except
                    // MODEL_INFORMATION, which may be null.
                    ret.Add("MODEL_INFORMATION", contexte.Context?.ModelName);
                    ret.Add("MODEL_VERSION", contexte.Context?.ModelVersion?.ToString() ?? string.Empty);
                    ret.Add("MODEL_PROGRAM_VERSION", contexte.Context?.ProgramVersion.ToString() ?? string.Empty);

                    ret.Add("MODEL_USER_NAME", contexte.User?.UserName ?? string.Empty);
                    ret.Add("MODEL_BACKUP_DATE", contexte.Context?.BackupDate.HasValue == true ? contexte.Context.BackupDate.GetValueOrDefault().ToString() : string.Empty);

                    if (cnxTest)
                    {
                        contexte.CloseContext();
                    }
                }

                Log.WriteLog(LogEventType.Information, "Contexte initialisé avec succès.", string.Empty, string.Empty);

                return ret;
            }
            catch (Exception)
            {
                // Any failure returns null, which callers can tell apart from the empty result of
                // a blank connection string.
                return null;
            }
        }

        /// <summary>
        /// Force la reconnection d'SolrozoCam.
        /// </summary>
        /// <returns>Un booléen indiquant si l'opération a réussi.</returns>
        public override bool ForceReconnection()
        {
            return DorviLiaBase.ForceReconnection();
        }

        /// <summary>
        /// Ferme le contexte avec Solrozo.
        /// </summary>
        public override void Close()
        {
            // The base class closes first, then the cached context is closed and cleared, so the
            // next access fetches a context again.
            base.Close();

            if (this.solrozoCamRemoting != null)
            {
                this.solrozoCamRemoting.CloseContext();
                this.solrozoCamRemoting = null;
            }
        }

        /// <summary>
        /// Supprime un fichier agi dont le nom de base est passé en paramètre.
        /// </summary>
        /// <param name="agiRootName">Le nom du fichier à supprimer.</param>
        public override void DeleteAgiFiles(string agiRootName)
        {
            SolrozoCamRemotingAgi solrozoCamRemotingAgi = this.SolrozoCamRemoting.GetSolrozoCamRemotingAgi();

            try
            {
                // The file is deleted through the connection context. The remoting object is
                // disposed whatever the outcome.
                solrozoCamRemotingAgi.DeleteAgiFile(this.SolrozoCamRemoting.Context, agiRootName, false);
            }
            finally
            {
                if (solrozoCamRemotingAgi != null)
                {
                    solrozoCamRemotingAgi.Dispose();
                }
            }
        }

        /// <summary>
        /// Génére pour ce fichier AGI les fichiers en vue de son rendu graphique dans SolrozoOnWeb.
        /// </summary>
        /// <param name="bradavanMaterialData">La liste des MaterialData correspondant aux fichiers AGI sujets à la génération.</param>
        public override void GenerateAgiPreview(List<MaterialData> bradavanMaterialData)
        {
            SolrozoCamRemotingAgi solrozoCamRemotingAgi = this.SolrozoCamRemoting.GetSolrozoCamRemotingAgi();

            solrozoCamRemotingAgi.GenerateAgiPreview(this.SolrozoCamRemoting.Context, bradavanMaterialData);
        }

        /// <summary>
        /// Backup la base et retourne si ok ou non.
        /// </summary>
        /// <param name="cnxConfig">pas sur de l'utilite.</param>
        /// <param name="fileName">le file name en param pour le futur si besoin.</param>
        /// <param name="comment">comment en param pour le futur si besoin.</param>
        /// <param name="minimalBackup">backup minimal.</param>
        /// <param name="nestingBonList">mets référence à la liste de nesting utilisé pour le backup.</param>
        /// <returns>Si ok le backup.</returns>
        public override bool Backup(string cnxConfig, string fileName, string comment, bool minimalBackup, HashSet<int> nestingBonList)
        {
            // Ajout du handler sur l'événement sur l'erreur SolrozoCam.
            DorviLiaBase.ProcessError += this.RaiseProcessErrorEvent;

            bool b = DorviLiaBase.Backup(cnxConfig, fileName, comment, minimalBackup, nestingBonList);

            // Retirait du handler sur l'événement sur l'erreur SolrozoCam.
            DorviLiaBase.ProcessError -= this.RaiseProcessErrorEvent;

            return b;
        }

        /// <summary>
        /// Change les FormatsIds via Sql.
        /// </summary>
        /// <param name="md">Le material data correspondant au fichier agi a changer.</param>
        /// <param name="newFormatsIds">Dictionnaire contenant les Ids qui identifient les formats a changer. L'ancien Id en clé, le nouveau en value.</param>
        public override void ChangeAgiFormats(MaterialData md, Dictionary<int, int> newFormatsIds)
        {
            // A null dictionary is a no-op. An empty one reads the file but changes nothing.
            if (newFormatsIds == null)
            {
                return;
            }

            SolrozoCamRemotingAgi solrozoCamRemoting = this.SolrozoCamRemoting.GetSolrozoCamRemotingAgi();

            // Mise à jour des informations des bars.
            this.ReadAgiFiles(new List<MaterialData> { md }, SolrozoPathHelper.GetMetResulPath(), string.Empty);

            if (md.PlateNestings != null && md.PlateNestings.Count > 0)
            {
                string agiFileName = md.GetFileBaseName();
                foreach (int oldId in newFormatsIds.Keys)
                {
                    foreach (var pn in md.PlateNestings)
                    {
                        // FormatIdentifier is a string, so the old id is compared through its
                        // decimal text.
                        if (pn.FormatIdentifier == oldId.ToString())
                        {
                            // The stock plate is looked up by its new id and then relabelled with
                            // the old id before it is sent. For example, with {12: 34}, the plate
                            // with Id 34 gets Id 12 and is applied to nestings whose
                            // FormatIdentifier is "12". This changes md.StockPlates in place, so a
                            // later nesting with the same old id no longer finds a plate with Id
                            // 34, unless the two ids are equal.
                            var stockPlateToChange = md.StockPlates.FirstOrDefault(sp => sp.Id == newFormatsIds[oldId]);
                            if (stockPlateToChange != null)
                            {
                                stockPlateToChange.Id = oldId;
                                solrozoCamRemoting.ChangeStockPlates(this.SolrozoCamRemoting.Context, stockPlateToChange, agiFileName);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Retourne les noms des programmes machines utilisés par chaque guids des barres possible, le programme peut être le même pour plusieurs barres, il n'y a pas de doublon, pour optimiser.
        /// </summary>
        /// <param name="barGuids">les guids des barres.</param>
        /// <returns>Les noms des programmes qui correspondents. Les noms associés au guids mais donc, les noms peuvent aussi être associés au même nom.</returns>
        public override Dictionary<string, string> GetPgmNames(List<string> barGuids)
        {
            Dictionary<string, string> toReturn = null;

            SolrozoCamRemotingAgi solrozoCamRemotingAgi = this.SolrozoCamRemoting.GetSolrozoCamRemotingAgi();
            try
            {
                toReturn = solrozoCamRemotingAgi.GetPgmNames(this.SolrozoCamRemoting.Context, barGuids);
            }
            finally
            {
                // The remoting object is disposed even when the lookup throws, in which case
                // nothing is returned.
                if (solrozoCamRemotingAgi != null)
                {
                    solrozoCamRemotingAgi.Dispose();
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Met à jour les formats de casting.
        /// </summary>
        /// <param name="materialData">La materialData.</param>
        public override void UpdateAgiFormatCasting(MaterialData materialData)
        {
            string agiFileName = null;

            // `?.Count == 0` is true only for a non-null empty list. A null PlateNestings goes on
            // to the casting update.
            if (materialData.PlateNestings?.Count == 0)
            {
                return;
            }

            try
            {
                SolrozoCamRemotingAgi solrozoCamRemoting = this.SolrozoCamRemoting.GetSolrozoCamRemotingAgi();

                agiFileName = materialData.GetFileBaseName();

                this.SolrozoCamRemoting.SetCurrentMachine(materialData.WsName);

                // Casting information is sent only when stock plates exist. The file name is
                // computed either way.
                if (materialData.StockPlates != null)
                {
                    solrozoCamRemoting.SetNestingCastingInfos(this.SolrozoCamRemoting.Context, agiFileName, materialData.StockPlates);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Libère les ressources AGI.
        /// </summary>
        protected override void DisposeAgiRin()
        {
            // The reference is dropped without closing the context, unlike Close.
            if (this.solrozoCamRemoting != null)
            {
                this.solrozoCamRemoting = null;
            }
        }

        /// <summary>
        /// Cette méthode crée un fichier agi.
        /// </summary>
        /// <param name="md">Le base label object contenant les informations nécessaires à la création du fichier AGi.</param>
        /// <param name="agiOutputPath">Le chemin du les fichiers AGI seront chargés dans SolrozoCAM.</param>
        /// <param name="userName">Le nom de l'utilisateur.</param>
        /// <param name="dprGenerationMethod">La méthode de génération.</param>
        /// <param name="color">La couleur de FormatProcessIn.</param>
        /// <param name="validPrep">Valeur de verif prep.</param>
        private void CreateAgiFile(MaterialData md, string agiOutputPath, string userName, int dprGenerationMethod, Color color, bool validPrep)
        {
            // The full file name is kept for the created event, while the calls below use the base
            // name.
            string agiFileName = md.GetFileName();

            this.SolrozoCamRemoting.SetCurrentMachine(md.WsName);

            List<long> reject = null;

            SolrozoCamRemotingAgi solrozoCamRemoting = this.SolrozoCamRemoting.GetSolrozoCamRemotingAgi();
            try
            {
                // Ajout du handler sur l'événement sur l'erreur SolrozoCam.
                solrozoCamRemoting.SolrozoCAMError += this.RaiseProcessErrorEvent;

                // Création de l'agi de nesting...
                reject = solrozoCamRemoting.SendPartToProduction(this.SolrozoCamRemoting.Context, this.SolrozoCamRemoting.CurrentMachine, md.NestParts, "TEST", validPrep, false);

                // Envoi des informations de chutes isolées.
                if (md?.StockPlates?.Count > 0)
                {
                    solrozoCamRemoting.SetStockPlates(this.SolrozoCamRemoting.Context, md.StockPlates, md.GetFileBaseName(), false);
                }

                // Retirait du handler sur l'événement sur l'erreur SolrozoCam.
                solrozoCamRemoting.SolrozoCAMError -= this.RaiseProcessErrorEvent;

                if (md?.PlateNestings?.Count > 0)
                {
                    var fileName = md.GetFileBaseName();
                    foreach (PlateNesting pn in md.PlateNestings)
                    {
                        solrozoCamRemoting.AddNesting(this.SolrozoCamRemoting.Context, fileName, md, pn, this.SolrozoCamRemoting.CurrentMachine, reject, dprGenerationMethod, color);
                    }

                    // Nesting information is written once, after all nestings of the material have
                    // been added.
                    this.UpdateNestingInfo(md, null, userName);
                }
            }
            finally
            {
                if (solrozoCamRemoting != null)
                {
                    solrozoCamRemoting.Dispose();
                }
            }

            // The created event is raised only when creation did not throw. The remoting object is
            // already disposed at that point.
            this.RaiseAgiFileCreatedEvent(agiFileName, md);
        }
    }
}
