/*
 * Works out the material, surface treatment and painting of a converted part from IFC 2x3 data.
 * Each of the three methods looks up the part's first global id by its name in
 * IfcData.PartByNames. Depending on the configured option, it then reads either an IFC entity (the
 * IfcMaterial or the IfcCovering) or a single property value. Material names can be cut at a
 * separator and have a prefix removed, while treatment and painting names are only converted and
 * trimmed. Each method returns null when the data, the project, the part name or a usable value is
 * missing, and also after it catches and logs an exception.
 */
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.MaterialResource;
using Xbim.Ifc2x3.MeasureResource;
using Xbim.Ifc2x3.ProductExtension;
using Xbim.Ifc2x3.UtilityResource;
using System;
using System.Linq;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Base.Tools;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
    /// <summary>
    /// Wird benötigt, um aus der IFC-Datei relevante ValvoNia.Cad-Elemente zu erstellen. 
    /// Die Klasse stellt auch wichtige Funktionen zur Erstellung der Elemente bereit.
    /// </summary>
    public static partial class IfcConverter
    {
        /// <summary>
        /// Gibt ein Material zurück
        /// </summary>
        static Material Material(Cam3D.ProjectStructure.Part Part, IfcFile IfcFile, IfcData IfcData, IfcConverterOptions IfcConverterOptions)
        {
            // Without loaded IFC data or a project, every lookup is skipped and the method falls
            // through to the null return at the end.
            if (IfcData != null)
            {
                if (IfcData.Project != null)
                {
                    // Any exception raised by the lookups below is caught, written to both logs
                    // and turned into a null result, so the caller never sees it.
                    try
                    {
                        // The Count check keeps First() from throwing on an empty id list. When
                        // several parts share this name, only the first id is used for every
                        // lookup below.
                        if (IfcData.PartByNames.ContainsKey(Part.Name) && IfcData.PartByNames[Part.Name].Count > 0)
                        {
                            //Die ID des Teils
                            IfcGloballyUniqueId iD_Material = IfcData.PartByNames[Part.Name].First();


                            //Materialoption
                            MaterialOption material = IfcConverterOptions.Material;

                            // ByIfcEntity reads only the IfcMaterial stored under the part's id.
                            // Unlike ByProperty it has no fallback, so a missing or unnamed
                            // material gives null.
                            if (material == MaterialOption.ByIfcEntity)
                            {
                                //Versuche, das im IFC-File befindliche Material auszulesen
                                if (IfcData.Materials.ContainsKey(iD_Material) && IfcData.Materials[iD_Material] != null)
                                {
                                    // An empty material name is treated like a missing material
                                    // and leads to the null return.
                                    IfcMaterial ifcMaterial = IfcData.Materials[iD_Material];
                                    if (!string.IsNullOrEmpty(ifcMaterial.Name))
                                    {

                                        //Materialname mit Trennzeichen
                                        if (!string.IsNullOrEmpty(IfcConverterOptions.MaterialNameSeparator.ToString()))
                                        {

                                            IfcLabel ifcLabel = ifcMaterial.Name;
                                            // Only the first character of MaterialNameSeparator
                                            // acts as delimiter, and the last piece becomes the
                                            // name. With separator "|", the name "Stahl|S235"
                                            // becomes "S235", and a name without "|" stays whole.
                                            string[] split = ifcLabel.ToString().Split(IfcConverterOptions.MaterialNameSeparator[0]);
                                            if (split != null)
                                            {
                                                if (split.Length > 0)
                                                {
                                                    Material part = new Material();

                                                    // The last piece is converted with
                                                    // Encoding.ToUnicode and trimmed before the prefix
                                                    // is removed, so surrounding blanks from the split
                                                    // do not end up in the name.
                                                    part.Name = Encoding.ToUnicode(split[split.Length - 1]).Trim();
                                                    // string.Replace removes every occurrence of the
                                                    // prefix, not just a leading one. For example,
                                                    // prefix "M-" turns "M-S235" into "S235", but it
                                                    // also turns "AM-X" into "AX".
                                                    if (!string.IsNullOrEmpty(IfcConverterOptions.MaterialNamePrefix))
                                                        part.Name = part.Name.Replace(IfcConverterOptions.MaterialNamePrefix, "");
                                                    // Description carries the application name from
                                                    // IfcData, not any text from the material entity.
                                                    part.Description = Encoding.ToUnicode(IfcData.ApplicationName);
                                                    return part;
                                                }
                                            }
                                        }

                                        //Materialname

                                        Material material1 = new Material();

                                        // This branch is taken when the separator string is empty.
                                        // Here the whole name is converted but, unlike the split
                                        // branch, it is not trimmed.
                                        material1.Name = Encoding.ToUnicode(ifcMaterial.Name);
                                        if (!string.IsNullOrEmpty(IfcConverterOptions.MaterialNamePrefix))
                                            material1.Name = material1.Name.Replace(IfcConverterOptions.MaterialNamePrefix, "");
                                        material1.Description = Encoding.ToUnicode(IfcData.ApplicationName);

                                        return material1;
                                    }
                                }
                            }

                            // ByProperty first tries the configured property on the part. If that
                            // yields no non-blank value, it falls back to the IfcMaterial entity,
                            // handled as in ByIfcEntity.
                            if (material == MaterialOption.ByProperty)
                            {
                                // Without a configured property name nothing is read, not even the
                                // entity fallback, and the method returns null.
                                if (!string.IsNullOrEmpty(IfcConverterOptions.MaterialNamePropertyName))
                                {
                                    // The part entity must be registered under the id; otherwise
                                    // both the property read and the entity fallback are skipped.
                                    if (IfcData.Parts.ContainsKey(iD_Material))
                                    {
                                        // The value is searched by MaterialNamePropertyName within
                                        // MaterialNamePropertySet on the part entity found under
                                        // the same id.
                                        Xbim.XbimExtensions.SelectTypes.IfcValue ifcValue = IfcData.GetPropertySingleValue(IfcData.Parts[iD_Material], IfcConverterOptions.MaterialNamePropertyName, IfcConverterOptions.MaterialNamePropertySet);
                                        // A null value, or one that is blank after trimming, skips
                                        // to the IfcMaterial fallback below instead of returning.
                                        if (ifcValue != null)
                                        {
                                            if (!string.IsNullOrEmpty(ifcValue.ToString().Trim()))
                                            {
                                                //Materialname mit Trennzeichen
                                                if (IfcConverterOptions.MaterialType == MaterialTypeOption.ByName)
                                                {
                                                    // The separator is applied to property values only
                                                    // when MaterialType is ByName. For any other type,
                                                    // the whole trimmed value becomes the name.
                                                    if (!string.IsNullOrEmpty(IfcConverterOptions.MaterialNameSeparator.ToString()))
                                                    {
                                                        // The value is trimmed before splitting and the
                                                        // chosen piece is trimmed again, so " Stahl | S235 "
                                                        // with separator "|" gives "S235".
                                                        string[] split = ifcValue.ToString().Trim().Split(IfcConverterOptions.MaterialNameSeparator[0]);
                                                        if (split != null)
                                                        {
                                                            if (split.Length > 0)
                                                            {
                                                                Material part = new Material();

                                                                part.Name = Encoding.ToUnicode(split[split.Length - 1]).Trim();
                                                                if (!string.IsNullOrEmpty(IfcConverterOptions.MaterialNamePrefix))
                                                                    part.Name = part.Name.Replace(IfcConverterOptions.MaterialNamePrefix, "");
                                                                part.Description = Encoding.ToUnicode(IfcData.ApplicationName);

                                                                return part;
                                                            }
                                                        }
                                                    }
                                                }

                                                // Reached when MaterialType is not ByName or the
                                                // separator is empty. The full value is converted
                                                // and then trimmed, and the prefix is removed as
                                                // above.
                                                Material material1 = new Material();

                                                material1.Name = Encoding.ToUnicode(ifcValue.ToString()).Trim();
                                                if (!string.IsNullOrEmpty(IfcConverterOptions.MaterialNamePrefix))
                                                    material1.Name = material1.Name.Replace(IfcConverterOptions.MaterialNamePrefix, "");
                                                material1.Description = Encoding.ToUnicode(IfcData.ApplicationName);

                                                return material1;
                                            }
                                        }


                                        // Fallback to the IfcMaterial when the property gave
                                        // nothing usable. In this branch the separator is applied
                                        // regardless of MaterialType.
                                        if (IfcData.Materials.ContainsKey(iD_Material))
                                        {
                                            if (IfcData.Materials[iD_Material] != null)
                                            {
                                                IfcMaterial ifcMaterial = IfcData.Materials[iD_Material];
                                                if (!string.IsNullOrEmpty(ifcMaterial.Name))
                                                {
                                                    //Materialname mit Trennzeichen
                                                    if (!string.IsNullOrEmpty(IfcConverterOptions.MaterialNameSeparator.ToString()))
                                                    {

                                                        IfcLabel ifcLabel = ifcMaterial.Name;
                                                        // Same split rule as in ByIfcEntity: first separator
                                                        // character, last piece kept, then trimmed.
                                                        string[] split = ifcLabel.ToString().Split(IfcConverterOptions.MaterialNameSeparator[0]);
                                                        if (split != null)
                                                        {
                                                            if (split.Length > 0)
                                                            {
                                                                Material part = new Material();

                                                                part.Name = Encoding.ToUnicode(split[split.Length - 1]).Trim();
                                                                if (!string.IsNullOrEmpty(IfcConverterOptions.MaterialNamePrefix))
                                                                    part.Name = part.Name.Replace(IfcConverterOptions.MaterialNamePrefix, "");
                                                                part.Description = Encoding.ToUnicode(IfcData.ApplicationName);


                                                                return part;
                                                            }
                                                        }
                                                    }

                                                    Material material1 = new Material();

                                                    // As in the ByIfcEntity branch, the unsplit name is
                                                    // taken without trimming.
                                                    material1.Name = Encoding.ToUnicode(ifcMaterial.Name);
                                                    if (!string.IsNullOrEmpty(IfcConverterOptions.MaterialNamePrefix))
                                                        material1.Name = material1.Name.Replace(IfcConverterOptions.MaterialNamePrefix, "");
                                                    material1.Description = Encoding.ToUnicode(IfcData.ApplicationName);

                                                    return material1;
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception type and message go into the IFC file's own log, and the
                        // full exception, tagged with the part name, goes to the global log. The
                        // null return below follows.
                        IfcFile.AppendLog(ex.GetType() + ", " + ex.Message);
                        ValvoNia.Base.Log.WriteLog(ex, "Fehler beim lesen eines Material für Part, Name: " + Part.Name);
                    }
                }
            }
            // Null stands for every case above in which no material name could be determined.
            return null;
        }



        /// <summary>
        /// Returns the part's surface treatment, selected by IfcConverterOptions.Finish. The source
        /// is either the name of its IfcCovering or a finish property. Painting uses the same
        /// option and sources, so for one part both can receive the same name.
        /// </summary>
        static Treatment Treatment(Cam3D.ProjectStructure.Part Part, IfcFile IfcFile, IfcData IfcData, IfcConverterOptions IfcConverterOptions)
        {
            if (IfcData != null)
            {
                if (IfcData.Project != null)
                {
                    try
                    {
                        // Same part lookup as for the material: only the first id registered under
                        // the part name is used.
                        if (IfcData.PartByNames.ContainsKey(Part.Name) && IfcData.PartByNames[Part.Name].Count > 0)
                        {
                            //Die ID des Teils
                            IfcGloballyUniqueId iD_Finish = IfcData.PartByNames[Part.Name].First();


                            //Finishoption
                            FinishOption finish = IfcConverterOptions.Finish;

                            // ByIfcEntity uses the name of the IfcCovering stored under the part's
                            // id. An unset or empty name gives null, with no fallback to the
                            // property.
                            if (finish == FinishOption.ByIfcEntity)
                            {
                                if (IfcData.Coverings.ContainsKey(iD_Finish) && IfcData.Coverings[iD_Finish] != null)
                                {
                                    IfcCovering covering = IfcData.Coverings[iD_Finish];


                                    IfcLabel? ifcLabel = covering.Name;
                                    // The nullable IfcLabel is unwrapped to a string only when it
                                    // has a value, so an unset Name counts as empty.
                                    if (!string.IsNullOrEmpty(ifcLabel.HasValue ? (string)ifcLabel.Value : null))
                                    {
                                        Treatment treatment = new Treatment();

                                        ifcLabel = covering.Name;
                                        // Unlike the material, no separator or prefix handling is
                                        // applied here; the name is only converted and trimmed.
                                        treatment.Name = Encoding.ToUnicode(ifcLabel.HasValue ? (string)ifcLabel.Value : null).Trim();
                                        treatment.Description = Encoding.ToUnicode(IfcData.ApplicationName);

                                        return treatment;
                                    }

                                }
                            }

                            // ByProperty reads FinishPropertyName within FinishPropertySet on the
                            // part entity. A missing part, a null value or a value that is blank
                            // after trimming gives null, with no covering fallback.
                            if (finish == FinishOption.ByProperty)
                            {
                                if (!string.IsNullOrEmpty(IfcConverterOptions.FinishPropertyName))
                                {
                                    if (IfcData.Parts.ContainsKey(iD_Finish))
                                    {
                                        Xbim.XbimExtensions.SelectTypes.IfcValue ifcValue = IfcData.GetPropertySingleValue(IfcData.Parts[iD_Finish], IfcConverterOptions.FinishPropertyName, IfcConverterOptions.FinishPropertySet);
                                        if (ifcValue != null)
                                        {
                                            // Emptiness is judged on the trimmed text, so a value
                                            // made only of blanks is rejected.
                                            if (!string.IsNullOrEmpty(ifcValue.ToString().Trim()))
                                            {
                                                // The stored name is converted first and trimmed
                                                // afterwards, and Description again holds the
                                                // application name.
                                                return new Treatment()
                                                {
                                                    Name = Encoding.ToUnicode(ifcValue.ToString()).Trim(),
                                                    Description = Encoding.ToUnicode(IfcData.ApplicationName)
                                                };
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Logged to both logs in the same way as a material error; the method then
                        // returns null.
                        IfcFile.AppendLog(ex.GetType() + ", " + ex.Message);
                        ValvoNia.Base.Log.WriteLog(ex, "Fehler beim lesen eines Treatment, Name: " + Part.Name);
                    }
                }
            }
            // Null means neither the covering nor the property produced a usable treatment name.
            return null;
        }

        /// <summary>
        /// Builds a Painting from the same covering name or finish property that Treatment reads.
        /// Both return paths set Thickness to 0, because no thickness value is taken from the IFC
        /// data.
        /// </summary>
        static Painting Painting(Cam3D.ProjectStructure.Part Part, IfcFile IfcFile, IfcData IfcData, IfcConverterOptions IfcConverterOptions)
        {
            if (IfcData != null)
            {
                if (IfcData.Project != null)
                {
                    try
                    {
                        if (IfcData.PartByNames.ContainsKey(Part.Name) && IfcData.PartByNames[Part.Name].Count > 0)
                        {
                            //Die ID des Teils
                            IfcGloballyUniqueId iD_Finish = IfcData.PartByNames[Part.Name].First();


                            //Finishoption
                            FinishOption finish = IfcConverterOptions.Finish;

                            if (finish == FinishOption.ByIfcEntity)
                            {
                                // The covering lookup requires both a registered key and a
                                // non-null entry before the name is read.
                                if (IfcData.Coverings.ContainsKey(iD_Finish) && IfcData.Coverings[iD_Finish] != null)
                                {
                                    IfcCovering covering = IfcData.Coverings[iD_Finish];

                                    IfcLabel? ifcLabel = covering.Name;
                                    // An unset or empty covering name gives null, as in Treatment.
                                    if (!string.IsNullOrEmpty(ifcLabel.HasValue ? (string)ifcLabel.Value : null))
                                    {
                                        Painting painting = new Painting();

                                        ifcLabel = covering.Name;
                                        painting.Name = Encoding.ToUnicode(ifcLabel.HasValue ? (string)ifcLabel.Value : null).Trim();
                                        painting.Description = Encoding.ToUnicode(IfcData.ApplicationName);
                                        painting.Thickness = 0;
                                        return painting;
                                    }
                                }
                            }

                            // ByProperty behaves as in Treatment: the property value is read, and
                            // there is no fallback to the covering entity.
                            if (finish == FinishOption.ByProperty)
                            {
                                if (!string.IsNullOrEmpty(IfcConverterOptions.FinishPropertyName))
                                {
                                    if (IfcData.Parts.ContainsKey(iD_Finish))
                                    {
                                        Xbim.XbimExtensions.SelectTypes.IfcValue ifcValue = IfcData.GetPropertySingleValue(IfcData.Parts[iD_Finish], IfcConverterOptions.FinishPropertyName, IfcConverterOptions.FinishPropertySet);
                                        if (ifcValue != null)
                                        {
                                            if (!string.IsNullOrEmpty(ifcValue.ToString().Trim()))
                                            {
                                                // The name is built exactly as for the treatment,
                                                // and Thickness is fixed at 0.
                                                return new Painting()
                                                {
                                                    Name = Encoding.ToUnicode(ifcValue.ToString()).Trim(),
                                                    Description = Encoding.ToUnicode(IfcData.ApplicationName),
                                                    Thickness = 0
                                                };
                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        IfcFile.AppendLog(ex.GetType() + ", " + ex.Message);
                        // The log message names the painting and the part, so painting failures
                        // can be told apart from treatment failures that come from the same
                        // source.
                        ValvoNia.Base.Log.WriteLog(ex, "Fehler beim lesen eines Painting, Name: " + Part.Name);
                    }
                }
            }
            // Null is returned when no painting name could be found, including after a logged
            // exception.
            return null;
        }
    }
}
