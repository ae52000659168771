/*
 * Builds the CAM base data for every IFC part that already exists in the CAM project structure,
 * then links that data to the part. For each IFC global id, the part is found by the name recorded
 * in ifcData.PartNames. The code then resolves, in order, its profile, profile item, material
 * type, material and either a treatment or a painting. Profiles, material types, materials,
 * treatments and paintings are shared by name across parts, while profile items are added one per
 * part. Each step has its own try/catch, so a failure is written to the IFC file log and the
 * application log and the next step still runs. GetProfile reads the profile from the IFC profile
 * definitions or the pre-built other geometries, and falls back to an UnknownProfile.
 */
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.MeasureResource;
using Xbim.Ifc2x3.MaterialResource;
using Xbim.Ifc2x3.ProductExtension;
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.PropertyResource;
using Xbim.Ifc2x3.QuantityResource;
using Xbim.Ifc2x3.TopologyResource;
using Xbim.Ifc2x3.GeometricModelResource;
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.ProfileResource;
using Xbim.Ifc2x3.RepresentationResource;
using Xbim.Ifc2x3.SharedBldgElements;
using Xbim.Ifc2x3.UtilityResource;
using Xbim.IO;
using System;
using System.Collections.Generic;
using System.Linq;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using Core = ValvoNia.Base;
using Cam = ValvoNia.Cad.Cam3D;


