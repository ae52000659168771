/*
 * Reads and writes reference data (profiles, materials, material types, material codes,
 * treatments, paintings, scraps, plate scraps, storages, locations, units, links, enumeration
 * values, users, functional families and rights) by calling a table factory, usually with the
 * shared Connection, and turning the rows into interface objects through a mapper. Many list reads
 * return null when the mapper gives null, and only some of them sort by Id. ManageMaterial,
 * ManageMaterialType and ManageTreatment share one pattern: register a main table and its link
 * table in one SP_Database batch, apply updates, creations, link removals and link additions, save
 * once, then copy database ids back onto new objects. Storages and locations are saved through
 * generic CRUD managers instead, which share one transaction only when ManageStorages is given a
 * location manager.
 */
using NormeLin.Base.Providers.Mappers.Base;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Providers.Base;
using Jalvavel.Logic.Objects.Rights;
using Jalvavel.Logic.Objects.Stock;
using System;
using System.Collections.Generic;
using System.Linq;
using Logic = Jalvavel.Logic;
using ValvoNia.Base.Extensions;
using Model = ZalneBex;
using Data = NormeLin;

namespace NormeLin.Base.Providers.Base
{
    internal partial class BaseInfosProvider : ProviderBase, IBaseInfosProvider
    {
        /// <summary>
        /// The parameters go straight to the base constructor; nothing else is set up here.
        /// </summary>
        public BaseInfosProvider(IDbParams dbParams) : base(dbParams)
        {
        }

        #region Profile

        public IProfile GetProfile(int prfId)
        {
            // Takes the first row of the by-id read and maps it, so the result depends on how the
            // mapper handles a missing row when the id matches nothing.
            return ProfileMapper.ProfileRowToProfile(Profile.Profile_Factory.GetById(prfId, Connection).GetFirst());
        }

        public List<IProfile> GetProfilesByIds(HashSet<int> prfIds)
        {
            // The mapper turns the table into concrete Profile objects; an empty id set is passed
            // through unchanged to the factory.
            List<Logic.Objects.Base.Profile> profileList = ProfileMapper.ProfileTableToProfilesList(Profile.Profile_Factory.GetByIds(prfIds, Connection));

            // A null from the mapper is passed on as null, not as an empty list, so callers must
            // check for null.
            if (profileList is null)
            {
                return null;
            }

            // Only the element type changes to IProfile; the order is whatever the mapper
            // produced, with no sort here.
            return profileList.ToList<IProfile>();
        }

        public List<IProfile> GetProfiles()
        {
            // Reads the profiles the factory selects through GetNotAuto and returns them sorted by
            // ascending Id.
            List<Logic.Objects.Base.Profile> profileList = ProfileMapper.ProfileTableToProfilesList(Profile.Profile_Factory.GetNotAuto(Connection));

            return profileList.OrderBy(prf => prf.Id).ToList<IProfile>();
        }

        public List<IProfile> GetProfilesOfDefaultStockUnit()
        {
            // Same read-map-sort pattern as GetProfiles, with a null check first so a null mapper
            // result returns null.
            List<Logic.Objects.Base.Profile> profileList = ProfileMapper.ProfileTableToProfilesList(Profile.Profile_Factory.GetProfilesOfDefaultStockUnit(Connection));
            if (profileList is null)
            {
                return null;
            }

            return profileList.OrderBy(prf => prf.Id).ToList<IProfile>();
        }

        public List<IProfile> GetProfilesForUnit(int unitId)
        {
            // Restricted to the given unit; the result is sorted by ascending Id, or null when the
            // mapper gives null.
            List<Logic.Objects.Base.Profile> profileList = ProfileMapper.ProfileTableToProfilesList(Profile.Profile_Factory.GetProfilesForUnit(unitId, Connection));

            if (profileList is null)
            {
                return null;
            }

            return profileList.OrderBy(prf => prf.Id).ToList<IProfile>();
        }

        /// <summary>
        /// Récupère l'équivalence de la profil d'entrée
        /// </summary>
        /// <param name="profileId">Identifiant du profile</param>
        /// <returns>tuple avec profil , profil d'équivalence</returns>
        public (IProfile, IProfile) GetProfileWithEquality(int profileId)
        {
            // Starts as null for the interface type and stays null unless the read returns a row
            // whose Id differs from profileId.
            IProfile prfEquivalence = default;
            List<Logic.Objects.Base.Profile> listPrfs = ProfileMapper.ProfileTableToProfilesList(Profile.Profile_Factory.GetProfileWithEquality(profileId, Connection));

            IProfile prf = null;
            if (listPrfs is not null)
            {
                if (listPrfs.Any())
                {
                    // Splits the rows: the one whose Id equals profileId becomes the first tuple
                    // item, and every other row overwrites the second, so the last non-matching
                    // row wins. Example: rows with Ids 5 and 9 for profileId 5 give (5, 9); rows 9
                    // and 5 give the same result.
                    foreach (Logic.Objects.Base.Profile profile in listPrfs)
                    {
                        if (profile.Id == profileId)
                        {
                            prf = profile;
                            continue;
                        }
                        prfEquivalence = profile;
                    }
                }
            }
            // A null or empty read gives (null, null); a read with no row matching profileId gives
            // null in the first slot.
            return new(prf, prfEquivalence);
        }

        /// <summary>
        /// Permet de récupérer le poids d'un profilé
        /// </summary>
        /// <param name="profileCategory">catégorie</param>
        /// <param name="profileWeight">densité du profilé</param>
        /// <param name="length">longueur</param>
        /// <param name="width">largeur</param>
        /// <param name="density">densité du mettériaux</param>
        /// <param name="exactPlateWeight">Indique si le calcul de tole est activé</param>
        /// <returns>le poids</returns>
        public double GetWeightProfile(string profileCategory, double profileWeight, double length, double width, double density, bool exactPlateWeight)
        {
            // All of the arithmetic is done by the factory; this method forwards the arguments
            // unchanged and supplies a new CCam instance on each call.
            return Profile.Profile_Factory.GetWeight(profileCategory, profileWeight, length, width, density, exactPlateWeight, new ValvoNia.Cad.Cam.CCam());
        }

        public bool HasProfileEqualities()
        {
            // Forwards the question to the equality factory with the shared connection.
            return ProfileEquality.ProfileEquality_Factory.HasProfileEqualities(Connection);
        }

