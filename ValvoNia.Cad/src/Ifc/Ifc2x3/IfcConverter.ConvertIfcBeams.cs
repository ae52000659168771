/*
 * Links parts of the CAM project to catalogue data taken from parsed IFC data, then normalises the
 * profiles those parts use. ConvertIfcBeams walks the keys of data.Products, finds the CAM Part
 * whose name matches the IFC product name, and runs four separate stages: product family, product,
 * material type and material. Each stage reuses an entry already in cAM.BaseData when one has the
 * same name, so the lists stay free of duplicate names. ConvertIfcBeamsProfiles walks
 * cAM.ProfileItems.PartProfileItems, swaps each B_Profile for a plate profile and names plates
 * from a prefix and their thickness. Both methods throw on a null cAM or data; past those checks
 * they catch exceptions, write them to the IFC file log and to Log, and carry on.
 */
using Xbim.Ifc2x3.ActorResource;
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.GeometricModelResource;
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.MaterialResource;
using Xbim.Ifc2x3.MeasureResource;
using Xbim.Ifc2x3.PresentationOrganizationResource;
using Xbim.Ifc2x3.ProductExtension;
using Xbim.Ifc2x3.ProfileResource;
using Xbim.Ifc2x3.QuantityResource;
using Xbim.Ifc2x3.TopologyResource;
using Xbim.Ifc2x3.UtilityResource;
using Xbim.IO;
using Newtonsoft.Json.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
    /// <summary>
    /// This class can be used to convert IFC(v2x3) file to Jalvavel.Project file.
    /// </summary>
    public static partial class IfcConverter
    {
        #region ValvoNia.Cad.Cam3D.Cam3D


        /// <summary>
        /// Fills ProductId and MaterialId of matching parts and adds any new families, products,
        /// material types and materials to cAM.BaseData.
        /// </summary>
        private static void ConvertIfcBeams(ref Cam3D.Cam3D cAM, IfcFile file, IfcData data, IfcConverterOptions args)
        {
            // The null checks sit outside the try block, so these exceptions reach the caller
            // instead of being logged.
            if (cAM == null)
            {
                throw new ArgumentNullException("SP0549_TheParameterCannotBeNullTLVrbbntE");
            }
            if (data == null)
            {
                throw new ArgumentNullException("SP0550_TheParameterCannotBeNullTRjSJAno");
            }
            try
            {
                // With no IFC products the method does nothing.
                if (data.Products.Count > 0)
                {
                    // Holds the names of parts already processed, so a part reached from more than
                    // one IFC key is filled only once; the list is searched linearly for each
                    // part.
                    List<string> beamList = new List<string>();
                    foreach (IfcGloballyUniqueId item in data.Products.Keys)
                    {
                        try
                        {
                            // Keys with no entry in ProductNames are skipped without any log
                            // entry.
                            if (data.ProductNames.ContainsKey(item))
                            {
                                // The IFC product is matched to a CAM part by name only.
                                Part beam = cAM.ProjectStructure.Parts.FindByName(data.ProductNames[item]);
                                if (beam != null)
                                {
                                    if (beamList.Contains(beam.Name))
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        beamList.Add(beam.Name);
                                    }
                                    // Declared before the stages so that later stages can use
                                    // earlier results: the product takes the family Id and the
                                    // material takes the material type Id. A failed stage leaves
                                    // its variable null, so the later link is skipped while the
                                    // other stages still run.
                                    ProductFamily productFamily = null;
                                    Product product = null;
                                    MaterialType materialType = null;
                                    Material material = null;
                                    try
                                    {
                                        // If a family with the same name already exists, the newly
                                        // built one is discarded and the existing one is used, so
                                        // the product below gets the existing family's Id.
                                        productFamily = AddProductFamily(beam, file, data, args);
                                        if (productFamily != null)
                                        {
                                            if (cAM.BaseData.ProductFamilies.FindByName(productFamily.Name) == null)
                                            {
                                                cAM.BaseData.ProductFamilies.Add(productFamily);
                                            }
                                            else
                                            {
                                                productFamily = cAM.BaseData.ProductFamilies.FindByName(productFamily.Name);
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        file.AppendLog(ex.GetType()?.ToString() + ": " + ex.Message);
                                        Log.WriteLog(ex, "SP0551_ErrorInAddingAProductFamilyForBeamWithLNTpFwds" + (string)item + "SP0550_TheParameterCannotBeNullTRjSJAno", "SP0560_InfoAddingBeamDataToCAM");
                                    }
                                    try
                                    {
                                        // FamilyId is set on the newly built product before the
                                        // duplicate check, so when a product with that name
                                        // already exists, the existing product is reused with its
                                        // own family unchanged.
                                        product = AddProduct(beam, file, data, args);
                                        if (product != null)
                                        {
                                            if (productFamily != null)
                                            {
                                                product.FamilyId = productFamily.Id;
                                            }
                                            if (cAM.BaseData.Products.Find(product.Name) == null)
                                            {
                                                cAM.BaseData.Products.Add(product);
                                            }
                                            else
                                            {
                                                product = cAM.BaseData.Products.Find(product.Name);
                                            }
                                            // The beam is tied to the product that is actually
                                            // stored in BaseData, whether it was added just now or
                                            // found by name.
                                            beam.ProductId = product.Id;
                                        }
                                        else
                                        {
                                            // A null product is turned into an exception only so
                                            // the catch below logs it; the beam keeps whatever
                                            // ProductId it had.
                                            throw new ConvertIFCException("SP0554_ErrorForBeam" + beam.Name + "3NnYiVuUYD");
                                        }
                                    }
                                    catch (Exception ex2)
                                    {
                                        file.AppendLog(ex2.GetType()?.ToString() + ": " + ex2.Message);
                                        Log.WriteLog(ex2, "SP0555_ErrorInAddingAProductForBeamWithLNTpFwds" + (string)item + "SP0550_TheParameterCannotBeNullTRjSJAno", "SP0560_InfoAddingBeamDataToCAM");
                                    }
                                    try
                                    {
                                        // Same reuse-by-name rule as the product family, so the
                                        // material below links to the stored material type.
                                        materialType = AddMaterialType(beam, file, data, args);
                                        if (materialType != null)
                                        {
                                            if (cAM.BaseData.MaterialTypes.FindByName(materialType.Name) == null)
                                            {
                                                cAM.BaseData.MaterialTypes.Add(materialType);
                                            }
                                            else
                                            {
                                                materialType = cAM.BaseData.MaterialTypes.FindByName(materialType.Name);
                                            }
                                        }
                                    }
                                    catch (Exception ex3)
                                    {
                                        file.AppendLog(ex3.GetType()?.ToString() + ": " + ex3.Message);
                                        Log.WriteLog(ex3, "SP0556_ErrorInAddingAProductFamilyForBeamWithLNQOqdtCgp" + (string)item + "SP0550_TheParameterCannotBeNullTRjSJAno", "SP0560_InfoAddingBeamDataToCAM");
                                    }
                                    try
                                    {
                                        // As with products, MaterialTypeId is set on the new
                                        // material before the duplicate check, so a reused
                                        // material keeps its own type.
                                        material = AddMaterial(beam, file, data, args);
                                        if (material != null)
                                        {
                                            if (materialType != null)
                                            {
                                                material.MaterialTypeId = materialType.Id;
                                            }
                                            if (cAM.BaseData.Materials.FindByName(material.Name) == null)
                                            {
                                                cAM.BaseData.Materials.Add(material);
                                            }
                                            else
                                            {
                                                material = cAM.BaseData.Materials.FindByName(material.Name);
                                            }
                                            // The beam is tied to the stored material, whether it
                                            // was added just now or found by name.
                                            beam.MaterialId = material.Id;
                                        }
                                        else
                                        {
                                            // This exception is caught straight away by the catch
                                            // below, which logs it and lets the loop go on to the
                                            // next key.
                                            throw new ConvertIFCException("SP0557_ErrorForBeam" + beam.Name + "Unnknowntff");
                                        }
                                    }
                                    catch (Exception ex4)
                                    {
                                        file.AppendLog(ex4.GetType()?.ToString() + ": " + ex4.Message);
                                        Log.WriteLog(ex4, "SP0558_ErrorInAddingAMaterialTypeForBeamWithLNTpFwdsIUHAwmG" + (string)item + "SP0550_TheParameterCannotBeNullTRjSJAno", "SP0560_InfoAddingBeamDataToCAM");
                                    }
                                }
                                else
                                {
                                    // An IFC product whose name matches no CAM part ends up in the
                                    // per-key catch below, so the remaining keys are still
                                    // processed.
                                    throw new ConvertIFCException("SP0554_ErrorForBeam" + (string)item + "SP0552_CannotFoundProductInProdctStructure");
                                }
                            }
                        }
                        catch (Exception ex5)
                        {
                            // Per-key handler: a failure on one IFC product is logged and the loop
                            // moves to the next key.
                            file.AppendLog(ex5.GetType()?.ToString() + ": " + ex5.Message);
                            Log.WriteLog(ex5, "SP0555_ErrorInAddingAProductForBeamWithLNTpFwds" + (string)item + "SP0550_TheParameterCannotBeNullTRjSJAno", "SP0553_InfoStartAddingBeamToCAM");
                        }
                    }
                }
            }
            catch (Exception ex6)
            {
                // Reached only by failures outside the per-key handler, such as enumerating
                // data.Products.
                file.AppendLog(ex6.GetType()?.ToString() + ": " + ex6.Message);
                Log.WriteLog(ex6, "SP0561_ErrorInAddingBeamsToCAMObjectQmMmsgnCNV", "SP0553_InfoStartAddingBeamToCAM");
            }
        }
        #region PartSectom-material-materialType-displayColor
        /// <summary>
        /// Turns beam-type profiles of part profile items into plate profiles, names plates by
        /// prefix and thickness, and marks their items as plates. One exception stops all remaining
        /// items, because a single try surrounds the whole loop.
        /// </summary>
        private static void ConvertIfcBeamsProfiles(ref Cam3D.Cam3D cAM, IfcFile file, IfcData data, IfcConverterOptions args)
        {
            if (cAM == null)
            {
                throw new ArgumentNullException("SP0549_TheParameterCannotBeNullTLVrbbntE");
            }
            if (data == null)
            {
                throw new ArgumentNullException("SP0550_TheParameterCannotBeNullTRjSJAno");
            }
            try
            {
                // Takes the plate prefix set for the chosen unit and falls back to the metric "PL"
                // prefix when none is set.
                ProfilePrefix platePrefix = Param.GetGussetPrefix(args.Unit);
                if (platePrefix == null)
                {
                    platePrefix = ProfilePrefix.GetFromString("PL", Unite.Metrique);
                }
                // Ids of profiles already converted or renamed, so a profile shared by several
                // items is handled once.
                List<int> alreadyUsed = new List<int>();
                if (cAM.ProfileItems.PartProfileItems != null && cAM.ProfileItems.PartProfileItems.Count > 0)
                {
                    foreach (PartProfileItem beamProfile in cAM.ProfileItems.PartProfileItems)
                    {
                        Profile profile2 = profile2 = beamProfile.GetProfile();
                        if (profile2 != null)
                        {
                            // The B_Profile is removed under its Id and the plate is inserted
                            // under the same Id, so the plate takes its place in
                            // cAM.BaseData.Profiles.
                            if (profile2 is B_Profile b_ProfileToConvert)
                            {
                                if (!alreadyUsed.Contains(profile2.Id))
                                {
                                    Plate_Profile plate_Profile = b_ProfileToConvert.ConvertToPlate();
                                    plate_Profile.Id = b_ProfileToConvert.Id;
                                    cAM.BaseData.Profiles.RemoveAt(b_ProfileToConvert.Id);
                                    cAM.BaseData.Profiles.Insert(plate_Profile.Id, plate_Profile);
                                    plate_Profile.Id = b_ProfileToConvert.Id;
                                    // From here the plate is what gets named below, and its Id is
                                    // what gets recorded as done.
                                    profile2 = plate_Profile;
                                }
                            }

                            // Matches both profiles converted just above and profiles that were
                            // plates from the start.
                            if (profile2 is Plate_Profile plateProfile)
                            {
                                if (!alreadyUsed.Contains(profile2.Id))
                                {
                                    string profileName = string.Empty;
                                    // Metric names use the thickness rounded to two decimals in
                                    // Variables.Culture's number format. Any unit other than
                                    // Metrique or Imperial leaves profileName empty, so the
                                    // profile keeps its name.
                                    if (args.Unit == Unite.Metrique)
                                    {
                                        profileName = string.Concat(platePrefix, string.Format(Variables.Culture.NumberFormat, "{0}", ValvoNia.Base.Tools.Math.Round(profile2.GetThickness(), 2, false)));
                                    }
                                    else if (args.Unit == Unite.Imperial)
                                    {
                                        // Imperial names use the thickness formatted by
                                        // SetPiedPouce with 3 as its second argument.
                                        profileName = string.Concat(platePrefix, string.Format(Variables.Culture.NumberFormat, "{0}", ValvoNia.Base.Tools.ConversionFunctions.SetPiedPouce(profile2.GetThickness(), 3)));
                                    }

                                    // Renames only when something was produced beyond the prefix
                                    // text. Otherwise the existing name stays.
                                    if (!string.IsNullOrEmpty(profileName) && !(profileName == platePrefix.Value))
                                    {
                                        profile2.Name = profileName;
                                    }
                                }
                                // Runs for every item using a plate profile, even one already
                                // processed, so each item that shares the profile is switched to
                                // Plate.
                                if (beamProfile.ProfileType == ProfileType.Beam && profile2 is Plate_Profile)
                                {
                                    beamProfile.ProfileType = ProfileType.Plate;
                                }
                            }

                            
                            // The Id is recorded after any conversion. Because the plate keeps the
                            // old Id, later items that share the profile skip conversion and
                            // renaming.
                            if (!alreadyUsed.Contains(profile2.Id))
                            {
                                alreadyUsed.Add(profile2.Id);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // One catch for the whole loop: a failure on any item stops the rest, unlike the
                // per-key handling in ConvertIfcBeams.
                file.AppendLog(ex.GetType()?.ToString() + ": " + ex.Message);
                Log.WriteLog(ex, "SP0561_ErrorInAddingBeamsToCAMObjectQmMmsgnCNV", "SP0553_InfoStartAddingBeamToCAM");
            }
        }
        #endregion

        #endregion
    }
}
