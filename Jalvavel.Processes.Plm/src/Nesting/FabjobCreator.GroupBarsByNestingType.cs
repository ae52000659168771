/*
 * Sorts bars and project entities into nesting groups and looks up the profile, treatment,
 * painting, material, Cod_Mat and Ws rows the fab job needs. The two grouping methods resolve each
 * item's profile, pick a nesting type from the profile category and the beam and plate flags in
 * _param.Args, and put any item whose lookup throws under NestingType.None after passing the error
 * to HandleException. Most lookup helpers filter a table by name, accept exactly one row, and
 * otherwise throw FabjobCreatorException or return null, depending on a flag or on a blank name.
 * AddMissingMaterials adds placeholder rows for material names that GetMaterialRow cannot find and
 * saves the table only when it added one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Material;
using NormeLin.Base.Material_Cod_Mat;
using NormeLin.Base.Painting;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Part;
using NormeLin.Plm.Ws;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.Nesting;

namespace Jalvavel.Processes.Plm.Nesting
{
    public partial class FabjobCreator : ApplicationProcess<FabjobCreatorArgs, FabjobCreatorResult>, IDisposable
    {
        /// <summary>
        /// Every bar of the mef lands in exactly one group, because failures are caught per bar and
        /// routed to NestingType.None. Keys are created only when a first bar needs them, so a type
        /// with no bars is absent from the result and callers must check for it.
        /// </summary>
        private Dictionary<NestingType, List<BarEntity>> GroupBarsByNestingType(MefEntity mef)
        {
            ProjectEntity firstProjectEntity = null;
            var result = new Dictionary<NestingType, List<BarEntity>>();
            foreach (var bar in mef.Bars)
            {
                NestingType nestingType;
                List<BarEntity> group;
                try
                {
                    nestingType = NestingType.Barre;
                    // The cast requires every bar to be a StockBarEntity; any other type throws,
                    // is caught below, and the bar goes to None.
                    var profileRow = GetProfileByNames(((StockBarEntity) bar).ProfileNames, true);
                    if (profileRow == null)
                    {
                        // Fallback when no profile name matches: the bar's first part is matched
                        // by PartName in the mef's entities and its part row supplies a profile
                        // id. A bar with no entities makes First throw, which also ends in None.
                        var firstBarPartEntity = bar.Entities.First();
                        firstProjectEntity = mef.Entities.Find(entity => entity.PartName == firstBarPartEntity.PartName);
                        if (firstProjectEntity == null)
                        {
                            throw new FabjobCreatorException(firstBarPartEntity.ToString(), nameof(FabjobCreator) + ": first Part not found", true);
                        }

                        var partRow = FindPart(firstProjectEntity.ProjectId, firstProjectEntity.PartName);
                        if (partRow != null)
                        {
                            // A missing or non-numeric PRF_ID becomes 0, and GetProfileById throws when no
                            // profile has that id.
                            profileRow = GetProfileById(partRow.PRF_ID.ToInt32(0));
                        }
                    }

                    if (profileRow == null)
                    {
                        throw new FabjobCreatorException(((StockBarEntity) bar).ProfileNames[0], nameof(FabjobCreator) + ": Bar profile not found", true);
                    }

                    // The resolved row is stored on the bar before the category test, so it is
                    // kept even if the bar ends in None.
                    bar.ResolvedProfileRow = profileRow;
                    // Only the first character of PRF_CAT counts; an empty category throws and is
                    // caught. For example, "R..." with plate nesting enabled gives Tole, while the
                    // same profile with plate nesting disabled gives None rather than Barre.
                    var hasCategoryR = profileRow.PRF_CAT.ToString()[0] == 'R';
                    if (hasCategoryR == false && _param.Args.CanCreateBeamNesting)
                    {
                        nestingType = NestingType.Barre;
                    }
                    else if (hasCategoryR && _param.Args.CanCreatePlateNesting)
                    {
                        nestingType = NestingType.Tole;
                    }
                    else
                    {
                        nestingType = NestingType.None;
                    }
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                    nestingType = NestingType.None;
                }

                group = null;
                if (result.ContainsKey(nestingType))
                {
                    group = result[nestingType];
                }
                else
                {
                    group = new List<BarEntity>();
                    result.Add(nestingType, group);
                }

                group.Add(bar);
            }

            return result;
        }

        /// <summary>
        /// Same grouping as for bars, but each entity's profile comes only from its part row, with
        /// no name lookup.
        /// </summary>
        private Dictionary<NestingType, List<ProjectEntity>> GroupEntitiesByNestingType(List<ProjectEntity> entities)
        {
            Project_Row projectRow = null;
            var result = new Dictionary<NestingType, List<ProjectEntity>>();
            foreach (var entity in entities)
            {
                NestingType nestingType;
                List<ProjectEntity> group;
                try
                {
                    nestingType = NestingType.Barre;
                    int companyId;
                    // The project row is found by the entity's ProjectName and its COM_ID is
                    // passed to FindPart as the first argument; the bar path passes ProjectId
                    // instead.
                    projectRow = _projectTable.FindPrimaryKey(entity.ProjectName);
                    if (projectRow != null)
                    {
                        companyId = projectRow.COM_ID.ToInt32(0);
                    }
                    else
                    {
                        throw new FabjobCreatorException(entity.ProjectName, nameof(FabjobCreator) + ": Project not found", true);
                    }

                    var partRow = FindPart(companyId, entity.PartName);
                    if (partRow == null)
                    {
                        throw new FabjobCreatorException(entity.PartName, nameof(FabjobCreator) + ": Part not found", true);
                    }

                    // -1 as the default id makes an unparsable PRF_ID fail in GetProfileById with a Profile
                    // not found error, which the catch logs.
                    var hasCategoryR = GetProfileById(partRow.PRF_ID.ToInt32(-1)).PRF_CAT.ToString()[0] == 'R';
                    if (hasCategoryR == false && _param.Args.CanCreateBeamNesting)
                    {
                        nestingType = NestingType.Barre;
                    }
                    else if (hasCategoryR && _param.Args.CanCreatePlateNesting)
                    {
                        nestingType = NestingType.Tole;
                    }
                    else
                    {
                        nestingType = NestingType.None;
                    }
                }
                catch (Exception ex)
                {
                    HandleException(ex);
                    nestingType = NestingType.None;
                }

                group = null;
                if (result.ContainsKey(nestingType))
                {
                    group = result[nestingType];
                }
                else
                {
                    group = new List<ProjectEntity>();
                    result.Add(nestingType, group);
                }

                group.Add(entity);
            }

            return result;
        }

        /// <summary>
        /// Returns null for a blank name; any other name must match exactly one TRE_NAM row, and a
        /// count of zero or more than one throws.
        /// </summary>
        private Treatment_Row GetTreatmentRow(string treatmentName)
        {
            System.Data.DataRow[] rows = null;
            if (string.IsNullOrWhiteSpace(treatmentName) == false)
            {
                // StringToRowFilter prepares the name for the DataTable filter expression before
                // it is placed between the quotes.
                rows = TreatmentTable.SelectDataRows(string.Format("TRE_NAM = '{0}'", StringFunctions.StringToRowFilter(treatmentName)));
                if (rows.Length == 1)
                {
                    return rows[0].ToSpRow<Treatment_Row>();
                }

                throw new FabjobCreatorException(treatmentName, nameof(FabjobCreator) + ": Multiple Treatments", true);
            }

            return null;
        }

        /// <summary>
        /// Same contract as GetTreatmentRow: null for a blank name, otherwise exactly one matching row or an
        /// exception.
        /// </summary>
        private Painting_Row GetPaintingRow(string paintingName)
        {
            System.Data.DataRow[] rows = null;
            if (string.IsNullOrWhiteSpace(paintingName) == false)
            {
                rows = PaintingTable.SelectDataRows(string.Format("PAI_NAM = {0}", StringFunctions.StringToRowFilter(paintingName)));
                if (rows.Length == 1)
                {
                    return rows[0].ToSpRow<Painting_Row>();
                }

                throw new FabjobCreatorException(paintingName, nameof(FabjobCreator) + ": Multiple Painting", true);
            }

            return null;
        }

        /// <summary>
        /// Looks the id up with FindById and throws rather than returning null, so callers can
        /// dereference the result directly.
        /// </summary>
        private Profile_Row GetProfileById(int profileId)
        {
            var profileRow = ProfileTable.FindById(profileId);
            if (profileRow != null)
            {
                return profileRow;
            }
            else
            {
                throw new FabjobCreatorException(profileId.ToString(), nameof(FabjobCreator) + ": Profile not found", true);
            }
        }

        /// <summary>
        /// Single-name form of GetProfileByNames that always throws when the name does not match.
        /// </summary>
        private Profile_Row GetProfileByName(string profileName)
        {
            return GetProfileByNames(new List<string> {profileName}, false);
        }

        /// <summary>
        /// Names are tried in list order and the first one that matches exactly one PRF_NAM row
        /// wins; a name matching zero rows or several rows is skipped. With returnNullIfNotFound
        /// false, a failed search throws with the first name, or with null when the list is null or
        /// empty.
        /// </summary>
        private Profile_Row GetProfileByNames(List<string> profileNames, bool returnNullIfNotFound = false)
        {
            System.Data.DataRow[] rows = null;
            Profile_Row profileRow = default(Profile_Row);
            if (profileNames != null && profileNames.Count > 0)
            {
                foreach (var profileName in profileNames)
                {
                    rows = ProfileTable.SelectDataRows(string.Format("PRF_NAM = {0}", StringFunctions.StringToRowFilter(profileName)));
                    if (rows.Length == 1)
                    {
                        profileRow = rows[0].ToSpRow<Profile_Row>();
                        return profileRow;
                    }
                }

                if (returnNullIfNotFound == false)
                {
                    throw new FabjobCreatorException(profileNames[0], nameof(FabjobCreator) + ": Profile not found", true);
                }

                return null;
            }

            if (returnNullIfNotFound == false)
            {
                throw new FabjobCreatorException(null, nameof(FabjobCreator) + ": Profile not found", true);
            }

            return null;
        }

        /// <summary>
        /// Returns the first row the factory gives for the material and company, or null when the
        /// factory returns null or an empty table.
        /// </summary>
        private Material_Cod_Mat_Row GetMaterialCodMatRow(int materialId, int companyId)
        {
            Material_Cod_Mat_Table codMatTable = Material_Cod_Mat_Factory.GetByMatIdForCompany(materialId, companyId);
            if ((((codMatTable != null) && codMatTable.Count > 0)))
            {
                return codMatTable[0];
            }

            return null;
        }

        /// <summary>
        /// Each name from GetAllMaterialsUsed that GetMaterialRow cannot find gets a new row whose
        /// name and description both come from the name, and the table is saved once after the
        /// loop.
        /// </summary>
        private void AddMissingMaterials()
        {
            var materials = _param.Args.GetAllMaterialsUsed();
            var materialAdded = false;
            var _materialTable = MaterialTables;
            // Keys the table on MAT_NAM, the column the lookups in GetMaterialRow filter on.
            _materialTable.SetPrimaryKey("MAT_NAM");
            if (materials != null)
            {
                foreach (var materialName in materials)
                {
                    // Passing false makes a missing name return null instead of throwing, which is
                    // what triggers the insert. A name matching several rows also returns null
                    // here and gets another row.
                    if (GetMaterialRow(materialName, false) == null)
                    {
                        var materialRow = new Material_Row(_materialTable.GetTable());
                        materialRow.MAT_NAM = StringFunctions.StringToRowFilter(materialName);
                        materialRow.MAT_DES = StringFunctions.StringToRowFilter(materialName);
                        materialRow.MAT_DENS = 7.85;
                        _materialTable.NewRow(materialRow);
                        materialAdded = true;
                    }
                }
            }

            if (materialAdded)
            {
                try
                {
                    // A failed save is swallowed, so callers get no error from this method.
                    _materialTable.FactorySave();
                }
                catch
                {
                    this._materialTable = null;
                }
            }

            this._materialTable = null;
        }

        /// <summary>
        /// A blank name always returns null, even when throwIfNotFound is true; otherwise zero or
        /// several MAT_NAM matches either throw or return null.
        /// </summary>
        private Material_Row GetMaterialRow(string materialName, bool throwIfNotFound = true)
        {
            System.Data.DataRow[] rows = null;
            if (string.IsNullOrWhiteSpace(materialName) == false)
            {
                rows = MaterialTables.SelectDataRows(string.Format("MAT_NAM = {0}", StringFunctions.StringToRowFilter(materialName)));
                if (rows.Length == 1)
                {
                    return rows[0].ToSpRow<Material_Row>();
                }

                if (throwIfNotFound)
                {
                    throw new FabjobCreatorException(materialName, nameof(FabjobCreator) + ": Material not found", true);
                }

                return null;
            }

            return null;
        }

        /// <summary>
        /// Looks the name up by primary key in _wsTable and throws when no row has that key.
        /// </summary>
        private Ws_Row GetWsRow(string wsName)
        {
            var wsRow = this._wsTable.FindPrimaryKey(wsName);
            if (wsRow != null)
            {
                return wsRow;
            }
            else
            {
                throw new FabjobCreatorException(wsName, nameof(FabjobCreator) + ": Ws not found", true);
            }
        }
    }
}
