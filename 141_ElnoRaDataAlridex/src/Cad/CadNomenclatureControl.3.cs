using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ElnoRa.Data.Alridex.Cad.Nomenclature;
using ValvoNia.Base.ArrayHelper;
using ValvoNia.Base.Database;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Imaging;
using ValvoNia.Base.LanguageUtilities;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Layout.Nomenclature;
using ValvoNia.Cad.Import;
using ValvoNia.UI.SpringUI;
using NormeLin.Base.Material;
using NormeLin.Base.Painting;
using NormeLin.Base.Part_Type;
using NormeLin.Base.Profile;
using NormeLin.Base.Treatment;
using Jalvavel.Forms.Base.IconProvider.XML;
using ZalneBex.Enums;

namespace ElnoRa.Data.Alridex.Cad
{
    public partial class CadNomenclatureControl : ValvoNia.UI.SpUserControl, ICustomTradItem
    {
        private void TbProfil_ValueChanged(string args)
        {
            if (!string.IsNullOrEmpty(args))
            {
                var profile = Profile_Factory.GetByNam(args).FirstOrDefault();
                if (profile != null)
                {
                    if (profile.PRF_ID.ToInt32(0) != dbtbProfile.ValeurCleInt.ToInt32(0))
                        dbtbProfile.ValeurCleInt = profile.PRF_ID.ToInt32(0);
                }
                else
                {
                    dbtbProfile.ValeurCleInt = -1;
                }
            }
            else
            {
                dbtbProfile.ValeurCleInt = -1;
            }
        }

