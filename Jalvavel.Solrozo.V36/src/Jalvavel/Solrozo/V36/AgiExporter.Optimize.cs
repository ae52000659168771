using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using ValvoNia.Base;
using Jalvavel.Solrozo.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using AgiFormatCatalog;

namespace Jalvavel.Solrozo.V36
{
    partial class AgiExporter : AgiApplication
    {
        #region Implementation of IAgi interface
        /// <summary>
        /// L'appel de cette fonction déclenche l'optimisation des débits pour la liste de lots fournie.
        /// </summary>
        /// <param name="materialDataList">Liste des entrées à optimiser</param>
        /// <returns>Liste des erreurs rencontrées</returns>
        public override
            List<Exception> Optimize(List<MaterialData> materialDataList, String agiOutputPath, int maxTime, bool doPathFinder, bool doNesterOptimize = true)
        {
            string lPlanName = null;

            PathFinder.Document PfDocument = null;


            List<Exception> l_ListErreurs = new List<Exception>();
            try
            {
                foreach (MaterialData item in materialDataList)
                {
                    // Cancellation is checked before a batch starts and again after it finishes,
                    // so a batch that has already begun always runs to completion.
                    if (CancelPending)
                    {
                        break;
                    }
                    lPlanName = Path.Combine(agiOutputPath, item.GetFileName());
                    RaiseBeforeOptimizeEvent(lPlanName, item);

                    try
                    {
                        InitializeAgiRin();
                        // lecture du fichier à optimiser

                        if ((lPlanName != null))
                        {
                            // Création de l'objet Nester.Document
                            global::Nester.Document Doc = (global::Nester.Document)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("F1F805A4-FACE-4C63-98ED-645D3CF42DDB")));

                            try
                            {
                                // Si précisé, on utilise l'optimiseur de débit.
                                if (doNesterOptimize == true)
                                {
                                    // The plan is opened without its existing nestings and the
                                    // optimizer rebuilds them within maxTime; the meaning of the
                                    // second argument is not shown here.
                                    Doc.OpenWithoutNestings(lPlanName);             // Ouverture sans nesting
                                    Doc.Optimize(maxTime, 0);
                                }
                                else                       // sinon ouverture du document avec nestings
                                { 
                                    Doc.OpenWithNestings(lPlanName);
                                }

                                // On affiche les modifications.
                                Doc.UpdateGraphic();

                                // Sauvegarde de la palette puis fermeture
                                Doc.FileSave();
                            }
                            finally
                            {
                                Doc.FileClose();
                            }

                            RaiseOptimizeCompletedEvent(lPlanName, item);

                            // si on ne lance pas le cheminement, on s'arrête là
                            if (doPathFinder == false)
                            {
                                // Without path finding the batch ends here, so the nesting
                                // enrichment below never runs for it.
                                continue;
                            }

                        }
                        
                        // Si pas de nesting, relecture des fichiers agi pour compléter les nestings
                        if (item.PlateNestings == null)
                        {
                            ReadAgiFiles(new List<MaterialData>() { item }, agiOutputPath, "", false, false);
                            // ReadAgiFiles is expected to fill both connection.Nestings and
                            // item.PlateNestings; if it leaves PlateNestings null, no nesting
                            // finds a plate nesting below.
                            if (connection.Nestings?.Count > 0)
                            {
                                // Boucle de chaque nesting optimiser pour remplir l'information plaque
                                foreach (AgiNesting lAgiNesting in connection.Nestings)
                                {
                                    // Nestings are matched to plate nestings by number. When
                                    // nothing matches, fPlateNesting is null and only the material
                                    // code and profile category fields are still written.
                                    PlateNesting fPlateNesting = item.PlateNestings?.Find(delegate (PlateNesting xPlateNesting) { return (xPlateNesting.Key == lAgiNesting.Key); });

                                    // Renseigner la commande du client dans le fichier
                                    if (fPlateNesting?.StockPlate != null)
                                    {
                                        if (!string.IsNullOrEmpty(fPlateNesting.StockPlate.Commande))
                                        {
                                            lAgiNesting.NestInfos.SetFieldValue("Commande", fPlateNesting.StockPlate.Commande);
                                        }
                                    }

                                    if (item?.StockPlates != null)
                                    {
                                        // trouver le stockplate dont la référence est identique
                                        if (fPlateNesting != null)
                                        {
                                            // Mise à jour des infos de formatage avant la sauvegarde
                                            StockPlate sp = item.StockPlates.FirstOrDefault(n => n.Id == fPlateNesting.StockPlate?.Id);
                                            if (sp != null)
                                            {
                                                base.UpdateAgiNestingFormatInfos(lAgiNesting, sp);
                                            }
                                        }
                                    }

                                    // A nesting without a plate nesting, or with a BundleId of 0,
                                    // gets no BundleId field.
                                    if (fPlateNesting != null && fPlateNesting.BundleId != 0)
                                    {
                                        lAgiNesting.NestInfos.SetFieldValue("BundleId", fPlateNesting.BundleId);
                                    }

                                    if (item.MaterialCodeTyp != MaterialCodeType.Nothing)
                                    {
                                        lAgiNesting.NestInfos.SetFieldValue("AgiNestingMaterialCodeType", (int)item.MaterialCodeTyp);
                                    }

                                    lAgiNesting.NestInfos.SetFieldValue("AgiNestingCadProfileCategory", ((char)item.ProfileCategory).ToString());


                                }

                                // All field updates are written in one save, and only when at
                                // least one nesting was read.
                                SaveAgiRin(true);
                            }
                        }

                        RaiseBeforePathFinderEvent(lPlanName, item);

                        // Cheminement
                        // A new PathFinder document is created for every batch; the previous one
                        // is closed and released first, and the last one in the outer finally.
                        if (PfDocument != null)
                        {
                            try
                            {
                                PfDocument.Application.Close();
                            }
                            finally
                            {
                                Marshal.FinalReleaseComObject(PfDocument);
                                PfDocument = null;
                            }
                        }
                        PfDocument = (PathFinder.Document)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("D893D7BD-55E8-4c05-9182-38D221DE1EC1")));
                        PfDocument.FileOpen(lPlanName);

