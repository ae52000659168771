/*
 * Reconciles the imported materials and treatments with the ones already stored. Each imported
 * name is looked up by its name key; a match records its stored ID, otherwise a new row is added
 * or, in strict mode, the entry is passed to a strict handler. After saving, newly added rows get
 * their IDs copied back into the shared key lists materialKeys and treatmentKeys, and may also get
 * family links and default code links. Metadata attached to any key is then written against its
 * ID. TreatMaterials and TreatTreatments each return false only when the strict handler fails.
 */
using System;
using System.Linq;
using ValvoNia.Base;
using NormeLin.Base.Material;
using NormeLin.Base.Material_Cod;
using NormeLin.Base.Material_Cod_Mat;
using NormeLin.Base.Treatment;
using Jalvavel.Processes.Plm.Import.Objects;
using NormeLin.Plm.MetaData;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Collections;
using NormeLin.Base.FFam_Allow_Mat;
using NormeLin.Base.FFam_Allow_Trt;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    public partial class ProjectImportManagerBase
    {
        /// <summary>
        /// Returns true whether or not anything was imported, and false only when SetMaterialStrict
        /// fails, in which case nothing in the material table is saved and the end log line is not
        /// written.
        /// </summary>
        private bool TreatMaterials()
        {
            Log.WriteLog(LogEventType.Info, "TreatMaterials() - Début");

            // Set for any imported name not found in the table, including entries only sent to the
            // strict list, so the follow-up linking pass runs in both cases.
            bool isNewMat = false;

            FFam_Allow_Mat_Table tblFFamAllowMat = null;
            FFam_Allow_Mat_Row rowFFamAllowMat = null;

            // Collects names unknown to the table when strict mode applies, so they can go to
            // SetMaterialStrict in one call instead of being inserted here.
            var bradavanMatMaterialStrict = new SortableBindingList<Material_Strict>();

            //Sampler la liste du material au niveau de la connectivité 
            //pour savoir si le matériau est autorisé
            BeginStep("Material");

            // With no imported materials the whole step is skipped, including the metadata pass.
            if (importFillingManager.BradavanMaterial.Count > 0)
            {
                //Si le matériau n'existe pas dans la base, on l'insert dans la table des matériaux
                materialTable = Material_Factory.GetAll();
                // Lookups below match on MAT_NAM only, so two imported entries with the same name
                // both resolve to the first stored row.
                materialTable.SetPrimaryKey("MAT_NAM");

                // Sinon on le récupère
                foreach (var iMaterial in importFillingManager.BradavanMaterial)
                {
                    // Stays null for a name not yet in the table; rows added by NewRow earlier in
                    // this loop may be found by a later entry with the same name.
                    var row = materialTable.FindPrimaryKey(iMaterial.MAT_NAM);

                    if (row == null)
                    {
                        isNewMat = true;

                        // Bolt entries (BOO_BOLT 1) skip strict mode and are always inserted, even
                        // when MaterialStrict is on.
                        if (Param.MaterialStrict && iMaterial.BOO_BOLT == 0)
                        {
                            bradavanMatMaterialStrict.Add(new Material_Strict(iMaterial.MAT_NAM, iMaterial));
                        }
                        else
                        {
                            row = new Material_Row(materialTable.GetTable());
                            iMaterial.SetInRow(row);
                            if (iMaterial.BOO_BOLT == 1)
                            {
                                // Forcing scope 0 on bolt entries makes them pass the MAT_SCOPE
                                // check further down, so they get linked to family counter7.
                                row.MAT_SCOPE = 0;
                            }
                            materialTable.NewRow(row);
                            // ID 0 marks a key whose row is not saved yet; the pass after saving
                            // replaces it with the real MAT_ID.
                            materialKeys.Add(new Base_Key(iMaterial.MAT_NAM, 0, iMaterial.Metadata));

                            counter1++;
                        }
                    }
                    else
                    {
                        // Existing materials keep their stored ID and take no part in the family
                        // and code linking below.
                        materialKeys.Add(new Base_Key(iMaterial.MAT_NAM, (int)row.MAT_ID, iMaterial.Metadata));
                    }
                    // Called once per imported entry, whichever branch was taken.
                    IgnoreData_Import_ValidRowEvent(Ctes.Material);
                }
                if (bradavanMatMaterialStrict.Count > 0)
                {
                    // A failure aborts the step before Save, so newly added rows are not written.
                    if (!SetMaterialStrict(bradavanMatMaterialStrict))
                    {
                        return false;
                    }
                }

                // Saving only when rows were added skips the call when every name already existed
                // or went to the strict list.
                if (materialTable.PendingChanges)
                {
                    materialTable.BeginSave();
                    Material_Factory.Save(materialTable);
                }

                if (isNewMat)
                {
                    Material_Cod_Mat_Table tblMatCodMat = null;
                    Material_Cod_Mat_Row rowMatCodMat = null;

                    int defaultMatCodId = Param.DefaultMatCodId;

                    // If the configured code ID has no matching row, it is set to -1 so the check
                    // further down adds no code links; a configured value of 0 or less has the
                    // same effect.
                    if (Material_Cod_Factory.GetById(defaultMatCodId).GetFirst() == null)
                    {
                        defaultMatCodId = -1;
                    }

                    // This runs before the loop that reads counter7.
                    counter7 = NormeLin.Base.Funct_Fam.Funct_Fam_Factory.FamilleSystemeBoulon();

                    // The link table is created only in product-management mode; later uses are
                    // guarded by the same flag.
                    if (Param.GestionProduit)
                    {
                        tblFFamAllowMat = FFam_Allow_Mat_Factory.GetTblEmpty();
                    }

                    for (int i = 0; i < materialKeys.Count; i++)
                    {
                        // Only keys still at 0, meaning rows added in this run, are resolved and
                        // linked.
                        if (materialKeys[i].ID == 0)
                        {
                            var row = materialTable.FindPrimaryKey(materialKeys[i].NAM);

                            if (row != null)
                            {
                                // The ID is read from the row after Save, and keys whose name is
                                // not found stay at 0.
                                materialKeys[i].SetValue((int)row.MAT_ID);

                                // Family links need counter7 above 0. With counter7 at 0 or less, no link
                                // rows are made, but the empty table is still saved below.
                                if (Param.GestionProduit && counter7 > 0)
                                {
                                    if (Convert.ToInt32(row.MAT_SCOPE) == 0)
                                    {
                                        rowFFamAllowMat = new FFam_Allow_Mat_Row(tblFFamAllowMat.GetTable());
                                        rowFFamAllowMat.FAM_ID = counter7;
                                        rowFFamAllowMat.MAT_ID = row.MAT_ID;
                                        tblFFamAllowMat.NewRow(rowFFamAllowMat);

                                    }
                                }

                                // Each new material gets one link to the default code when that
                                // code exists.
                                if (defaultMatCodId > 0)
                                {
                                    // The link table is fetched the first time it is needed, so it
                                    // stays null when no key is resolved, and the save below
                                    // checks for that.
                                    if (tblMatCodMat == null)
                                    {
                                        tblMatCodMat = Material_Cod_Mat_Factory.GetById(-1);
                                    }

                                    rowMatCodMat = new Material_Cod_Mat_Row(tblMatCodMat.GetTable());
                                    rowMatCodMat.MAT_COD_ID = defaultMatCodId;
                                    rowMatCodMat.MAT_ID = row.MAT_ID;
                                    tblMatCodMat.NewRow(rowMatCodMat);
                                }
                            }
                        }
                    }

                    //Si GestProduit, Save la table FFam Allow Mat
                    if (Param.GestionProduit)
                    {
                        // Saved in product-management mode even when no link row was added.
                        tblFFamAllowMat.BeginSave();
                        FFam_Allow_Mat_Factory.Save(tblFFamAllowMat);
                    }

                    //Si Def Mat Cod, Save la table Mat Cod Mat
                    if (defaultMatCodId > 0)
                    {
                        if (tblMatCodMat != null)
                        {
                            tblMatCodMat.BeginSave();
                            Material_Cod_Mat_Factory.Save(tblMatCodMat);
                        }
                    }
                }

                //Create metadata
                var mergedMat = materialKeys.Where(pk => pk.Metadata.Count > 0);
                // mergedMat is a deferred query, so Count, Select and the loop each run it again
                // over materialKeys.
                if (mergedMat != null && mergedMat.Count() > 0)
                {
                    // Distinct avoids asking for the same row twice when several keys resolve to
                    // one ID; all metadata for those rows is loaded in one query.
                    var bradavanIds = mergedMat.Select(pk => pk.ID).Distinct().ToList();
                    var tMeta = MetaData_Factory.GetForRows(Material_Table.Description.Name, Material_Table.Description.Fields.MAT_ID, bradavanIds);

                    foreach (var bloc in mergedMat)
                    {
                        // Items already marked Processed are skipped, so each key's metadata is
                        // applied once.
                        foreach (var meta in bloc.Metadata.Where(mm => !mm.Processed))
                        {
                            SetMetadata(tMeta, meta, Material_Table.Description.Name, Material_Table.Description.Fields.MAT_ID, bloc.ID);
                        }
                    }
                    // One save covers the metadata of every key handled above.
                    tMeta.FactorySave(true);
                }
            }

            Log.WriteLog(LogEventType.Info, "TreatMaterials() - Fin");

            return true;
        }

        /// <summary>
        /// Same flow as TreatMaterials for treatments matched on TRT_NAM, with two differences:
        /// strict mode takes every unknown name, bolts included, and no default code links are
        /// made.
        /// </summary>
        private bool TreatTreatments()
        {
            Log.WriteLog(LogEventType.Info, "TreatTreatments() - Début");

            bool isNewTrt = false;

            FFam_Allow_Trt_Table tblFFamAllowTrt = null;
            FFam_Allow_Trt_Row rowFFamAllowTrt = null;

            // Unknown treatment names wait here for SetTreatmentStrict when TreatmentStrict is on.
            var bradavanTrtTreatmentStrict = new SortableBindingList<Treatment_Strict>();

            BeginStep("Treatment");

            // With no imported treatments the step is skipped, including the metadata pass.
            if (importFillingManager.BradavanTreatment.Count > 0)
            {
                treatmentTable = Treatment_Factory.GetAll();
                treatmentTable.SetPrimaryKey("TRT_NAM");

                foreach (var TreatmentElem in importFillingManager.BradavanTreatment)
                {
                    var row = treatmentTable.FindPrimaryKey(TreatmentElem.TRT_NOM);

                    if (row == null)
                    {
                        isNewTrt = true;

                        // Unlike materials, BOO_BOLT is not checked here, so bolt treatments are
                        // also deferred when strict mode is on.
                        if (Param.TreatmentStrict)
                        {
                            bradavanTrtTreatmentStrict.Add(new Treatment_Strict(TreatmentElem.TRT_NOM, TreatmentElem));
                        }
                        else
                        {
                            row = new Treatment_Row(treatmentTable.GetTable());
                            TreatmentElem.SetInRow(row);
                            if (TreatmentElem.BOO_BOLT == 1)
                            {
                                row.TRT_SCOPE = 0;
                            }
                            treatmentTable.NewRow(row);
                            treatmentKeys.Add(new Base_Key(TreatmentElem.TRT_NOM, 0, TreatmentElem.Metadata));
                            counter1++;
                        }
                    }
                    else
                    {
                        treatmentKeys.Add(new Base_Key(TreatmentElem.TRT_NOM, (int)row.TRT_ID, TreatmentElem.Metadata));
                    }
                    IgnoreData_Import_ValidRowEvent(Ctes.Treatment);
                }
                // A false result from SetTreatmentStrict returns false without saving the
                // treatment table.
                if (bradavanTrtTreatmentStrict.Count > 0)
                {
                    if (!SetTreatmentStrict(bradavanTrtTreatmentStrict))
                        return false;
                }
                else
                {
                    // Runs only when no entry went to the strict list; it saves without checking
                    // for pending changes.
                    treatmentTable.BeginSave();
                    Treatment_Factory.Save(treatmentTable);
                }

                // True as soon as one name was unknown, including entries that were only deferred.
                if (isNewTrt)
                {
                    if (Param.GestionProduit)
                    {
                        tblFFamAllowTrt = FFam_Allow_Trt_Factory.GetTblEmpty();
                    }

                    // This runs before the loop that reads counter7.
                    counter7 = NormeLin.Base.Funct_Fam.Funct_Fam_Factory.FamilleSystemeBoulon();

                    for (int i = 0; i < treatmentKeys.Count; i++)
                    {
                        // Keys still at 0 are rows added in this run; existing treatments keep
                        // their ID and get no family link.
                        if (treatmentKeys[i].ID == 0)
                        {
                            var row = treatmentTable.FindPrimaryKey(treatmentKeys[i].NAM);

                            if (row != null)
                            {
                                treatmentKeys[i].SetValue((int)row.TRT_ID);

                                if (Param.GestionProduit && counter7 > 0)
                                {
                                    if (Convert.ToInt32(row.TRT_SCOPE) == 0)
                                    {
                                        rowFFamAllowTrt = new FFam_Allow_Trt_Row(tblFFamAllowTrt.GetTable());
                                        rowFFamAllowTrt.TRT_ID = row.TRT_ID;
                                        rowFFamAllowTrt.FAM_ID = counter7;
                                        tblFFamAllowTrt.NewRow(rowFFamAllowTrt);
                                    }

                                }

                            }
                        }
                    }

                    // The link table is saved whenever product management is on, even if no row
                    // was added.
                    if (Param.GestionProduit)
                    {
                        tblFFamAllowTrt.BeginSave();
                        FFam_Allow_Trt_Factory.Save(tblFFamAllowTrt);
                    }
                    
                }

                //Create metadata
                var mergedTrt = treatmentKeys.Where(pk => pk.Metadata.Count > 0);
                // Like the material pass, this query is re-run for Count, Select and the loop.
                if (mergedTrt != null && mergedTrt.Count() > 0)
                {
                    var bradavanIds = mergedTrt.Select(pk => pk.ID).Distinct().ToList();
                    var tMeta = MetaData_Factory.GetForRows(Treatment_Table.Description.Name, Treatment_Table.Description.Fields.TRT_ID, bradavanIds);

                    foreach (var bloc in mergedTrt)
                    {
                        foreach (var meta in bloc.Metadata.Where(mm => !mm.Processed))
                        {
                            SetMetadata(tMeta, meta, Treatment_Table.Description.Name, Treatment_Table.Description.Fields.TRT_ID, bloc.ID);
                        }
                    }

                    // Writes all metadata changes for the treatment keys in one save.
                    tMeta.FactorySave(true);
                }
            }

            Log.WriteLog(LogEventType.Info, "TreatTreatments() - Fin");

            return true;
        }
    }
}