        private ProfileView GetProfile()
        {
            if (dbtbProfile.ValeurCleInt != null)
            {
                Profile_Row row = null;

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
            ddy.Material = GetMaterial();
            UpdateErrorProvider(dbtbMaterialGrade);
        }

        private void TbMaterial_UserControlPreCreation(object sender, EventArgs e)
        {
            dbtbMaterialGrade.UserControlCreationType = typeof(Forms.Base.FormMaterialManager);
        }

        private void TbMaterial_ValueChanged(string args)
        {
            if (!string.IsNullOrEmpty(args))
            {

                var material_Row = dec.FindName(args);

                if (material_Row != null)
                {
                    if (material_Row.MAT_ID.ToInt32(0) != dbtbMaterialGrade.ValeurCleInt.ToInt32(0))
                        dbtbMaterialGrade.ValeurCleInt = material_Row.MAT_ID.ToInt32(0);
                }
                else
                {
                    if (ddy.Material != null)
                        if (!string.IsNullOrEmpty(ddy.Material.Name))
                        {
                            var materialRow = new Material_Row(dec.GetDataTable());
                            materialRow.SetDefaultValue();
                            materialRow.MAT_NAM = ddy.Material.Name;
                            materialRow.MAT_DENS = ddy.Material.Density;
                            dec.NewRow(materialRow);
                            dec.FactorySave();
                            dbtbMaterialGrade.ValeurCleInt = materialRow.MAT_ID.ToInt32(0);
                            ddy.Material = GetMaterial();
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

        private MaterialView GetMaterial()
        {
            if (dbtbMaterialGrade.ValeurCleInt != null)
            {
                if (dec.FindPrimaryKey(dbtbMaterialGrade.ValeurCleInt) == null && dbtbMaterialGrade.ValeurCleInt.ToInt32(0) > -1)
                    dec = Material_Factory.GetAll();


                return ((Material)dec.FindPrimaryKey(dbtbMaterialGrade.ValeurCleInt).ToCam3D()).GetView();
            }
            else
                return new MaterialView(new ValvoNia.Cad.Cam3D.BaseData.Material());
        }

        private void TbTreatment_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ddy.Treatment = GetTreatment();
        }

        private void TbTreatment_UserControlPreCreation(object sender, EventArgs e)
        {
            dbtbTreatment.UserControlCreationType = typeof(Forms.Base.FormTreatmentManager);
        }

        private void TbTreatment_ValueChanged(string args)
        {
            if (!string.IsNullOrEmpty(args))
            {
                var treat = ded.FindName(args);

                if (treat != null)
                {
                    if (treat.TRT_ID.ToInt32(0) != dbtbTreatment.ValeurCleInt.ToInt32(0))
                        dbtbTreatment.ValeurCleInt = treat.TRT_ID.ToInt32(0);
                }
                else
                {
                    if (ddy.Treatment != null)
                        if (!string.IsNullOrEmpty(ddy.Treatment.Name))
                        {
                            var treatmentRow = new Treatment_Row(ded.GetDataTable());
                            treatmentRow.SetDefaultValue();
                            treatmentRow.TRT_NOM = ddy.Treatment.Name;
                            ded.NewRow(treatmentRow);
                            dbtbTreatment.ValeurCleInt = treatmentRow.TRT_ID.ToInt32(0);
                            ddy.Treatment = GetTreatment();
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

        private TreatmentView GetTreatment()
        {
            if (dbtbTreatment.ValeurCleInt != null)
            {
                if (dbtbTreatment.ValeurCleInt.ToInt32(0) != 0)
                {
                    if (ded.FindPrimaryKey(dbtbTreatment.ValeurCleInt.ToInt32(0)) == null && dbtbTreatment.ValeurCleInt.ToInt32(0) > -1)
                        ded = Treatment_Factory.GetAll();

                    return ((Treatment)ded.FindPrimaryKey(dbtbTreatment.ValeurCleInt.ToInt32(0)).ToCam3D()).GetView();
                }
            }

            return new TreatmentView(new Treatment());
        }

        private void TbPainting_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ddy.Painting = GetPainting();
        }

        private void TbPainting_UserControlPreCreation(object sender, EventArgs e)
        {
            dbtbPainting.UserControlCreationType = typeof(Forms.Base.FormPaintingManager);
        }

        private void TbPainting_ValueChanged(string args)
        {
            if (!string.IsNullOrEmpty(args))
            {
                var paint = dee.FindName(args);

                if (paint != null)
                {
                    if (paint.PNT_ID.ToInt32(0) != dbtbPainting.ValeurCleInt.ToInt32(0))
                        dbtbPainting.ValeurCleInt = paint.PNT_ID.ToInt32(0);
                }
                else
                {
                    if (ddy.Painting != null)
                        if (!string.IsNullOrEmpty(ddy.Painting.Name))
                        {
                            var paintingRow = new Painting_Row(dee.GetDataTable());
                            paintingRow.SetDefaultValue();
                            paintingRow.PNT_NOM = ddy.Painting.Name;
                            dee.NewRow(paintingRow);
                            dbtbPainting.ValeurCleInt = paintingRow.PNT_ID.ToInt32(0);
                            ddy.Painting = GetPainting();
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

        private PaintingView GetPainting()
        {
            if (dbtbPainting.ValeurCleInt != null)
            {
                if (dbtbPainting.ValeurCleInt.ToInt32(0) != 0)
                {
                    if (dee.FindPrimaryKey(dbtbPainting.ValeurCleInt.ToInt32(0)) == null && dbtbPainting.ValeurCleInt.ToInt32(0) > -1)
                        dee = Painting_Factory.GetAll();

                    return ((Painting)dee.FindPrimaryKey(dbtbPainting.ValeurCleInt.ToInt32(0)).ToCam3D()).GetView();
                }
            }

            return new PaintingView(new Painting());
        }

        private void TbPartType_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ddy.PartType = GetPartType();
        }

        private void TbPartType_UserControlPreCreation(object sender, EventArgs e)
        {
            dbtbPartType.UserControlCreationType = typeof(Forms.Base.FormPartTypeManager);
        }

        private void TbPartType_ValueChanged(string args)
        {
            if (!string.IsNullOrEmpty(args))
            {
                var partType = def.FindName(args);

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

        private string GetPartType()
        {
            if (dbtbPartType.ValeurCleInt != null)
            {
                if (dbtbPartType.ValeurCleInt.ToInt32(0) != 0)
                {
                    if (def.FindPrimaryKey(dbtbPartType.ValeurCleInt.ToInt32(0)) == null && dbtbPartType.ValeurCleInt.ToInt32(0) > -1)
                        def = Part_Type_Factory.GetAll();

                    return def.FindPrimaryKey(dbtbPartType.ValeurCleInt.ToInt32(0)).PCE_TYP_NAM.ToString();
                }
            }

            return string.Empty;
        }

        public void UpdateErrorProvider(Control sender = null)
        {
            if (ValvoNia.Base.Param.Contract)
            {
                if (sender == null || sender == acdtbContract)
                {
                    dgj(acdtbContract, true);
                }
            }

            if (sender == null || sender == acdtbProject)
            {
                dgj(acdtbProject, true);
            }

            if (sender == null || sender == acdtbDrawing)
            {
                dgj(acdtbDrawing, true);
            }

            if (sender == null || sender == acdtbAssembly)
            {
                dgj(acdtbAssembly, true);
            }

            if (sender == null || sender == acdtbPart)
            {
                dgj(acdtbPart, true);
            }

            if (sender == null || sender == spIntegerInputQuantity)
            {
                dgj(spIntegerInputQuantity, false);
            }

            if (sender == null || sender == dbtbProfile)
            {
                dgj(dbtbProfile, true);
            }

            if (sender == null || sender == dbtbMaterialGrade)
            {
                dgj(dbtbMaterialGrade, true);
            }

            if (sender == null || sender == dblInputScale)
            {
                dgj(dblInputScale, false);
            }
        }
    }
}
