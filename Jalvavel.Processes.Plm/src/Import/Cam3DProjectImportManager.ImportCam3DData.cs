/*
 * Indexes the base data of every Cam3D project in _link into the shared import. ImportCam3DData
 * runs a fixed sequence of steps, starting with three indexing passes for profiles, material types
 * and materials. Each pass walks that list in every project, reports percentage progress across
 * all projects, and resolves each source item by formatted name to an entry in a shared import
 * list. It stores the result in a map keyed by the project's position, then by the source Id.
 * Items whose formatted names match, in one project or across several, resolve to a single shared
 * entry.
 */
using ValvoNia.Cad.Cam3D;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Processes.Plm.Import.Objects;
using System;
using System.Collections.Generic;
using ValvoNia.Base.Collections;
using Jalvavel.Processes.Plm.Import.ImportManager;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.BaseData;

namespace Jalvavel.Processes.Plm.Import
{
    public partial class Cam3DProjectImportManager : FileProjectImportManager
    {
        private void ImportCam3DData()
        {
            // The three indexing passes fill _profileImports, _materialTypeImports and
            // _materialImports before any of the later import and launch steps is called.
            IndexProfiles();
            IndexMaterialTypes();
            IndexMaterials();
            ImportCam3DPaintings();
            ImportCam3DTreatments();
            ImportCam3DProducts();
            ImportCam3DAddresses();
            LaunchImportEmployees();
            LaunchImportCategorys();
            LaunchImportTypologys();
            LaunchImportCustomers();
        }
        private void IndexProfiles()
        {
            int profilesCount = 0;
            int processedCount = 0;
            int progressValue = 0, lastProgressValue = 0;
            // This stays null unless prefixing is off and both default plate profile ids are
            // positive; in every case it is passed on to ConvertMarkingsProfile for each profile.
            SelectProfileUnitList plateDefaultProfileLibelle = null;

            if (import.Prefixe == false && Param.DefaultPrfAutoPlateMetricId > 0 && Param.DefaultPrfAutoPlateImperialId > 0)
            {
                plateDefaultProfileLibelle = DetectSpecialProfile();
            }            

            import.ReportProgress(0);

            this.AddLogMessage(Traduction.TradWord("Indexation des profilés") + ":" + Environment.NewLine);
            // With no projects, nothing is indexed, but progress still goes from 0 to 100.
            if (this._link.Cam3D != null && this._link.Cam3D.Count > 0)
            {
                // The total is summed over all projects so that one percentage covers the whole
                // pass instead of restarting for each project.
                foreach (Cam3D cam in this._link.Cam3D)
                    profilesCount += cam.BaseData.Profiles.Count;

                // The position i in _link.Cam3D is the outer key of _profileImports. A profile Id that repeats
                // within one project makes Dictionary.Add throw.
                for (int i = 0; i < this._link.Cam3D.Count; ++i)
                {
                    foreach (Profile p in this._link.Cam3D[i].BaseData.Profiles)
                    {
                        ++processedCount;

                        // For example, 3 of 8 profiles gives 37.5, which Math.Round (round half to
                        // even) turns into 38. Progress is reported only when the whole percentage
                        // changes, so there are at most about a hundred reports however many
                        // profiles there are. The divisor is never zero here, because this line
                        // runs only once a profile exists.
                        progressValue = (int)Math.Round((double)processedCount / (double)profilesCount * (double)100);

                        if (progressValue != lastProgressValue)
                        {
                            lastProgressValue = progressValue;
                            import.ReportProgress(lastProgressValue);
                        }

                        Profile_Import pi = IndexProfile(p, plateDefaultProfileLibelle);
                        // A project's inner map is created on its first profile, so a project with
                        // no profiles gets no key at all.
                        if (!_profileImports.ContainsKey(i))
                            _profileImports.Add(i, new Dictionary<int, Profile_Import>());
                        _profileImports[i].Add(p.Id, pi);
                    }
                }
            }
            import.ReportProgress(100);
        }
        private Profile_Import IndexProfile(Profile p, SelectProfileUnitList plateDefaultProfileLibelle)
        {
            if (p == null)
                throw new ArgumentNullException("p");
            else
            {
                // ConvertMarkingsProfile runs before the name is read, so any change it makes to the profile, such as
                // applying the plate default, is seen by the lookup below.
                ConvertMarkingsProfile(p, plateDefaultProfileLibelle);

                // The formatted, trimmed name is both the lookup key and the name stored in the
                // new entry.
                string name = p.Name.FormatStringName(31, true).Trim();
                Profile_Import profile = new Profile_Import(name);
                // IndexOf relies on Profile_Import equality, so two source profiles whose names
                // are the same after formatting share one entry in BradavanProfile.
                int index = import.BradavanProfile.IndexOf(profile);
                if (index < 0)
                {
                    // A name listed in BradavanProfileSansShape is removed once a profile with
                    // that name turns up with a known category. This happens only when the name is
                    // not yet in BradavanProfile.
                    int i = import.BradavanProfileSansShape.IndexOf(name);
                    if (i > -1 && p.GetProfileCategory() != Profile_Category.Unknown)
                    {
                        import.BradavanProfileSansShape.Remove(name);
                    }
                    // For an Unknown category, the name is recorded in the shapeless list and the
                    // category is set to None without copying source data. Otherwise the entry is
                    // filled from the source profile in the link's unit mode.
                    if (p.GetProfileCategory() == Profile_Category.Unknown)
                    {
                        import.BradavanProfileSansShape.Add(name);
                        profile.PRF_CAT = Profile_Category.None;
                    }
                    else
                    {
                        profile.SetWithCam3D(p,_link.UnitMode);
                    }

                    this.import.BradavanProfile.Add(profile);
                    return profile;
                }
                else
                {
                    // The existing entry is returned unchanged, so the first profile indexed under
                    // a name supplies its data and later ones with that name add nothing.
                    return import.BradavanProfile[index];
                }
            }
        }
        /// <summary>
        /// This follows the same counting, progress and per-project map pattern as IndexProfiles,
        /// with no plate default or marking conversion.
        /// </summary>
        private void IndexMaterialTypes()
        {
            int matTypesCount = 0;
            int processedCount = 0;
            int progressValue = 0, lastProgressValue = 0;

            import.ReportProgress(0);

            this.AddLogMessage(Traduction.TradWord("Indexation des types de matériaux") + ":" + Environment.NewLine);
            if (this._link.Cam3D != null && this._link.Cam3D.Count > 0)
            {
                foreach (Cam3D cam in this._link.Cam3D)
                    matTypesCount += cam.BaseData.MaterialTypes.Count;

                for (int i = 0; i < this._link.Cam3D.Count; ++i)
                {
                    foreach (MaterialType m in this._link.Cam3D[i].BaseData.MaterialTypes)
                    {
                        ++processedCount;

                        progressValue = (int)Math.Round((double)processedCount / (double)matTypesCount * (double)100);

                        if (progressValue != lastProgressValue)
                        {
                            lastProgressValue = progressValue;
                            import.ReportProgress(lastProgressValue);
                        }

                        Material_Type_Import mt = IndexMatType(m);
                        if (!_materialTypeImports.ContainsKey(i))
                            _materialTypeImports.Add(i, new Dictionary<int, Material_Type_Import>());
                        // A material type Id that repeats within one project makes Dictionary.Add
                        // throw.
                        _materialTypeImports[i].Add(m.Id, mt);
                    }
                }
            }
            import.ReportProgress(100);
        }
        private Material_Type_Import IndexMatType(MaterialType mt)
        {
            if (mt == null)
                throw new ArgumentNullException("mt");

            // Material types are matched by formatted, trimmed name. Only the first occurrence is
            // filled through SetWithCam3D and added to BradavanMaterialType; later ones get that
            // same entry back.
            Material_Type_Import material = new Material_Type_Import(mt.Name.FormatStringName(31, true).Trim());
            int index = import.BradavanMaterialType.IndexOf(material);
            if(index < 0)
            {
                material.SetWithCam3D(mt);
                import.BradavanMaterialType.Add(material);
                return material;
            }
            else
            {
                return import.BradavanMaterialType[index];
            }
        }
        /// <summary>
        /// This follows the same pattern as the other passes and fills _materialImports by project
        /// position and material Id.
        /// </summary>
        private void IndexMaterials()
        {
            int materiauxCount = 0;
            int processedCount = 0;
            int progressValue = 0, lastProgressValue = 0;

            import.ReportProgress(0);

            this.AddLogMessage(Traduction.TradWord("Indexation des matériaux") + ":" + Environment.NewLine);
            if (this._link.Cam3D != null && this._link.Cam3D.Count > 0)
            {
                foreach (Cam3D cam in this._link.Cam3D)
                    materiauxCount += cam.BaseData.Materials.Count;

                for (int i = 0; i < this._link.Cam3D.Count; ++i)
                {
                    foreach (Material m in this._link.Cam3D[i].BaseData.Materials)
                    {
                        ++processedCount;

                        progressValue = (int)Math.Round((double)processedCount / (double)materiauxCount * (double)100);

                        if (progressValue != lastProgressValue)
                        {
                            lastProgressValue = progressValue;
                            import.ReportProgress(lastProgressValue);
                        }

                        Material_Import mat = IndexMaterial(m);
                        if (!_materialImports.ContainsKey(i))
                            _materialImports.Add(i, new Dictionary<int, Material_Import>());
                        // A material Id that repeats within one project makes Dictionary.Add
                        // throw; the same Id in different projects is fine because the outer key
                        // differs.
                        _materialImports[i].Add(m.Id, mat);
                    }
                }
            }
            import.ReportProgress(100);
        }
        private Material_Import IndexMaterial(Material m)
        {
            if (m == null)
                throw new ArgumentNullException("m");

            // As with material types, the first material with a given formatted name fills the
            // shared entry, and later ones resolve to it unchanged.
            Material_Import material = new Material_Import(m.Name.FormatStringName(31, true).Trim());
            int index = import.BradavanMaterial.IndexOf(material);
            if (index < 0)
            {
                material.SetWithCam3D(m);
                import.BradavanMaterial.Add(material);
                return material;
            }
            else
            {
                return import.BradavanMaterial[index];
            }
        }
    }
}
