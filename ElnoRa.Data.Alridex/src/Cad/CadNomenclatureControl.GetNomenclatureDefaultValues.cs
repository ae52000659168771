/*
 * Fills the empty fields of a CAD import nomenclature with default values, and two click handlers
 * raise copy requests. The static method works in stages. When contracts are enabled, it first
 * derives the contract from the project. It then falls back to the last saved inputs read from a
 * configuration attribute. Next come the configured default material, treatment and painting ids.
 * Last, it uses the values stored on the part row with the same name in the project. Apart from
 * the contract, each later stage only fills fields that are still empty, so earlier sources win.
 * The click handlers raise the same NomenclatureCopied event and differ only in the CopyToAllFiles
 * flag.
 */
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Import;
using NormeLin.Base.Part_Type;
using Jalvavel.Forms;
using System;
using System.Linq;

using ValvoNia.Base;
using ValvoNia.UI;
using ValvoNia.Base.Configuration;
using NormeLin.Base.Contract;
using NormeLin.Base.Material;
using NormeLin.Base.Painting;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Part;
using ValvoNia.Base.Extensions;
namespace ElnoRa.Data.Alridex.Cad
{
    public partial class CadNomenclatureControl : SpUserControl, ICustomTradItem
    {
        /// <summary>
        /// Changes nomenclature in place and returns nothing. configAttribute names the
        /// configuration entry that holds the last saved inputs. Passing false for overrideProfile
        /// stops the part row from supplying a profile.
        /// </summary>
        public static void GetNomenclatureDefaultValues(CadImportNomenclature nomenclature, string configAttribute, bool overrideProfile = true)
        {
            if (Param.Contract == true)
            {
                if (string.IsNullOrEmpty(nomenclature.Project) == false)
                {
                    if (string.IsNullOrEmpty(nomenclature.Contract))
                    {
                        // Placeholder of the form project-companyId: project "P12" in company 3
                        // gives "P12-3". It stays unless a contract record is found for the
                        // project below.
                        nomenclature.Contract = nomenclature.Project + "-" + CurrentCompany.ID;
                    }
                    var project = Project_Factory.GetByCpyAndNamesWithoutStd(CurrentCompany.ID, new System.Collections.Generic.List<string>() { nomenclature.Project });
                    if (project.Count > 0)
                    {
                        var contract = Contract_Factory.GetById(project.GetFirst().CNT_ID.ToInt32(0));
                        if (contract.Count > 0)
                        {
                            // A contract name found in the database replaces the contract passed
                            // in, even one that was not empty.
                            nomenclature.Contract = contract.GetFirst().CNT_NAM.ToString();
                        }
                    }
                }
            }
            var input = new LastInputSaving();
            // When the attribute is not a string, no configuration is loaded and input keeps the
            // values it was constructed with.
            if (SpConfiguration.GetAttribute(configAttribute, true) is string config)
            {
                input.LoadConfiguration(config);
            }
            // With contracts disabled, the last saved contract replaces the current value even
            // when that value is not empty.
            if (Param.Contract == false || string.IsNullOrEmpty(nomenclature.Contract)) nomenclature.Contract = input.LastContractInput;
            if (string.IsNullOrEmpty(nomenclature.Project)) nomenclature.Project = input.LastProjectInput;
            if (string.IsNullOrEmpty(nomenclature.Drawing)) nomenclature.Drawing = input.LastDrawingInput;
            if (string.IsNullOrEmpty(nomenclature.Assembly)) nomenclature.Assembly = input.LastAssemblyInput;
            // The part name falls back to the CAD file name without its extension, so a file
            // "Bracket.step" gives the part "Bracket".
            if (string.IsNullOrEmpty(nomenclature.Part)) nomenclature.Part = nomenclature.CadPart.CadFile.FileNameWithoutExtension;

            // The configured defaults apply only for positive ids, so zero or a negative value
            // turns that default off. If the converted record is not of the expected Cam3D type,
            // the as cast leaves the field null.
            if (string.IsNullOrEmpty(nomenclature.Material?.Name) && Param.DefNuance > 0)
            {
                
                var mats = Material_Factory.GetById(Param.DefNuance).FirstOrDefault();
                if (mats != null)
                {
                    nomenclature.Material = (mats.ToCam3D() as Material)?.GetView();
                }
            }
            if (string.IsNullOrEmpty(nomenclature.Treatment?.Name) && Param.DefTrt > 0)
            {
                var trts = Treatment_Factory.GetById(Param.DefTrt).FirstOrDefault();
                if (trts != null)
                {
                    nomenclature.Treatment = (trts.ToCam3D() as Treatment)?.GetView();
                }
            }
            if (string.IsNullOrEmpty(nomenclature.Painting?.Name) && Param.DefFinition > 0)
            {
                
                var pnts = Painting_Factory.GetById(Param.DefFinition).FirstOrDefault();
                if (pnts != null)
                {
                    nomenclature.Painting = (pnts.ToCam3D() as Painting)?.GetView();
                }
            }
            // The part-row stage needs a positive project id. An unknown or empty project skips
            // all the lookups below.
            var projId = Project_Factory.GetProjectId(CurrentCompany.ID, nomenclature.Project);
            if (projId > 0)
            {
                Part_Row pce = null;
                
                try
                {
                    pce = Part_Factory.GetByPceNamAndComId(nomenclature.Part, projId).FirstOrDefault();
                }catch
                {
                    pce = null;
                }
                
                if (pce != null)
                {
                    if (overrideProfile)
                    {
                        // The profile is filled only when overrideProfile is set and no profile
                        // name is present yet.
                        if (nomenclature.Profile == null || nomenclature.Profile.Name.Length == 0)
                        {
                             
                            var prof = Profile_Factory.GetById(pce.PRF_ID.ToInt32(0)).FirstOrDefault();
                            if (prof != null)
                            {
                                nomenclature.Profile = (prof?.ToCam3D() as Profile)?.GetView();
                            }
                        }
                    }
                    // Material, painting and treatment from the part row only fill what the
                    // configured defaults above left empty, so those defaults take priority over
                    // the part's own values.
                    if (nomenclature.Material == null || nomenclature.Material.Name.Length == 0)
                    {
                        
                        var mat = Material_Factory.GetById(pce.MAT_ID.ToInt32(0)).FirstOrDefault();
                        if (mat != null)
                        {
                            nomenclature.Material = (mat?.ToCam3D() as Material)?.GetView();
                        }
                    }
                    if (nomenclature.Painting == null || nomenclature.Painting.Name.Length == 0)
                    {
                        
                        var pnt = Painting_Factory.GetById(pce.PNT_ID.ToInt32(0)).FirstOrDefault();
                        if (pnt != null)
                        {
                            nomenclature.Painting = (pnt?.ToCam3D() as Painting)?.GetView();
                        }
                    }
                    if (nomenclature.Treatment == null || nomenclature.Treatment.Name.Length == 0)
                    {
                        
                        var trt = Treatment_Factory.GetById(pce.TRT_ID.ToInt32(0)).FirstOrDefault();
                        if (trt != null)
                        {
                            nomenclature.Treatment = (trt?.ToCam3D() as Treatment)?.GetView();
                        }
                    }
                    // Part type, description and comments are copied as text from the part row,
                    // each only when the nomenclature field is still null or empty.
                    if (string.IsNullOrEmpty(nomenclature.PartType))
                    {
                        var typ = Part_Type_Factory.GetById(pce.PCE_TYP_ID.ToInt32(0)).FirstOrDefault();
                        if (typ != null)
                        {
                            nomenclature.PartType = typ.PCE_TYP_NAM.ToString();
                        }
                    }
                    if (string.IsNullOrEmpty(nomenclature.Description))
                    {
                        nomenclature.Description = pce.PCE_DES.ToString();
                    }
                    if (string.IsNullOrEmpty(nomenclature.Comment1))
                    {
                        nomenclature.Comment1 = pce.PCE_CMT1.ToString();
                    }
                    if (string.IsNullOrEmpty(nomenclature.Comment2))
                    {
                        nomenclature.Comment2 = pce.PCE_CMT2.ToString();
                    }
                    if (string.IsNullOrEmpty(nomenclature.Comment3))
                    {
                        nomenclature.Comment3 = pce.PCE_CMT3.ToString();
                    }
                    // Comment4 is taken from the PCE_APP column, not from a fourth comment column.
                    if (string.IsNullOrEmpty(nomenclature.Comment4))
                    {
                        nomenclature.Comment4 = pce.PCE_APP.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Only raises the copy request; the listener of NomenclatureCopied carries out the copying. Nothing
        /// happens when no listener is attached.
        /// </summary>
        private void copyToAllFiles_Click(object sender, EventArgs e)
        {
            if (NomenclatureCopied != null)
            {
                NomenclatureCopied(this, new NomenclatureCopyEventArgs() { CopyToAllFiles=true});
            }
        }

        /// <summary>
        /// Same as copyToAllFiles_Click, but with CopyToAllFiles false so the listener copies to
        /// the current file only. Nothing happens when no listener is attached.
        /// </summary>
        private void copyToCurrentFile_Click(object sender, EventArgs e)
        {
            if (NomenclatureCopied != null)
            {
                NomenclatureCopied(this, new NomenclatureCopyEventArgs() { CopyToAllFiles = false });
            }
        }

       
    }
}