        #endregion

        #region Material

        public List<IMaterial> GetMaterialsByIds(HashSet<int> matIdList, bool withDefaultDensity)
        {
            // withDefaultDensity is passed to the mapper unchanged.
            return MaterialMapper.ToPoco(Material.Material_Factory.GetByIds(matIdList, Connection), withDefaultDensity);
        }

        public List<IMaterial> GetMaterials()
        {
            // Reads only the materials in the MeMaterial scope.
            return MaterialMapper.ToPoco(Material.Material_Factory.GetByScope(Model.Enums.Base.MaterialScope.MeMaterial, Connection));
        }

        public void ManageMaterial(IMaterialManager materialManager)
        {
            if (materialManager is null)
            {
                throw new ArgumentNullException(nameof(materialManager));
            }

            // The null-conditional with == true makes a null list and an empty list both count as
            // nothing to do, so the manager may leave any of these lists null.
            bool hasMaterialToCreate = materialManager.MaterialToCreateKeyList?.Any() == true;
            bool hasMaterialToUpdate = materialManager.MaterialToUpdateKeyList?.Any() == true;
            bool hasMaterialToDelete = materialManager.MaterialToDeleteList?.Any() == true;
            bool hasMaterialCodeMaterialToAdd = materialManager.MaterialCodeMaterialIdToAddList?.Any() == true;
            bool hasMaterialCodeMaterialToDelete = materialManager.MaterialCodeMaterialIdToDeleteList?.Any() == true;

            // Work through the batched table save when there is something to create, update, link
            // or unlink. A plain delete of materials on its own goes to the direct delete in the else
            // branch.
            if (hasMaterialToCreate || hasMaterialToUpdate || hasMaterialCodeMaterialToAdd || hasMaterialCodeMaterialToDelete)
            {
                // Both tables stay null unless their branch below assigns them, and later steps
                // touch each table only under the same flags that loaded it.
                Material.Material_Table t_material = null;
                Material_Cod_Mat.Material_Cod_Mat_Table t_materialCodeMaterial = null;
                // One batch collects every table and the deferred delete command, so a single
                // db.Save below writes all of them.
                SP_Database db = new SP_Database { UseListConnectionsForDbcExec = true };

                if (hasMaterialToCreate || hasMaterialToUpdate)
                {

                    // Update wins over create: when both are requested, the new rows go into the
                    // table loaded for the updates rather than into an empty one.
                    if (hasMaterialToUpdate)
                    {
                        t_material = Material.Material_Factory.GetByIds(materialManager.MaterialToUpdateKeyList.GetKeys(), Connection);
                    }
                    else if (hasMaterialToCreate)
                    {
                        t_material = Material.Material_Factory.GetEmptyTable(Connection);
                    }

                    // The material table joins the batch before the link table, and the dependency
                    // below is declared between the two.
                    db.Add(t_material);
                }

                if (hasMaterialCodeMaterialToAdd || hasMaterialCodeMaterialToDelete)
                {
                    // The material ids from both the add and remove lists are merged, so a single
                    // load of the link table serves the removal lookups and receives the new rows.
                    // Example: adds for materials {3, 4} and removes for {4, 7} load links for {3,
                    // 4, 7}.
                    HashSet<int> materialIds = new HashSet<int>();
                    if (hasMaterialCodeMaterialToAdd)
                    {
                        materialIds.UnionWith(materialManager.MaterialCodeMaterialIdToAddList.Select(x => x.MaterialId).ToHashSet());
                    }

                    if (hasMaterialCodeMaterialToDelete)
                    {
                        materialIds.UnionWith(materialManager.MaterialCodeMaterialIdToDeleteList.Select(x => x.MaterialId).ToHashSet());
                    }

                    t_materialCodeMaterial = Material_Cod_Mat.Material_Cod_Mat_Factory.GetByMaterialIds(materialIds, Connection);
                    db.Add(t_materialCodeMaterial);

                    if (hasMaterialToCreate || hasMaterialToUpdate)
                    {
                        // The dependency is declared only when the material table is in the batch;
                        // on a links-only call t_material is null and there is nothing to depend
                        // on.
                        db.AddDependency(t_materialCodeMaterial, new[] { Material_Cod_Mat.Material_Cod_Mat_Table.Description.Fields.MAT_ID }, t_material, new[] { Material_Cod_Mat.Material_Cod_Mat_Table.Description.Fields.MAT_ID });
                    }
                }

                if (hasMaterialToDelete)
                {
                    // Material deletes are not run now but queued to execute after the last table
                    // of the batch, so they go through in the same Save. Example: create one
                    // material and delete two, and the delete command runs after the tables are
                    // written.
                    db.dbcExecAfterLastTable.Add(Material.Material_Factory.GetDeleteByIdsCommand(materialManager.MaterialToDeleteList, Connection));
                }

                if (hasMaterialToUpdate)
                {
                    // Every update must find its loaded row; a missing id throws before db.Save,
                    // so nothing in this batch is written.
                    foreach (var item in materialManager.MaterialToUpdateKeyList)
                    {
                        Material.Material_Row row = t_material.FindPrimaryKey(item.Id);
                        if (row != null)
                        {
                            MaterialMapper.ToRow(item, row);
                        }
                        else
                        {
                            throw new Logic.Objects.Exceptions.LogicException(Model.Enums.ErrorCode.ERROR_CODE_STOCK, Data.Base.Properties.Resources.RowNotFound, string.Format(Data.Base.Properties.Resources.RowNotFoundForLogicObject, item.Id));
                        }
                    }
                }

                if (hasMaterialToCreate)
                {
                    foreach (var item in materialManager.MaterialToCreateKeyList)
                    {
                        // The mapper builds the row from the item, the row is added to the table,
                        // and the item takes the row's MAT_ID at once, so links added later in
                        // this call can read it.
                        Material.Material_Row row = MaterialMapper.ToNewRow(item, t_material);
                        t_material.NewRow(row);
                        item.Id = row.MAT_ID.ToInt32();
                    }
                }

                if (hasMaterialCodeMaterialToDelete)
                {
                    // Removals run before additions, so the lookup only sees rows loaded from the
                    // database and cannot match a link added in this same call.
                    foreach (var materialCodeMaterialToDelete in materialManager.MaterialCodeMaterialIdToDeleteList)
                    {
                        // A link is matched on both its material code id and its material id;
                        // removing a pair that is not loaded throws before Save.
                        Material_Cod_Mat.Material_Cod_Mat_Row row = t_materialCodeMaterial.FirstOrDefault(row => row.MAT_COD_ID.ToInt32() == materialCodeMaterialToDelete.MaterialCodeId && row.MAT_ID.ToInt32() == materialCodeMaterialToDelete.MaterialId);
                        if (row is not null)
                        {
                            t_materialCodeMaterial.Remove(row);
                        }
                        else
                        {
                            throw new Logic.Objects.Exceptions.LogicException(Model.Enums.ErrorCode.ERROR_CODE_STOCK, Data.Base.Properties.Resources.RowNotFound, string.Format(Data.Base.Properties.Resources.RowNotFoundForLogicObject, materialCodeMaterialToDelete.MaterialCodeId, materialCodeMaterialToDelete.MaterialId));
                        }
                    }
                }

                if (hasMaterialCodeMaterialToAdd)
                {
                    foreach (var materialCodeMaterialToAdd in materialManager.MaterialCodeMaterialIdToAddList)
                    {
                        // A non-positive material id marks a link to a material created in this
                        // call. It is used as a key into the create list, and the Id that the
                        // material took when its row was added replaces it. Example: MaterialId -1
                        // is replaced by MaterialToCreateKeyList[-1].Id.
                        if (materialCodeMaterialToAdd.MaterialId <= 0)
                        {
                            materialCodeMaterialToAdd.MaterialId = materialManager.MaterialToCreateKeyList[materialCodeMaterialToAdd.MaterialId].Id;
                        }

                        Material_Cod_Mat.Material_Cod_Mat_Row row = MaterialMapper.ToNewRow(materialCodeMaterialToAdd, t_materialCodeMaterial);
                        t_materialCodeMaterial.NewRow(row);
                    }
                }

                // This single save writes the material table, the link table and the queued delete
                // command.
                db.Save();

                if (hasMaterialToCreate)
                {
                    // After the save, each row whose logic object is an IMaterialSave with an Id
                    // still at or below zero takes the MAT_ID the row now holds, which refreshes
                    // objects that got a non-positive id before the save.
                    foreach (Material.Material_Row row in t_material)
                    {
                        if (row.LogicObject is IMaterialSave materialSaveLogicObject && materialSaveLogicObject.Id <= 0)
                        {
                            materialSaveLogicObject.Id = row.MAT_ID.ToInt32();
                        }
                    }
                }
            }
            else
            {
                // This path handles a call whose only request is to delete materials; it deletes
                // them directly without building a batch.
                if (hasMaterialToDelete)
                {
                    Material.Material_Factory.DeleteByIds(materialManager.MaterialToDeleteList, Connection);
                }
            }
        }