                        // Sequencage
                        PfDocument.SequenceAllFormat();

                        // Sauvegarde du fichier plan
                        PfDocument.FileSave();

                        RaisePathFinderCompletedEvent(lPlanName, item);

                    }
                    catch (Exception e)
                    {
                        // The plan path is attached under a fixed key so each collected error can
                        // be traced back to its batch. Data.Add throws if the key already exists
                        // on the exception.
                        e.Data.Add("materialDataList", lPlanName);
                        l_ListErreurs.Add(e);
                    }
                    finally
                    {
                        // The connection is disposed after every batch, whether it succeeded or
                        // failed, so each iteration begins with InitializeAgiRin on a fresh
                        // connection.
                        if (connection != null)
                            connection.Dispose();
                    }

                    if (CancelPending) {
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                // This catches failures outside the per-batch handler, including failures of
                // enumeration itself; the errors collected so far are still returned.
                l_ListErreurs.Add(e);
            }
            finally
            {
                // PfDocument stays null when no batch reached path finding, in which case there is
                // nothing to release.
                if (PfDocument != null)
                {
                    try
                    {
                        PfDocument.Application.Close();
                        // FinalReleaseComObject sets the runtime callable wrapper's reference
                        // count to zero, so the COM object is released without waiting for garbage
                        // collection.
                        Marshal.FinalReleaseComObject(PfDocument);
                    }
                    catch (Exception e)
                    {
                        Log.WriteLog(e, "PF_Release", "", false);
                    }
                    finally
                    {
                        PfDocument = null;

                        // Collecting and then waiting for finalizers lets any remaining COM
                        // wrappers, such as the Nester documents, release their references before
                        // the method returns.
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                    }
                }
            }

            return l_ListErreurs;
        }

        #endregion Implementation of IAgi interface
    }
}
