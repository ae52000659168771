/*
 * Keeps the control's lookup boxes for profile, material, treatment, painting and part type in
 * step with the names typed into them, and turns each selected key back into a Cam3D view or a
 * name on the current CAD import nomenclature. Each ValueChanged handler looks the typed name up
 * and stores the matching row id in the box's ValeurCleInt, or -1 when the name is empty or
 * unknown. For material, treatment and painting, an unknown name can instead create a new row from
 * the imported item's own data. The PropertyChanged handlers call the matching Get method, which
 * reloads its whole cached table when a key above -1 is missing from it, and write the result onto
 * _currentCadImportNomenclature. UpdateErrorProvider revalidates one control, or all of them when
 * no sender is given.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Import;
using NormeLin.Base.Material;
using NormeLin.Base.Painting;
using NormeLin.Base.Part_Type;
using NormeLin.Base.Profile;
using NormeLin.Base.Treatment;
using ZalneBex.Enums;
using Forms = Jalvavel.Forms;

namespace ElnoRa.Data.Alridex.Cad
{
    public partial class CadNomenclatureControl : ValvoNia.UI.SpUserControl, ICustomTradItem
    {
        /// <summary>
        /// Profiles are looked up through Profile_Factory by name instead of a cached table, and
        /// only the first match is used when several profiles share a name.
        /// </summary>
        private void TbProfil_ValueChanged(string args)
        {
            if (!string.IsNullOrEmpty(args))
            {
                var profile = Profile_Factory.GetByNam(args).FirstOrDefault();
                if (profile != null)
                {
                    // The key is written only when it differs, so typing the name that is already
                    // selected leaves ValeurCleInt untouched.
                    if (profile.PRF_ID.ToInt32(0) != dbtbProfile.ValeurCleInt.ToInt32(0))
                        dbtbProfile.ValeurCleInt = profile.PRF_ID.ToInt32(0);
                }
                else
                {
                    // -1 is the "no profile" key, which GetProfile turns into an UnknownProfile
                    // view.
                    dbtbProfile.ValeurCleInt = -1;
                }
            }
            else
            {
                dbtbProfile.ValeurCleInt = -1;
            }
        }

        /// <summary>
        /// A null key or any key of -1 or below yields an UnknownProfile view; otherwise the row is
        /// loaded by id and converted through ToCam3D into a Profile whose view is returned.
        /// </summary>
        private ProfileView GetProfile()
        {
            if (dbtbProfile.ValeurCleInt != null)
            {
                Profile_Row row = null;

                // Only keys below 0 are skipped here, so a key of 0 still goes to the factory; the
                // treatment, painting and part type getters instead treat 0 as empty.
                if (dbtbProfile.ValeurCleInt.ToInt32(0) > -1)
                {
                    row = Profile_Factory.GetById(dbtbProfile.ValeurCleInt.ToInt32(0)).First();
                }

                if (row != null)
                    return ((Profile)row.ToCam3D()).GetView();
                else
                    return new ProfileView(new UnknownProfile());
            }
            else
                return new ProfileView(new UnknownProfile());
        }

        private void TbMaterial_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the material handler revalidates its box after updating the nomenclature; the
            // other PropertyChanged handlers do not call UpdateErrorProvider.
            _currentCadImportNomenclature.Material = GetMaterial();
            UpdateErrorProvider(dbtbMaterialGrade);
        }

        private void TbMaterial_UserControlPreCreation(object sender, EventArgs e)
        {
            // Sets the form type the lookup box creates when it opens its manager.
            dbtbMaterialGrade.UserControlCreationType = typeof(Forms.Base.FormMaterialManager);
        }

        private void TbMaterial_ValueChanged(string args)
        {
            if (!string.IsNullOrEmpty(args))
            {

                // The search runs against the cached _materials table, so rows added elsewhere are
                // seen only after GetMaterial reloads it.
                var material_Row = _materials.FindName(args);

                if (material_Row != null)
                {
                    if (material_Row.MAT_ID.ToInt32(0) != dbtbMaterialGrade.ValeurCleInt.ToInt32(0))
                        dbtbMaterialGrade.ValeurCleInt = material_Row.MAT_ID.ToInt32(0);
                }
                else
                {
                    // When the typed name is unknown but the imported nomenclature already carries
                    // a named material, a row is created from that imported name and density
                    // rather than from args, then selected; the return skips the reset to -1.
                    if (_currentCadImportNomenclature.Material != null)
                        if (!string.IsNullOrEmpty(_currentCadImportNomenclature.Material.Name))
                        {
                            var materialRow = new Material_Row(_materials.GetDataTable());
                            materialRow.SetDefaultValue();
                            materialRow.MAT_NAM = _currentCadImportNomenclature.Material.Name;
                            materialRow.MAT_DENS = _currentCadImportNomenclature.Material.Density;
                            _materials.NewRow(materialRow);
                            // The new row is saved before its MAT_ID is read into the box.
                            _materials.FactorySave();
                            dbtbMaterialGrade.ValeurCleInt = materialRow.MAT_ID.ToInt32(0);
                            // The nomenclature's material is refreshed here because the early
                            // return bypasses the normal flow for this case.
                            _currentCadImportNomenclature.Material = GetMaterial();
                            return;
                        }

                    dbtbMaterialGrade.ValeurCleInt = -1;
                }
            }
            else
            {
                dbtbMaterialGrade.ValeurCleInt = -1;
            }
        }

        /// <summary>
        /// With a non-null key, the cache is reloaded from Material_Factory.GetAll when the key is
        /// above -1 and not found, and the row is then converted to a Material view. Unlike
        /// GetTreatment, a key of 0 is not treated as empty. A null key gives a view over a default
        /// Material.
        /// </summary>
        private MaterialView GetMaterial()
        {
            if (dbtbMaterialGrade.ValeurCleInt != null)
            {
                if (_materials.FindPrimaryKey(dbtbMaterialGrade.ValeurCleInt) == null && dbtbMaterialGrade.ValeurCleInt.ToInt32(0) > -1)
                    _materials = Material_Factory.GetAll();


                return ((Material)_materials.FindPrimaryKey(dbtbMaterialGrade.ValeurCleInt).ToCam3D()).GetView();
            }
            else
                return new MaterialView(new ValvoNia.Cad.Cam3D.BaseData.Material());
        }

        private void TbTreatment_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _currentCadImportNomenclature.Treatment = GetTreatment();
        }

        private void TbTreatment_UserControlPreCreation(object sender, EventArgs e)
        {
            // Type.GetType with an assembly-qualified name resolves the form at run time and
            // returns null when the type or assembly cannot be loaded.
            dbtbTreatment.UserControlCreationType = Type.GetType("Jalvavel.Forms.Base.FormTreatmentManager, Jalvavel.Forms.Base"); // 112 still keeps FormTreatmentManager out of its build: named until it comes in
        }

        private void TbTreatment_ValueChanged(string args)
        {
            if (!string.IsNullOrEmpty(args))
            {
                // The search runs against the cached _treatments table, the same way materials are
                // looked up.
                var treat = _treatments.FindName(args);

                if (treat != null)
                {
                    if (treat.TRT_ID.ToInt32(0) != dbtbTreatment.ValeurCleInt.ToInt32(0))
                        dbtbTreatment.ValeurCleInt = treat.TRT_ID.ToInt32(0);
                }
                else
                {
                    // This is the same auto-create path as for materials, but only the name is
                    // copied. No FactorySave is called in this method, so the row is added to
                    // _treatments through NewRow only.
                    if (_currentCadImportNomenclature.Treatment != null)
                        if (!string.IsNullOrEmpty(_currentCadImportNomenclature.Treatment.Name))
                        {
                            var treatmentRow = new Treatment_Row(_treatments.GetDataTable());
                            treatmentRow.SetDefaultValue();
                            treatmentRow.TRT_NOM = _currentCadImportNomenclature.Treatment.Name;
                            _treatments.NewRow(treatmentRow);
                            dbtbTreatment.ValeurCleInt = treatmentRow.TRT_ID.ToInt32(0);
                            _currentCadImportNomenclature.Treatment = GetTreatment();
                            return;
                        }

                    dbtbTreatment.ValeurCleInt = -1;
                }
            }
            else
            {
                dbtbTreatment.ValeurCleInt = -1;
            }
        }

        /// <summary>
        /// A null key or a key of 0 yields a view over a default Treatment. A key of 5 that is
        /// missing from the cache triggers a full reload from Treatment_Factory before the lookup.
        /// </summary>
        private TreatmentView GetTreatment()
        {
            if (dbtbTreatment.ValeurCleInt != null)
            {
                if (dbtbTreatment.ValeurCleInt.ToInt32(0) != 0)
                {
                    if (_treatments.FindPrimaryKey(dbtbTreatment.ValeurCleInt.ToInt32(0)) == null && dbtbTreatment.ValeurCleInt.ToInt32(0) > -1)
                        _treatments = Treatment_Factory.GetAll();

                    return ((Treatment)_treatments.FindPrimaryKey(dbtbTreatment.ValeurCleInt.ToInt32(0)).ToCam3D()).GetView();
                }
            }

            return new TreatmentView(new Treatment());
        }

        private void TbPainting_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _currentCadImportNomenclature.Painting = GetPainting();
        }

        private void TbPainting_UserControlPreCreation(object sender, EventArgs e)
        {
            dbtbPainting.UserControlCreationType = typeof(Forms.Base.FormPaintingManager);
        }

        /// <summary>
        /// Painting follows the treatment handler step for step: a known name selects its PNT_ID,
        /// and an unknown name either creates a row from the imported painting's name or clears the
        /// key to -1.
        /// </summary>
        private void TbPainting_ValueChanged(string args)
        {
            if (!string.IsNullOrEmpty(args))
            {
                var paint = _paintings.FindName(args);

                if (paint != null)
                {
                    if (paint.PNT_ID.ToInt32(0) != dbtbPainting.ValeurCleInt.ToInt32(0))
                        dbtbPainting.ValeurCleInt = paint.PNT_ID.ToInt32(0);
                }
                else
                {
                    if (_currentCadImportNomenclature.Painting != null)
                        if (!string.IsNullOrEmpty(_currentCadImportNomenclature.Painting.Name))
                        {
                            var paintingRow = new Painting_Row(_paintings.GetDataTable());
                            paintingRow.SetDefaultValue();
                            paintingRow.PNT_NOM = _currentCadImportNomenclature.Painting.Name;
                            // As with treatments, the row is added through NewRow without a
                            // FactorySave call in this method.
                            _paintings.NewRow(paintingRow);
                            dbtbPainting.ValeurCleInt = paintingRow.PNT_ID.ToInt32(0);
                            _currentCadImportNomenclature.Painting = GetPainting();
                            return;
                        }

                    dbtbPainting.ValeurCleInt = -1;
                }
            }
            else
            {
                dbtbPainting.ValeurCleInt = -1;
            }
        }

        /// <summary>
        /// A null key or a key of 0 gives a default Painting view; a missing key above -1 reloads
        /// _paintings from Painting_Factory first.
        /// </summary>
        private PaintingView GetPainting()
        {
            if (dbtbPainting.ValeurCleInt != null)
            {
                if (dbtbPainting.ValeurCleInt.ToInt32(0) != 0)
                {
                    if (_paintings.FindPrimaryKey(dbtbPainting.ValeurCleInt.ToInt32(0)) == null && dbtbPainting.ValeurCleInt.ToInt32(0) > -1)
                        _paintings = Painting_Factory.GetAll();

                    return ((Painting)_paintings.FindPrimaryKey(dbtbPainting.ValeurCleInt.ToInt32(0)).ToCam3D()).GetView();
                }
            }

            return new PaintingView(new Painting());
        }

        private void TbPartType_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _currentCadImportNomenclature.PartType = GetPartType();
        }

        private void TbPartType_UserControlPreCreation(object sender, EventArgs e)
        {
            dbtbPartType.UserControlCreationType = typeof(Forms.Base.FormPartTypeManager);
        }

        /// <summary>
        /// Part types have no auto-create step, so an unknown or empty name always clears the key
        /// to -1.
        /// </summary>
        private void TbPartType_ValueChanged(string args)
        {
            if (!string.IsNullOrEmpty(args))
            {
                var partType = _partTypes.FindName(args);

                if (partType != null)
                {
                    if (partType.PCE_TYP_ID.ToInt32(0) != dbtbPartType.ValeurCleInt.ToInt32(0))
                        dbtbPartType.ValeurCleInt = partType.PCE_TYP_ID.ToInt32(0);
                }
                else
                    dbtbPartType.ValeurCleInt = -1;
            }
            else
                dbtbPartType.ValeurCleInt = -1;
        }

        /// <summary>
        /// Returns the part type's name as a string rather than a view, and string.Empty for a null
        /// key or a key of 0.
        /// </summary>
        private string GetPartType()
        {
            if (dbtbPartType.ValeurCleInt != null)
            {
                if (dbtbPartType.ValeurCleInt.ToInt32(0) != 0)
                {
                    // The reload condition matches the other getters: the key is not in the cache
                    // and is above -1.
                    if (_partTypes.FindPrimaryKey(dbtbPartType.ValeurCleInt.ToInt32(0)) == null && dbtbPartType.ValeurCleInt.ToInt32(0) > -1)
                        _partTypes = Part_Type_Factory.GetAll();

                    return _partTypes.FindPrimaryKey(dbtbPartType.ValeurCleInt.ToInt32(0)).PCE_TYP_NAM.ToString();
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// With no sender, every listed control is revalidated; with a sender, only the matching
        /// control is. The contract box is checked only while Param.Contract is set.
        /// </summary>
        public void UpdateErrorProvider(Control sender = null)
        {
            if (ValvoNia.Base.Param.Contract)
            {
                if (sender == null || sender == acdtbContract)
                {
                    ValidationControl(acdtbContract, true);
                }
            }

            if (sender == null || sender == acdtbProject)
            {
                ValidationControl(acdtbProject, true);
            }

            if (sender == null || sender == acdtbDrawing)
            {
                ValidationControl(acdtbDrawing, true);
            }

            if (sender == null || sender == acdtbAssembly)
            {
                ValidationControl(acdtbAssembly, true);
            }

            if (sender == null || sender == acdtbPart)
            {
                ValidationControl(acdtbPart, true);
            }

            // The quantity and scale inputs are validated with false as the second argument, while
            // the text and lookup boxes use true.
            if (sender == null || sender == spIntegerInputQuantity)
            {
                ValidationControl(spIntegerInputQuantity, false);
            }

            if (sender == null || sender == dbtbProfile)
            {
                ValidationControl(dbtbProfile, true);
            }

            if (sender == null || sender == dbtbMaterialGrade)
            {
                ValidationControl(dbtbMaterialGrade, true);
            }

            if (sender == null || sender == dblInputScale)
            {
                ValidationControl(dblInputScale, false);
            }
        }
    }
}