        public List<IMaterial> GetMaterialEquivalenceByMaterialIds(HashSet<int> materialIds, int companyId)
        {
            // The equivalence rules are applied in the factory; this method only maps the rows it
            // returns.
            return MaterialMapper.ToPoco(Material.Material_Factory.GetMaterialEquivalenceByMaterialIds(materialIds, companyId, Connection));
        }

        public List<IMaterialType> GetMaterialTypeByIds(HashSet<int> materialTypeIds)
        {
            // Reads material types by id and maps them with the same mapper used for materials.
            return MaterialMapper.ToPoco(Material_Typ.Material_Typ_Factory.GetByIds(materialTypeIds, Connection));
        }

        public List<IMaterialType> GetMaterialTypes()
        {
            // Reads every material type without a filter.
            return MaterialMapper.ToPoco(Material_Typ.Material_Typ_Factory.GetAll(Connection));
        }

        public void ManageMaterialType(IMaterialTypeManager materialTypeManager)
        {
            if (materialTypeManager is null)
            {
                // A null manager is refused at once; the list flags below tolerate null lists.
                throw new ArgumentNullException(nameof(materialTypeManager));
            }

            bool hasMaterialTypeToCreate = materialTypeManager.MaterialTypeToCreateKeyList?.Any() == true;
            bool hasMaterialTypeToUpdate = materialTypeManager.MaterialTypeToUpdateKeyList?.Any() == true;
            bool hasMaterialTypeToDelete = materialTypeManager.MaterialTypeToDeleteList?.Any() == true;
            bool hasMaterialCodeMaterialTypeToAdd = materialTypeManager.MaterialCodeMaterialTypeIdToAddList?.Any() == true;
            bool hasMaterialCodeMaterialTypeToDelete = materialTypeManager.MaterialCodeMaterialTypeIdToDeleteList?.Any() == true;

            // This follows the same flow as ManageMaterial, keyed on MAT_TYP_ID.
            if (hasMaterialTypeToCreate || hasMaterialTypeToUpdate || hasMaterialCodeMaterialTypeToAdd || hasMaterialCodeMaterialTypeToDelete)
            {
                Material_Typ.Material_Typ_Table t_materialType = null;
                Material_Cod_Typ.Material_Cod_Typ_Table t_materialCodeMaterialType = null;
                SP_Database db = new SP_Database { UseListConnectionsForDbcExec = true };

                if (hasMaterialTypeToCreate || hasMaterialTypeToUpdate)
                {

                    if (hasMaterialTypeToUpdate)
                    {
                        // As with materials, an update request loads the existing rows and any new
                        // types are added to that same table.
                        t_materialType = Material_Typ.Material_Typ_Factory.GetByIds(materialTypeManager.MaterialTypeToUpdateKeyList.GetKeys(), Connection);
                    }
                    else if (hasMaterialTypeToCreate)
                    {
                        t_materialType = Material_Typ.Material_Typ_Factory.GetEmptyTable(Connection);
                    }

                    db.Add(t_materialType);
                }

                if (hasMaterialCodeMaterialTypeToAdd || hasMaterialCodeMaterialTypeToDelete)
                {
                    HashSet<int> materialTypeIds = new HashSet<int>();
                    if (hasMaterialCodeMaterialTypeToAdd)
                    {
                        materialTypeIds.UnionWith(materialTypeManager.MaterialCodeMaterialTypeIdToAddList.Select(x => x.MaterialTypeId).ToHashSet());
                    }

                    if (hasMaterialCodeMaterialTypeToDelete)
                    {
                        materialTypeIds.UnionWith(materialTypeManager.MaterialCodeMaterialTypeIdToDeleteList.Select(x => x.MaterialTypeId).ToHashSet());
                    }

                    t_materialCodeMaterialType = Material_Cod_Typ.Material_Cod_Typ_Factory.GetByMaterialTypeIds(materialTypeIds, Connection);
                    db.Add(t_materialCodeMaterialType);

                    if (hasMaterialTypeToCreate || hasMaterialTypeToUpdate)
                    {
                        // The link table depends on the material type table over MAT_TYP_ID,
                        // declared only when that table is in the batch.
                        db.AddDependency(t_materialCodeMaterialType, new[] { Material_Cod_Typ.Material_Cod_Typ_Table.Description.Fields.MAT_TYP_ID }, t_materialType, new[] { Material_Cod_Typ.Material_Cod_Typ_Table.Description.Fields.MAT_TYP_ID });
                    }
                }

                if (hasMaterialTypeToDelete)
                {
                    // Type deletes are queued to run after the last table, inside the same Save.
                    db.dbcExecAfterLastTable.Add(Material_Typ.Material_Typ_Factory.GetDeleteByIdsCommand(materialTypeManager.MaterialTypeToDeleteList, Connection));
                }

                if (hasMaterialTypeToUpdate)
                {
                    foreach (var item in materialTypeManager.MaterialTypeToUpdateKeyList)
                    {
                        // A missing type id throws with the MaterialTypRowNotFound message before
                        // anything is saved.
                        Material_Typ.Material_Typ_Row row = t_materialType.FindPrimaryKey(item.Id);
                        if (row != null)
                        {
                            MaterialMapper.ToRow(item, row);
                        }
                        else
                        {
                            throw new Logic.Objects.Exceptions.LogicException(Model.Enums.ErrorCode.ERROR_CODE_STOCK, Data.Base.Properties.Resources.MaterialTypRowNotFound, string.Format(Data.Base.Properties.Resources.RowNotFoundForLogicObject, item.Id));
                        }
                    }
                }

                if (hasMaterialTypeToCreate)
                {
                    foreach (var item in materialTypeManager.MaterialTypeToCreateKeyList)
                    {
                        Material_Typ.Material_Typ_Row row = MaterialMapper.ToNewRow(item, t_materialType);
                        t_materialType.NewRow(row);
                        // The new row's MAT_TYP_ID is copied onto the item at once so that
                        // placeholder links below can resolve to it.
                        item.Id = row.MAT_TYP_ID.ToInt32();
                    }
                }

                if (hasMaterialCodeMaterialTypeToDelete)
                {
                    foreach (var materialCodeMaterialTypeToDelete in materialTypeManager.MaterialCodeMaterialTypeIdToDeleteList)
                    {
                        // Removals match on both code id and type id and run before additions, so
                        // only loaded links can match.
                        Material_Cod_Typ.Material_Cod_Typ_Row row = t_materialCodeMaterialType.FirstOrDefault(row => row.MAT_COD_ID.ToInt32() == materialCodeMaterialTypeToDelete.MaterialCodeId && row.MAT_TYP_ID.ToInt32() == materialCodeMaterialTypeToDelete.MaterialTypeId);
                        if (row is not null)
                        {
                            t_materialCodeMaterialType.Remove(row);
                        }
                        else
                        {
                            throw new Logic.Objects.Exceptions.LogicException(Model.Enums.ErrorCode.ERROR_CODE_STOCK, Data.Base.Properties.Resources.MaterialTypRowNotFound, string.Format(Data.Base.Properties.Resources.RowNotFoundForLogicObject, materialCodeMaterialTypeToDelete.MaterialCodeId, materialCodeMaterialTypeToDelete.MaterialTypeId));
                        }
                    }
                }

                if (hasMaterialCodeMaterialTypeToAdd)
                {
                    foreach (var materialCodeMaterialTypeToAdd in materialTypeManager.MaterialCodeMaterialTypeIdToAddList)
                    {
                        if (materialCodeMaterialTypeToAdd.MaterialTypeId <= 0)
                        {
                            // A non-positive type id is a key into the create list and is replaced
                            // by the Id that entry received. Example: MaterialTypeId -2 becomes
                            // MaterialTypeToCreateKeyList[-2].Id.
                            materialCodeMaterialTypeToAdd.MaterialTypeId = materialTypeManager.MaterialTypeToCreateKeyList[materialCodeMaterialTypeToAdd.MaterialTypeId].Id;
                        }

                        Material_Cod_Typ.Material_Cod_Typ_Row row = MaterialMapper.ToNewRow(materialCodeMaterialTypeToAdd, t_materialCodeMaterialType);
                        t_materialCodeMaterialType.NewRow(row);
                    }
                }

                // One save writes both tables and the queued delete.
                db.Save();

                if (hasMaterialTypeToCreate)
                {
                    // Type objects whose Id is still non-positive take the MAT_TYP_ID their row
                    // holds after the save.
                    foreach (Material_Typ.Material_Typ_Row row in t_materialType)
                    {
                        if (row.LogicObject is IMaterialTypeSave materialSaveLogicObject && materialSaveLogicObject.Id <= 0)
                        {
                            materialSaveLogicObject.Id = row.MAT_TYP_ID.ToInt32();
                        }
                    }
                }
            }
            else
            {
                if (hasMaterialTypeToDelete)
                {
                    // When deletion is the only request, types are deleted directly without a
                    // batch.
                    Material_Typ.Material_Typ_Factory.DeleteByIds(materialTypeManager.MaterialTypeToDeleteList, Connection);
                }
            }
        }