namespace ValvoNia.Cad.Ifc.Ifc2x3
{
  public static partial class IfcConverter
    {
        /// <summary>
        /// Only a null cam or ifcData throws out of this method, because those checks sit before
        /// the outer try. Every later exception is caught and logged, so callers get no error when
        /// elements fail to convert.
        /// </summary>
        private static void ConvertElements(ref Cam::Cam3D cam, IfcFile cadFile, IfcData ifcData, IfcConverterOptions options)
        {
            if (cam == null) throw new ArgumentNullException("cam");
            if (ifcData == null) throw new ArgumentNullException("ifcData");

            try
            {
                // An IFC project with no parts throws here, and the outer catch below logs it, so
                // nothing is converted.
                if (ifcData.Parts.Count > 0)
                {
                    // Several IFC ids can carry the same part name and resolve to the same CAM
                    // part. This list makes each part name get processed only once. For example,
                    // if two ids are both named "B1", the second is skipped at the continue below.
                    List<string> nameList = new List<string>();
                    foreach (IfcGloballyUniqueId id in ifcData.Parts.Keys)
                    {
                        try
                        {
                            // Ids with no entry in PartNames are skipped silently, with no log
                            // entry.
                            if (ifcData.PartNames.ContainsKey(id))
                            {
                                // The CAM part must already exist under this exact name. If it
                                // does not, the throw at the end of this block is caught by the
                                // per-part catch and the loop moves on to the next id.
                                Cam::ProjectStructure.Part part = cam.ProjectStructure.Parts.FindByName(ifcData.PartNames[id]);
                                if (part != null)
                                {
                                    if (nameList.Contains(part.Name)) continue;
                                    nameList.Add(part.Name);

                                    // These locals carry results between the steps below: the
                                    // stored profile's Id goes into the profile item, and the
                                    // material type's Id goes into the material.
                                    Cam::BaseData.Profile profile = null;
                                    Cam::BaseData.MaterialType type = null;
                                    Cam::BaseData.Material material = null;
                                    Cam::BaseData.Treatment treatment = null;
                                    Cam::BaseData.Painting painting = null;
                                    Cam::ProfileItems.PartProfileItem profileItem = null;

                                    try
                                    {
                                        // GetProfile falls back to a new UnknownProfile instead of
                                        // null when nothing usable is found, so the
                                        // unknown-profile case is handled just below.
                                        profile = GetProfile(part, cadFile, ifcData, options);
                                        if (profile != null)
                                        {
                                            // An unnamed unknown profile gets the name "P" and the
                                            // application name as its description, so it can be
                                            // stored and found by name. All such profiles
                                            // therefore share one "P" entry.
                                            if (profile is Cam::BaseData.UnknownProfile && string.IsNullOrEmpty(profile.Name))
                                            {
                                                profile.Name = Encoding.ToUnicode("P", null);
                                                profile.Description = Encoding.ToUnicode(ifcData.ApplicationName, null);
                                            }

                                            // Profiles are kept unique by name, and a later part
                                            // reuses the stored instance. The one exception is a
                                            // plate whose thickness differs from the stored
                                            // profile of the same name. It is renamed with its
                                            // thickness padded to two digits: for example "PL"
                                            // with thickness 8 becomes "PL_08mm", so plates of
                                            // different thickness stay separate.
                                            if (cam.BaseData.Profiles.FindByName(profile.Name) == null) cam.BaseData.Profiles.Add(profile);
                                            else
                                            {
                                                Cam::BaseData.Profile tmp = cam.BaseData.Profiles.FindByName(profile.Name);
                                                if (tmp != profile && profile.Type == Cam::SectionType.Plate && tmp.GetThickness() != profile.GetThickness())
                                                {
                                                    profile.Name = profile.Name + "_" + profile.GetThickness().ToString("D2") + "mm";
                                                    if (cam.BaseData.Profiles.FindByName(profile.Name) == null) cam.BaseData.Profiles.Add(profile);
                                                }
                                                // The profile is swapped for the instance held in
                                                // the collection, so the Id written to the profile
                                                // item below belongs to the stored profile and not
                                                // to a discarded duplicate.
                                                profile = cam.BaseData.Profiles.FindByName(profile.Name);
                                            }
                                        }
                                        else throw new ConvertIFCException("Profile is null - " + part.Name + " Part");
                                    }
                                    catch (Exception ex)
                                    {
                                        // When this step fails, profile may still be null, and the
                                        // profile item below is then created without a ProfileId.
                                        cadFile.AppendLog(ex.GetType() + " : " + ex.Message);
                                        Log.WriteLog(ex, "Profile cannot be created - " + (string)id + " Part", Log.WARNING, false);
                                    }

                                    try
                                    {
                                        // Profile items are not shared by name. Each processed
                                        // part gets its own item, which is appended to
                                        // PartProfileItems and referenced from the part through
                                        // ProfileItemId.
                                        profileItem = GetPartProfileItem(part, cadFile, ifcData, options);
                                        if (profileItem != null)
                                        {
                                            if (profile != null) profileItem.ProfileId = profile.Id;

                                            cam.ProfileItems.PartProfileItems.Add(profileItem);

                                            part.ProfileItemId = profileItem.Id;
                                        }
                                        else throw new ConvertIFCException("Profile Item is null - " + part.Name + " Part");
                                    }
                                    catch (Exception ex)
                                    {
                                        cadFile.AppendLog(ex.GetType() + " : " + ex.Message);
                                        Log.WriteLog(ex, "Profile Item cannot be created - " + (string)id + " Part", Log.WARNING, false);
                                    }

                                    try
                                    {
                                        // A null material type is tolerated silently, unlike a
                                        // null material, which throws and is logged.
                                        type = GetMaterialType(part, cadFile, ifcData, options);
                                        if (type != null)
                                        {
                                            if (cam.BaseData.MaterialTypes.FindByName(type.Name) == null) cam.BaseData.MaterialTypes.Add(type);
                                            else type = cam.BaseData.MaterialTypes.FindByName(type.Name);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        cadFile.AppendLog(ex.GetType() + " : " + ex.Message);
                                        Log.WriteLog(ex, "MaterialType cannot be created - " + (string)id + " Part", Log.WARNING, false);
                                    }

                                    try
                                    {
                                        // The type Id is set before the name lookup. If a material
                                        // with the same name already exists, the stored material
                                        // is used instead, and the MaterialTypeId set on the new
                                        // instance is dropped with it.
                                        material = Material(part, cadFile, ifcData, options);
                                        if (material != null)
                                        {
                                            if (type != null) material.MaterialTypeId = type.Id;

                                            if (cam.BaseData.Materials.FindByName(material.Name) == null) cam.BaseData.Materials.Add(material);
                                            else material = cam.BaseData.Materials.FindByName(material.Name);

                                            part.MaterialId = material.Id;
                                        }
                                        else throw new ConvertIFCException("Material is null - " + part.Name + " Part");
                                    }
                                    catch (Exception ex)
                                    {
                                        cadFile.AppendLog(ex.GetType() + " : " + ex.Message);
                                        Log.WriteLog(ex, "Material cannot be created - " + (string)id + " Part", Log.WARNING, false);
                                    }
                                    // The option decides how the finish is stored: only a
                                    // treatment or only a painting is attempted for each part,
                                    // never both.
                                    if (options.UseFinishAsTreatment)
                                    {
                                        try
                                        {
                                            treatment = Treatment(part, cadFile, ifcData, options);
                                            if (treatment != null)
                                            {
                                                if (cam.BaseData.Treatments.FindByName(treatment.Name) == null) cam.BaseData.Treatments.Add(treatment);
                                                else treatment = cam.BaseData.Treatments.FindByName(treatment.Name);

                                                part.TreatmentId = treatment.Id;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            cadFile.AppendLog(ex.GetType() + " : " + ex.Message);
                                            Log.WriteLog(ex, "Treatment cannot be created - " + (string)id + " Part", Log.WARNING, false);
                                        }
                                    }
                                    else
                                    {
                                        try
                                        {
                                            painting = Painting(part, cadFile, ifcData, options);
                                            if (painting != null)
                                            {
                                                if (cam.BaseData.Paintings.FindByName(painting.Name) == null) cam.BaseData.Paintings.Add(painting);
                                                else painting = cam.BaseData.Paintings.FindByName(painting.Name);

                                                part.PaintingId = painting.Id;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            cadFile.AppendLog(ex.GetType() + " : " + ex.Message);
                                            Log.WriteLog(ex, "Finish cannot be create - " + (string)id + " Part", Log.WARNING, false);
                                        }
                                    }

                                    try
                                    {
                                        // Each remaining step runs even if an earlier one failed,
                                        // since every failure is only logged.
                                        part.CreateUndeformedState();
                                    }
                                    catch (Exception ex)
                                    {
                                        cadFile.AppendLog(ex.GetType() + " : " + ex.Message);
                                        Log.WriteLog(ex, "Cannot create the undeformed state - " + (string)id + " Part", Log.WARNING, false);
                                    }

                                    try
                                    {
                                        // Enum.GetName yields the member name of
                                        // IfcVersion.IFC2X3, and that name is passed to the part
                                        // as the version label of its source file.
                                        string versionName = Enum.GetName(typeof(IfcVersion), IfcVersion.IFC2X3);
                                        part.SetCadFile(cadFile, versionName, -1);
                                    }
                                    catch (Exception ex)
                                    {
                                        cadFile.AppendLog(ex.GetType() + " : " + ex.Message);
                                        Log.WriteLog(ex, "Cannot set the Cad File - " + (string)id + " Part", Log.WARNING, false);
                                    }
                                }
                                else throw new ConvertIFCException("The Part " + (string)id + " wasn't found in Parts");
                            }
                        }
                        catch (Exception ex)
                        {
                            // This per-part catch keeps one bad part, including a part missing
                            // from the project structure, from stopping the loop over the other
                            // ids.
                            cadFile.AppendLog(ex.GetType() + " : " + ex.Message);
                            Log.WriteLog(ex, "The part is invalid. " + (string)id + " Part", Log.WARNING, false);
                        }
                    }
                }
                else throw new ConvertIFCException("There are no any part in " + (string)ifcData.Project.GlobalId + " Ifc Project");
            }
            catch (Exception ex)
            {
                // The outer catch also swallows the "no parts" case and any error raised while
                // iterating.
                cadFile.AppendLog(ex.GetType() + " : " + ex.Message);
                Log.WriteLog(ex, "Elements can't be converted", Log.WARNING, false);
            }
        }
        /// <summary>
        /// A null ifcData or a null Project returns an UnknownProfile directly, without any log
        /// entry. Otherwise only the first IFC element recorded under the part's name in
        /// PartByNames decides the profile, and any exception is logged before the UnknownProfile
        /// is returned.
        /// </summary>
        private static Cam::BaseData.Profile GetProfile(Cam::ProjectStructure.Part part, IfcFile cadFile, IfcData ifcData, IfcConverterOptions options)
        {
            if (ifcData != null)
            {
                if (ifcData.Project != null)
                {
                    try
                    {
                        if (ifcData.PartByNames.ContainsKey(part.Name) && ifcData.PartByNames[part.Name].Count > 0)
                        {
                            IfcGloballyUniqueId globalId = ifcData.PartByNames[part.Name][0];
                            // When Profiles holds the id but its value is null, the code falls
                            // through to the OtherGeometries lookup below.
                            if (ifcData.Profiles.ContainsKey(globalId))
                            {
                                if (ifcData.Profiles[globalId] != null)
                                {
                                    IfcProfileDef profile = ifcData.Profiles[globalId];
                                    Cam::BaseData.Profile camProfile = Profile(profile, ifcData, options);
                                    if (camProfile != null)
                                    {
                                        // The IFC ProfileName is preferred after Unicode
                                        // conversion and trimming. A derived profile without its
                                        // own name takes its parent profile's name. If neither
                                        // applies, the name stays whatever Profile() assigned.
                                        if (!string.IsNullOrEmpty(profile.ProfileName.HasValue ? (string)profile.ProfileName.Value : null)) camProfile.Name = Encoding.ToUnicode(profile.ProfileName.HasValue ? (string)profile.ProfileName.Value : null, null).Trim();
                                        else if (profile is IfcDerivedProfileDef) camProfile.Name = Encoding.ToUnicode(((IfcDerivedProfileDef)profile).ParentProfile.ProfileName.HasValue ? (string)((IfcDerivedProfileDef)profile).ParentProfile.ProfileName.Value : null, null).Trim();

                                        camProfile.Description = Encoding.ToUnicode(ifcData.ApplicationName, null).Trim();
                                        // The unit follows the length unit of the IFC file: metric
                                        // when IsLengthUnitMetric is set, imperial otherwise.
                                        camProfile.Unit = ifcData.IsLengthUnitMetric ? Unite.Metrique : Unite.Imperial;

                                        // For plates, A is set from the extrusion depth of the
                                        // part's geometry, converted with ConvertLengthMeasure and
                                        // rounded to options.Precision. If no extrusion is found,
                                        // A keeps the value Profile() gave it.
                                        if (camProfile.Type == Cam::SectionType.Plate)
                                        {
                                            Cam::BaseData.Plate_Profile plateProfile = (Cam::BaseData.Plate_Profile)camProfile;
                                            if (ifcData.Geometries.ContainsKey(globalId))
                                            {
                                                if (ifcData.Geometries[globalId] != null)
                                                {
                                                    if (ifcData.Geometries[globalId].Items.Count > 0)
                                                    {
                                                        // Items are scanned in order, and the first one that
                                                        // yields an extruded solid sets A and ends the scan.
                                                        foreach (IfcRepresentationItem representation in ifcData.Geometries[globalId].Items)
                                                        {
                                                            if (representation is IfcExtrudedAreaSolid)
                                                            {
                                                                IfcExtrudedAreaSolid extrudedAreaSolid = (IfcExtrudedAreaSolid)representation;
                                                                plateProfile.A = ValvoNia.Base.Tools.Math.Round(ifcData.ConvertLengthMeasure(extrudedAreaSolid.Depth), options.Precision, false);
                                                                break;
                                                            }
                                                            else if (representation is IfcBooleanResult)
                                                            {
                                                                IfcBooleanResult booleanResult = (IfcBooleanResult)representation;
                                                                // Nested boolean results are followed through their
                                                                // first operands down to the base solid, and the
                                                                // second operands are ignored. For example, in
                                                                // (extrusion − hole1) − hole2, the outer result's
                                                                // first operand is the inner result, whose first
                                                                // operand is the extrusion.
                                                                while (booleanResult.FirstOperand != null && booleanResult.FirstOperand is IfcBooleanResult)
                                                                {
                                                                    booleanResult = booleanResult.FirstOperand as IfcBooleanResult;
                                                                }
                                                                if (booleanResult.FirstOperand is IfcExtrudedAreaSolid)
                                                                {
                                                                    IfcExtrudedAreaSolid extrudedAreaSolid = (IfcExtrudedAreaSolid)booleanResult.FirstOperand;
                                                                    plateProfile.A = ValvoNia.Base.Tools.Math.Round(ifcData.ConvertLengthMeasure(extrudedAreaSolid.Depth), options.Precision, false);
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        return camProfile;
                                    }
                                    else throw new ConvertIFCException("Profile is null " + part.Name);
                                }
                            }
                            // This is the fallback when no usable IfcProfileDef exists. It uses
                            // the profile already built for the element in OtherGeometries, on the
                            // object returned by Clone(), and sets the same description and unit
                            // as above.
                            if (ifcData.OtherGeometries.ContainsKey(globalId))
                            {
                                if (ifcData.OtherGeometries[globalId].GetProfile() != null)
                                {
                                    Cam::BaseData.Profile profile = ifcData.OtherGeometries[globalId].GetProfile().Clone() as Cam::BaseData.Profile;
                                    if (profile != null)
                                    {
                                        profile.Description = Encoding.ToUnicode(ifcData.ApplicationName, null).Trim();
                                        profile.Unit = ifcData.IsLengthUnitMetric ? Unite.Metrique : Unite.Imperial;
                                        return profile;
                                    }
                                }
                            }
                            // Reaching this throw means neither source produced a profile. The
                            // catch below turns that into an UnknownProfile result.
                            throw new ConvertIFCException("Profile is null " + part.Name);
                        }
                        else throw new ConvertIFCException("Part is null " + part.Name);
                    }
                    catch (Exception ex)
                    {
                        cadFile.AppendLog(ex.GetType() + " : " + ex.Message);
                        // Exceptions raised inside Profile() or while naming the profile end here
                        // too, so any failure gives the caller an UnknownProfile rather than an
                        // exception.
                        Log.WriteLog(ex, "Profile of Part " + part.Name + " is invalid.Unknown profile is created", Log.WARNING, false);
                    }
                }
            }
            // The returned UnknownProfile has no name set here. ConvertElements then names it "P"
            // when its name is empty.
            return new Cam::BaseData.UnknownProfile();
        }
    }
}