        public List<IMaterialCode> GetMaterialCodeByMaterialIds(HashSet<int> materialIds, int companyId)
        {
            // Material codes are filtered by both the material ids and the company.
            return MaterialMapper.ToPoco(Material_Cod.Material_Cod_Factory.GetByMaterialIds(materialIds, companyId, Connection));
        }

        public List<IMaterialCode> GetMaterialCodeByMaterialTypeIds(HashSet<int> materialTypeIds, int companyId)
        {
            // The same lookup, keyed by material type ids instead of material ids.
            return MaterialMapper.ToPoco(Material_Cod.Material_Cod_Factory.GetByMaterialTypeIds(materialTypeIds, companyId, Connection));
        }

        public List<IMaterialCode> GetMaterialCodeByCompanyId(int companyId)
        {
            // Returns every material code of one company.
            return MaterialMapper.ToPoco(Material_Cod.Material_Cod_Factory.GetByCpyId(companyId, Connection));
        }

        public List<IMaterialCode> GetMaterialCodeByIds(HashSet<int> materialCodeIds)
        {
            // Reads material codes directly by their own ids, with no company filter.
            return MaterialMapper.ToPoco(Material_Cod.Material_Cod_Factory.GetByIds(materialCodeIds, Connection));
        }

        #endregion

        #region Treatment

        public List<ITreatment> GetTreatments()
        {
            // A null mapper result is passed on as null; otherwise ToList returns a new list
            // holding the same items.
            List<ITreatment> listTRT = TreatmentMapper.ToPoco(Treatment.Treatment_Factory.GetAll(Connection));
            if (listTRT is null)
            {
                return null;
            }

            return listTRT.ToList();
        }

        /// <summary>
        /// Permet de récupérer un traitement
        /// </summary>
        /// <param name="trtId">Id du traitement</param>
        /// <returns>traitement</returns>
        public ITreatment GetTreatment(int trtId)
        {
            // Maps the first row of the by-id read, the same way as the other single-item reads.
            return TreatmentMapper.ToPoco(Treatment.Treatment_Factory.GetById(trtId, Connection).GetFirst());
        }

        public List<ITreatment> GetTreatmentsByIds(HashSet<int> treatmentIds)
        {
            // Unlike GetTreatments, the mapper result is returned as is, with no null check or
            // copy.
            return TreatmentMapper.ToPoco(Treatment.Treatment_Factory.GetByIds(treatmentIds, Connection));
        }

        public void ManageTreatment(ITreatmentManager treatmentManager)
        {
            if (treatmentManager is null)
            {
                throw new ArgumentNullException(nameof(treatmentManager));
            }

            // As with materials, a null list and an empty list both count as no work.
            bool hasTreatmentToCreate = treatmentManager.TreatmentToCreateKeyList?.Any() == true;
            bool hasTreatmentToUpdate = treatmentManager.TreatmentToUpdateKeyList?.Any() == true;
            bool hasTreatmentToDelete = treatmentManager.TreatmentToDeleteList?.Any() == true;
            bool hasTreatmentToolingToAdd = treatmentManager.TreatmentToolingToCreateList?.Any() == true;
            bool hasTreatmentToolingToDelete = treatmentManager.TreatmentToolingToDeleteList?.Any() == true;

            // Same batch pattern as ManageMaterial, with the link table holding tooling rows keyed
            // on TOL_ID and TRT_ID.
            if (hasTreatmentToCreate || hasTreatmentToUpdate || hasTreatmentToolingToAdd || hasTreatmentToolingToDelete)
            {
                Treatment.Treatment_Table t_treatment = null;
                Treatment_Tooling.Treatment_Tooling_Table t_treatmentTooling = null;
                SP_Database db = new SP_Database { UseListConnectionsForDbcExec = true };

                if (hasTreatmentToCreate || hasTreatmentToUpdate)
                {

                    if (hasTreatmentToUpdate)
                    {
                        // An update request loads the existing treatment rows, and any created
                        // treatments are added to that table.
                        t_treatment = Treatment.Treatment_Factory.GetByIds(treatmentManager.TreatmentToUpdateKeyList.GetKeys(), Connection);
                    }
                    else if (hasTreatmentToCreate)
                    {
                        t_treatment = Treatment.Treatment_Factory.GetEmptyTable(Connection);
                    }

                    db.Add(t_treatment);
                }

                if (hasTreatmentToolingToAdd || hasTreatmentToolingToDelete)
                {
                    HashSet<int> treatmentIds = new HashSet<int>();
                    if (hasTreatmentToolingToAdd)
                    {
                        // The treatment ids from the tooling adds and removes are merged, so one
                        // load of the tooling table covers both.
                        treatmentIds.UnionWith(treatmentManager.TreatmentToolingToCreateList.Select(x => x.TreatmentId).ToHashSet());
                    }

                    if (hasTreatmentToolingToDelete)
                    {
                        treatmentIds.UnionWith(treatmentManager.TreatmentToolingToDeleteList.Select(x => x.TreatmentId).ToHashSet());
                    }

                    t_treatmentTooling = Treatment_Tooling.Treatment_Tooling_Factory.GetByTreatmentIds(treatmentIds, Connection);
                    db.Add(t_treatmentTooling);

                    if (hasTreatmentToCreate || hasTreatmentToUpdate)
                    {
                        // The tooling table depends on the treatment table over TRT_ID, declared
                        // only when the treatment table is in the batch.
                        db.AddDependency(t_treatmentTooling, new[] { Treatment_Tooling.Treatment_Tooling_Table.Description.Fields.TRT_ID }, t_treatment, new[] { Treatment_Tooling.Treatment_Tooling_Table.Description.Fields.TRT_ID });
                    }
                }

                if (hasTreatmentToDelete)
                {
                    // Treatment deletes are queued after the last table and run inside the single
                    // Save.
                    db.dbcExecAfterLastTable.Add(Treatment.Treatment_Factory.GetDeleteByIdsCommand(treatmentManager.TreatmentToDeleteList, Connection));
                }

                if (hasTreatmentToUpdate)
                {
                    foreach (var item in treatmentManager.TreatmentToUpdateKeyList)
                    {
                        // An update whose row is missing throws the RowNotFoundTreatment exception
                        // before the save, leaving the batch unwritten.
                        Treatment.Treatment_Row row = t_treatment.FindPrimaryKey(item.Id);
                        if (row != null)
                        {
                            TreatmentMapper.ToRow(item, row);
                        }
                        else
                        {
                            throw new Logic.Objects.Exceptions.LogicException(Model.Enums.ErrorCode.ERROR_CODE_STOCK, Data.Base.Properties.Resources.RowNotFoundTreatment, string.Format(Data.Base.Properties.Resources.RowNotFoundForLogicObject, Treatment_Tooling.Treatment_Tooling_Table.Description.Fields.TRT_ID, item.Id));
                        }
                    }
                }

                if (hasTreatmentToCreate)
                {
                    foreach (var item in treatmentManager.TreatmentToCreateKeyList)
                    {
                        Treatment.Treatment_Row row = TreatmentMapper.ToNewRow(item, t_treatment);
                        t_treatment.NewRow(row);
                        // The new TRT_ID is copied onto the item at once, so tooling links with
                        // placeholder treatment ids can resolve to it below.
                        item.Id = row.TRT_ID.ToInt32();
                    }
                }

                if (hasTreatmentToolingToDelete)
                {
                    foreach (var treatmentToolingToDelete in treatmentManager.TreatmentToolingToDeleteList)
                    {
                        // A tooling link is removed only when both TOL_ID and TRT_ID match a
                        // loaded row; otherwise the method throws before saving.
                        Treatment_Tooling.Treatment_Tooling_Row row = t_treatmentTooling.FirstOrDefault(row => row.TOL_ID.ToInt32() == treatmentToolingToDelete.ToolingId && row.TRT_ID.ToInt32() == treatmentToolingToDelete.TreatmentId);
                        if (row is not null)
                        {
                            t_treatmentTooling.Remove(row);
                        }
                        else
                        {
                            throw new Logic.Objects.Exceptions.LogicException(Model.Enums.ErrorCode.ERROR_CODE_STOCK, Data.Base.Properties.Resources.RowNotFoundTreatment, string.Format(Data.Base.Properties.Resources.RowNotFoundForLogicObject, treatmentToolingToDelete.ToolingId, treatmentToolingToDelete.TreatmentId));
                        }
                    }
                }

                if (hasTreatmentToolingToAdd)
                {
                    foreach (var treatmentToolingToAdd in treatmentManager.TreatmentToolingToCreateList)
                    {
                        // A non-positive TreatmentId is a key into the create list. Example:
                        // TreatmentId -1 becomes TreatmentToCreateKeyList[-1].Id before the row is
                        // built.
                        if (treatmentToolingToAdd.TreatmentId <= 0)
                        {
                            treatmentToolingToAdd.TreatmentId = treatmentManager.TreatmentToCreateKeyList[treatmentToolingToAdd.TreatmentId].Id;
                        }

                        Treatment_Tooling.Treatment_Tooling_Row row = TreatmentMapper.ToNewRow(treatmentToolingToAdd, t_treatmentTooling);
                        t_treatmentTooling.NewRow(row);
                    }
                }

                // A single save writes treatments, tooling links and the queued delete together.
                db.Save();

                if (hasTreatmentToCreate)
                {
                    // Created treatments whose Id is still non-positive take the TRT_ID their row
                    // holds after the save.
                    foreach (Treatment.Treatment_Row row in t_treatment)
                    {
                        if (row.LogicObject is ITreatmentSave treatmentSaveLogicObject && treatmentSaveLogicObject.Id <= 0)
                        {
                            treatmentSaveLogicObject.Id = row.TRT_ID.ToInt32();
                        }
                    }
                }
            }
            else
            {
                if (hasTreatmentToDelete)
                {
                    // A call whose only request is to delete treatments deletes them directly.
                    Treatment.Treatment_Factory.DeleteByIds(treatmentManager.TreatmentToDeleteList, Connection);
                }
            }
        }

        #endregion

        #region Painting

        public IPainting GetPainting(int pntId)
        {
            // Paintings are mapped through ProfileMapper, from the first row of the by-id read.
            return ProfileMapper.PaintingRowToPainting(Painting.Painting_Factory.GetById(pntId, Connection).GetFirst());
        }

        #endregion

        #region Scrap

        /// <summary>
        /// Récupère la liste de chute pour une société
        /// </summary>
        /// <param name="cpyId">Identifiant de la société</param>
        /// <returns>liste de chutes, null sinon</returns>
        public List<IScrap> GetScraps(int cpyId)
        {
            // Returns null when the mapper gives null; otherwise the scraps are retyped as IScrap
            // in the mapper's order.
            List<Logic.Objects.Base.Scrap> scrapList = ProfileMapper.ScrapTableToScrapsList(Scrap.Scrap_Factory.GetByCpyId(cpyId, Connection));
            if (scrapList is null)
            {
                return null;
            }

            return scrapList.ToList<IScrap>();
        }

        /// <summary>
        /// Récupère une chute
        /// </summary>
        /// <param name="scpId">Identifiant de la chute</param>
        /// <returns>chute</returns>
        public IScrap GetScrap(int scpId)
        {
            // Maps the first row of the by-id read to a scrap.
            return ProfileMapper.ScrapRowToScrap(Scrap.Scrap_Factory.GetById(scpId, Connection).GetFirst());
        }

        #endregion

        #region PlateScrap

        /// <summary>
        /// Récupère la liste de chute tole pour une société
        /// </summary>
        /// <param name="cpyId">Identifiant de la société</param>
        /// <returns>liste de chutes, null sinon</returns>
        public List<IPlateScrap> GetPlateScraps(int cpyId)
        {
            // Same pattern as GetScraps: null is passed through, and otherwise the list is retyped
            // to IPlateScrap.
            List<Logic.Objects.Base.PlateScrap> platescrapList = ProfileMapper.PlateScrapTableToPlateScrapsList(PlateScrap.PlateScrap_Factory.GetByCpyId(cpyId, Connection));
            if (platescrapList is null)
            {
                return null;
            }

            return platescrapList.ToList<IPlateScrap>();
        }

        /// <summary>
        /// Récupère une chute tole
        /// </summary>
        /// <param name="pscId">Identifiant de la chute</param>
        /// <returns>chute</returns>
        public IPlateScrap GetPlateScrap(int pscId)
        {
            // Maps the first row of the by-id read to a plate scrap.
            return ProfileMapper.PlateScrapRowToPlateScrap(PlateScrap.PlateScrap_Factory.GetById(pscId, Connection).GetFirst());
        }

        /// <summary>
        /// Indique si un chute de tole peut être réutilisée
        /// </summary>
        /// <param name="cpyId">Id de la société</param>
        /// <param name="mmLength">Longeur en mm</param>
        /// <param name="mmWidth">largeur mm</param>
        /// <param name="mmThickness">épaisseur en mm</param>
        /// <returns></returns>
        public bool IsPlateOffcutReusable(int cpyId, double mmLength, double mmWidth, double mmThickness)
        {
            // The reuse rule is evaluated entirely by the factory for the company and the given
            // dimensions in millimetres.
            return PlateScrap.PlateScrap_Factory.IsPlateOffcutReusable(cpyId, mmLength, mmWidth, mmThickness, Connection);
        }

        #endregion

        #region Storage

        /// <summary>
        /// Permet de récupérer les stockages d'une société.
        /// </summary>
        /// <param name="cpyId">Identifiant de la société</param>
        /// <returns>liste des stockage associé.</returns>
        public List<IStorage> GetStorages(int cpyId)
        {
            // Company-filtered storage read; null from the mapper is returned as null.
            List<Logic.Objects.Base.Storage> storageList = StorageMapper.StorageTableToStoragesList(Storage.Storage_Factory.GetByCompanyId(cpyId, Connection));
            if (storageList is null)
            {
                return null;
            }

            return storageList.ToList<IStorage>();
        }

        public List<IStorage> GetStorageByIds(HashSet<int> storageIds)
        {
            // Storage read by id, with the same null handling as GetStorages.
            List<Logic.Objects.Base.Storage> storageList = StorageMapper.StorageTableToStoragesList(Storage.Storage_Factory.GetByIds(storageIds, Connection));
            if (storageList is null)
            {
                return null;
            }

            return storageList.ToList<IStorage>();
        }

        public (IManagerResult, IManagerResult) ManageStorages(IStorageManager storageManager, ILocationManager locationManager)
        {
            if (storageManager is null)
            {
                throw new ArgumentNullException(nameof(storageManager));
            }

            // Both results start as null; a result stays null in the returned tuple when its save
            // is not reached.
            IManagerResult resultLocation = default;
            Data.IDbTransactionManager dbTransactionManager = default;
            Providers.IGenericCrudManager genericCrudManagerLocation = default;
            IManagerResult resultStorage = default;

            // A transaction is created only when locations are also managed, so a storage-only
            // call saves with a null transaction manager, as ManageLocations does.
            if (locationManager is not null)
            {
                dbTransactionManager = new Data.DbTransactionManager(Connection);
                genericCrudManagerLocation = locationManager.GetGenericCrudManager(Connection);
            }

            Providers.IGenericCrudManager genericCrudManagerStorage = storageManager.GetGenericCrudManager(Connection);

            if (genericCrudManagerLocation is not null)
            {
                // When both managers have deletions, locations are saved before storages, since
                // locations point at a storage through StorageId.
                if (locationManager.HasItemsToDelete() && storageManager.HasItemsToDelete())
                {
                    resultLocation = genericCrudManagerLocation.Save(dbTransactionManager);
                    resultStorage = genericCrudManagerStorage.Save(dbTransactionManager);
                }
                else
                {
                    // Otherwise storages are saved first, so that locations created below can
                    // refer to a storage created in this same call.
                    resultStorage = genericCrudManagerStorage.Save(dbTransactionManager);

                    if (dbTransactionManager is not null && genericCrudManagerLocation is not null)
                    {
                        // When both managers create items, every new location is given the Id of
                        // the first created storage, read after the storage save. Example: one new
                        // storage that now holds Id 12 and two new locations set both StorageIds
                        // to 12.
                        if (storageManager.ToCreateList?.Any() == true && locationManager.ToCreateList?.Any() == true)
                        {
                            foreach (var location in locationManager.ToCreateList)
                            {
                                location.StorageId = storageManager.ToCreateList.First().Id;
                            }
                        }

                        // The location save runs in the same transaction as the storage save
                        // above.
                        resultLocation = genericCrudManagerLocation.Save(dbTransactionManager);
                    }
                }
            }
            else
            {
                // With no location CRUD manager, only storages are saved; the transaction manager
                // is still non-null here if a location manager was given but returned no CRUD
                // manager.
                resultStorage = genericCrudManagerStorage.Save(dbTransactionManager);
            }

            if (dbTransactionManager is not null)
            {
                // The commit runs inside using, so the transaction manager is disposed right after
                // it. An exception thrown by an earlier save skips both the commit and this
                // disposal.
                using (dbTransactionManager)
                {
                    dbTransactionManager.Commit();
                }
            }

            // The tuple holds the storage result first and the location result second.
            return new(resultStorage, resultLocation);
        }

        #endregion Storage

        #region Location

        public IManagerResult ManageLocations(ILocationManager locationManager)
        {
            if (locationManager is null)
            {
                throw new ArgumentNullException(nameof(locationManager));
            }

            // Saves through the manager's generic CRUD manager with no transaction manager.
            return locationManager.GetGenericCrudManager(Connection).Save(null);
        }

        public List<ILocation> GetLocations(int companyId, HashSet<int> storageIds, int locationId = -1)
        {
            // The default locationId of -1 is forwarded to the factory as is.
            List<Logic.Objects.Base.Location> locationList = LocationMapper.LocationTableToLocationsList(Location.Location_Factory.GetByCpyIdAndStrId(companyId, storageIds, locationId, Connection), true);
            if (locationList is null)
            {
                return null;
            }

            return locationList.ToList<ILocation>();
        }

        public List<ILocation> GetDefaultLocationForCompany(int companyId)
        {
            List<Logic.Objects.Base.Location> locationList = LocationMapper.LocationTableToLocationsList(Location.Location_Factory.GetDefaultForCompany(companyId, Connection), true);
            if (locationList is null)
            {
                return null;
            }

            return locationList.ToList<ILocation>();
        }

        public List<ILocation> GetLocationByIds(HashSet<int> locationIds, bool withStorage)
        {
            List<Logic.Objects.Base.Location> locationList = LocationMapper.LocationTableToLocationsList(Location.Location_Factory.GetByIds(locationIds, withStorage, Connection), true);
            if (locationList is null)
            {
                return null;
            }

            return locationList.ToList<ILocation>();
        }

        public List<ILocation> GetLocationByStorageIds(HashSet<int> storageIds)
        {
            // This read passes false as the mapper's second argument, where the other location
            // reads pass true.
            List<Logic.Objects.Base.Location> locationList = LocationMapper.LocationTableToLocationsList(Location.Location_Factory.GetByStorageIds(storageIds, Connection), false);
            if (locationList is null)
            {
                return null;
            }

            return locationList.ToList<ILocation>();
        }

        #endregion

        #region Unit

        /// <summary>
        /// Récupère la liste des unités actives
        /// </summary>
        /// <returns>liste d'unités</returns>
        public List<IUnit> GetActiveUnits()
        {
            // Reads the units the factory treats as active; null from the mapper gives null.
            List<Logic.Objects.Base.Unit> unitList = UnitMapper.UnitTableToUnitsList(Unit.Unit_Factory.GetActives(Connection));
            if (unitList is null)
            {
                return null;
            }

            return unitList.ToList<IUnit>();
        }

        public List<IUnit> GetUnitByIds(HashSet<int> unitIds)
        {
            // Unit read by id, with the same null handling as GetActiveUnits.
            List<Logic.Objects.Base.Unit> unitList = UnitMapper.UnitTableToUnitsList(Unit.Unit_Factory.GetByIds(unitIds, Connection));
            if (unitList is null)
            {
                return null;
            }

            return unitList.ToList<IUnit>();
        }

        /// <summary>
        /// Récupère une unité
        /// </summary>
        /// <param name="uniId">Identifiant de l'unité</param>
        /// <returns>unité</returns>
        public IUnit GetUnit(int uniId)
        {
            // Maps the first row of the by-id read to a unit.
            return UnitMapper.UnitRowToUnit(Unit.Unit_Factory.GetById(uniId, Connection).GetFirst());
        }

        #endregion

        #region Export Stock

        public IStockJsonExportParam GetStockJsonExportParam(int cpyId)
        {
            // Maps the company's stock export parameters, which the factory reads through
            // GetStockCloudExport, into an export parameter object.
            return LinkMapper.StockExportParamRowToStockExportParam(Link.Link_Factory.GetStockCloudExport(cpyId, Connection));
        }

        #endregion Export Stock

        /// <summary>
        /// Récupère une liste de liens avec ses informations d'appariement par ses id
        /// </summary>
        /// <param name="lnkIds">Liste des identifiant du lien à récupérer</param>
        /// <param name="type">Type de lien à récupérer</param>
        /// <returns>liste de liens</returns>
        public List<ILink> GetLinkByIds(HashSet<int> lnkIds, ValvoNia.Base.Enums.LinkType type)
        {
            return LinkMapper.ToPoco(Link.Link_Factory.GetLinkByIds(lnkIds, Connection));
        }

        /// <summary>
        /// Récupère les valeurs d'énumérations par ses id
        /// </summary>
        /// <param name="enumIds">Liste des identifiant de l'énumération à récupérer</param>
        /// <returns>liste de valeurs d'énumérations</returns>
        public List<IEnumValue> GetEnumValuesByEnumIds(HashSet<int> enumIds)
        {
            // The ids select enumerations, and the mapper flattens their rows into enumeration
            // values; null is passed through.
            List<EnumValue> enumValues = EnumValueMapper.EnumValueTableToEnumValueList(EnumTable.Enum_Factory.GetByIds(enumIds, Connection));
            if (enumValues is null)
            {
                return null;
            }

            return enumValues.ToList<IEnumValue>();
        }

        /// <summary>
        /// Récupère la liste de users
        /// </summary>
        /// <returns>liste d'users</returns>
        public List<IUser> GetUsers()
        {
            // Unlike the other reads, the user factory is called without the provider's
            // Connection, and the mapper result is retyped with no null check.
            return UserMapper.UserTableToUserList(Users.Users_Factory.GetAll()).ToList<IUser>();
        }

        public List<IFunctionalFamily> GetFunctionalFamilyByIds(HashSet<int> functionalFamilyIds)
        {
            // Functional families are mapped with ToPocoList, by id.
            return FunctionalFamilyMapper.ToPocoList(Funct_Fam.Funct_Fam_Factory.GetByIds(functionalFamilyIds, Connection));
        }

        public List<IFunctionalFamily> GetAllFunctionalFamily()
        {
            // Returns every functional family, mapped the same way.
            return FunctionalFamilyMapper.ToPocoList(Funct_Fam.Funct_Fam_Factory.GetAll(Connection));
        }

        /// <summary>
        /// Récupère les droits d'un utilisateur pour un module et une fonction donnés.
        /// </summary>
        /// <param name="rightsArgs">Argument servant à définir les critères de recherche pour les droits de l'utilisateur.</param>
        /// <returns>Un objet <see cref="IContributorRights"/> contenant les droits de l'utilisateur.</returns>
        public IContributorRights GetUserModuleFunctionRights(RightsArgs rightsArgs)
        {
            // Every search criterion travels inside rightsArgs, and the factory applies them to
            // find the user's rights.
            return RightsMapper.ToPoco(Ugr_Function.Ugr_Function_Factory.GetUserModuleFunctionRights(rightsArgs, Connection));
        }

        /// <summary>
        /// Récupère les droits d'un employé pour un module et une fonction donnés.
        /// </summary>
        /// <param name="rightsArgs">Argument servant à définir les critères de recherche pour les droits de l'employé.</param>
        /// <returns>Un objet <see cref="IContributorRights"/> contenant les droits de l'employé.</returns>
        /// <remarks>
        /// Cette méthode permet de récupérer les droits d'un employé pour un module et une fonction donnés, sans avoir besoin de spécifier
        /// un utilisateur, une fonction ou un module. Elle utilise le paramètre <see cref="RightsArgs"/> pour filtrer les droits en fonction des
        /// critères spécifiés.
        /// </remarks>
        /// <example>
        /// Exemple d'appel :
        /// <code>
        /// RightsArgs rightsArgs = new RightsArgs { EmployeeId = 1 };
        /// IContributorRights rights = baseInfosProvider.GetEmployeeModuleFunctionRights(rightsArgs);
        /// </code>
        /// </example>
        public IContributorRights GetEmployeeModuleFunctionRights(RightsArgs rightsArgs)
        {
            // Same pattern as the user rights read, with the employee rights query in the factory.
            return RightsMapper.ToPoco(Ugr_Function.Ugr_Function_Factory.GetEmployeeModuleFunctionRights(rightsArgs, Connection));
        }
    }
}
