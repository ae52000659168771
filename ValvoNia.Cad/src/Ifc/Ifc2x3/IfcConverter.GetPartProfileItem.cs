/*
 * Turns a part, found by its name in a prepared IfcData, into a profile item and a material type
 * on the CAD side. Both methods map the part name to the first GUID listed for it. They then read
 * the cached geometries, profiles, materials or property values stored under that GUID. The
 * profile method prefers a ready-made profile item; otherwise it classifies the part as plate or
 * beam from its shape and fills length and width from configured properties. The material method
 * picks its source from the converter options. Both return null when IfcData or its Project is
 * null, and both log exceptions instead of rethrowing them.
 */
using Xbim.Ifc2x3.ActorResource;
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.GeometricModelResource;
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.MaterialResource;
using Xbim.Ifc2x3.MeasureResource;
using Xbim.Ifc2x3.ProfileResource;
using Xbim.Ifc2x3.PropertyResource;
using Xbim.Ifc2x3.QuantityResource;
using Xbim.Ifc2x3.RepresentationResource;
using Xbim.Ifc2x3.UtilityResource;
using Xbim.XbimExtensions;
using Xbim.XbimExtensions.SelectTypes;
using System;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
    public static partial class IfcConverter
    {
        /// <summary>
        /// Returns null when ifcData or its Project is null, or when any step throws. A missing
        /// name, an empty GUID list and missing geometry each raise a ConvertIFCException on
        /// purpose, so the catch below logs them with the part name. When OtherGeometries holds an
        /// item, the result of its Clone() is returned, not the cached item itself.
        /// </summary>
        private static PartProfileItem? GetPartProfileItem(Part part, IfcFile ifcFile, IfcData? ifcData, IfcConverterOptions ifcConverterOptions)
        {
            // These stay null unless the matching property name is set in the options; a null
            // value later leaves the dimension at 0.
            IfcValue? lengthValue = null;
            IfcValue? widthValue = null;

            if (ifcData != null && ifcData.Project != null)
            {
                try
                {
                    // Only the first GUID recorded for a name is used, so parts that share a name
                    // resolve to the same element.
                    if (ifcData.PartByNames.ContainsKey(part.Name))
                    {
                        if (ifcData.PartByNames[part.Name].Count > 0)
                        {
                            // Every later lookup in OtherGeometries, Geometries, Profiles and
                            // Parts is keyed by this GUID.
                            var ifcGuid = ifcData.PartByNames[part.Name][0];

                            // A ready-made profile item from OtherGeometries wins over the
                            // shape-based classification below. If its Clone() is not a
                            // PartProfileItem, the code falls through to classification.
                            if (ifcData.OtherGeometries.ContainsKey(ifcGuid))
                            {
                                if (ifcData.OtherGeometries[ifcGuid].GetPartProfileItem() != null)
                                {
                                    var partProfileItem = ifcData.OtherGeometries[ifcGuid].GetPartProfileItem()?.Clone() as PartProfileItem;

                                    if (partProfileItem != null)
                                    {
                                        return partProfileItem;
                                    }
                                }
                            }

                            // A part counts as a plate if any representation item is a faceted
                            // B-rep, or if the profile stored for its GUID is an arbitrary closed
                            // profile or one with voids; anything else is a beam.
                            bool isPlate = false;
                            if (ifcData.Geometries.ContainsKey(ifcGuid))
                            {
                                if (ifcData.Geometries[ifcGuid] != null)
                                {
                                    var ifcShapeRepresentation = ifcData.Geometries[ifcGuid];

                                    if (ifcShapeRepresentation.Items != null)
                                    {
                                        // With no items the loop body never runs and the profile
                                        // is never checked, so the part stays a beam.
                                        foreach (var ifcRepresentationItem in ifcShapeRepresentation.Items)
                                        {
                                            if (ifcRepresentationItem is IfcFacetedBrep)
                                            {
                                                isPlate = true;
                                                break;
                                            }

                                            // This profile check looks at the GUID, not at the
                                            // current item, so it gives the same answer on each
                                            // pass. A non-arbitrary profile just moves on to the
                                            // next item, where a faceted B-rep can still mark a
                                            // plate.
                                            if (ifcData.Profiles.ContainsKey(ifcGuid))
                                            {
                                                if (ifcData.Profiles[ifcGuid] != null)
                                                {
                                                    var ifcProfileDef = ifcData.Profiles[ifcGuid];

                                                    if (ifcProfileDef is not IfcArbitraryClosedProfileDef && ifcProfileDef is not IfcArbitraryProfileDefWithVoids)
                                                    {
                                                        continue;
                                                    }

                                                    isPlate = true;
                                                }
                                            }
                                        }
                                    }

                                    // Reached whenever a non-null shape representation exists,
                                    // whether or not classification marked a plate.
                                    var partProfileItem = new PartProfileItem();

                                    // The property is read from the part element in Parts by its
                                    // name and the given property set; an empty property name
                                    // skips the lookup.
                                    if (!string.IsNullOrEmpty(ifcConverterOptions.PartLengthPropertyName))
                                    {
                                        lengthValue = ifcData.GetPropertySingleValue(ifcData.Parts[ifcGuid], ifcConverterOptions.PartLengthPropertyName, ifcConverterOptions.PartLengthPropertySet);
                                    }

                                    if (!string.IsNullOrEmpty(ifcConverterOptions.PartWidthPropertyName))
                                    {
                                        widthValue = ifcData.GetPropertySingleValue(ifcData.Parts[ifcGuid], ifcConverterOptions.PartWidthPropertyName, ifcConverterOptions.PartWidthPropertySet);
                                    }

                                    if (lengthValue != null)
                                    {
                                        partProfileItem.Length = (ValvoNia.Base.Tools.Math.Round(ifcData.ConvertLengthMeasure(Convert.ToDouble(lengthValue.Value)), ifcConverterOptions.Precision, false));
                                    }
                                    else
                                    {
                                        partProfileItem.Length = 0;
                                    }

                                    // Only plates set Width. Beams keep whatever Width a new
                                    // PartProfileItem starts with, so the width value read above
                                    // has no effect for them.
                                    if (isPlate)
                                    {
                                        partProfileItem.ProfileType = ProfileType.Plate;

                                        if (widthValue != null)
                                        {
                                            partProfileItem.Width = ValvoNia.Base.Tools.Math.Round(ifcData.ConvertLengthMeasure(Convert.ToDouble(widthValue.Value)), ifcConverterOptions.Precision, false);
                                        }
                                        else
                                        {
                                            partProfileItem.Width = 0;
                                        }
                                    }
                                    else
                                    {
                                        partProfileItem.ProfileType = ProfileType.Beam;
                                    }

                                    return partProfileItem;
                                }
                            }

                            // Reached when Geometries has no entry, or only a null entry, for the
                            // GUID.
                            throw new ConvertIFCException("Не могу получить геометрию детали:" + part.Name);
                        }
                        else
                        {
                            // An empty GUID list and a missing name both throw, and the catch
                            // turns each into a log entry and a null result.
                            throw new ConvertIFCException("Не могу найти geometryId для детали:" + part.Name);
                        }
                    }
                    else
                    {
                        throw new ConvertIFCException("Не могу найти geometryId для детали:" + part.Name);
                    }
                }
                catch (Exception ex)
                {
                    // The exception type and message go to the file's own log. The full exception
                    // goes to the general log with the part name and the method signature, and it
                    // is not rethrown.
                    ifcFile.AppendLog(ex.GetType()?.ToString() + " : " + ex.Message);
                    Log.WriteLog(ex, "Проверьте параметры длины и ширины для детали:" + part.Name, "GetPartProfileItem(Part part, IfcFile ifcFile, IfcData? ifcData, IfcConverterOptions ifcConverterOptions)", false);
                }
            }

            return null;
        }

        /// <summary>
        /// Builds a material type for the part from one of three option-driven sources. It gives
        /// null for NoType, for missing data, for a name without the separator, or after any
        /// exception. Every returned MaterialType carries the converted application name of the IFC
        /// data as its Description.
        /// </summary>
        private static MaterialType? GetMaterialType(Part part, IfcFile ifcFile, IfcData? ifcData, IfcConverterOptions ifcConverterOptions)
        {
            if (ifcData != null && ifcData.Project != null)
            {
                try
                {
                    if (ifcData.PartByNames.ContainsKey(part.Name))
                    {
                        if (ifcData.PartByNames[part.Name].Count > 0)
                        {
                            var ifcGuid = ifcData.PartByNames[part.Name][0];

                            // NoType yields no material. ByName takes a name and drops its last
                            // separated segment. ByProperty takes a property value whole.
                            switch (ifcConverterOptions.MaterialType)
                            {
                                case MaterialTypeOption.NoType:
                                    {
                                        break;
                                    }
                                case MaterialTypeOption.ByName:
                                    {
                                        var materialOption = ifcConverterOptions.Material;

                                        // Within ByName, the Material option decides where the
                                        // name comes from: the IFC material assigned to the part,
                                        // or a part property.
                                        if (materialOption != MaterialOption.ByProperty)
                                        {
                                            if (ifcData.Materials.ContainsKey(ifcGuid))
                                            {
                                                if (ifcData.Materials[ifcGuid] != null)
                                                {
                                                    var ifcMaterial = ifcData.Materials[ifcGuid];

                                                    if (!string.IsNullOrEmpty(ifcMaterial.Name) && ifcConverterOptions.MaterialType == MaterialTypeOption.ByName && !string.IsNullOrEmpty(ifcConverterOptions.MaterialNameSeparator.ToString()))
                                                    {
                                                        IfcLabel label = ifcMaterial.Name;

                                                        // Split uses only the first element of the
                                                        // separator, while the pieces are rejoined with the
                                                        // separator's full text.
                                                        var arr = label.ToString().Split(ifcConverterOptions.MaterialNameSeparator[0]);

                                                        if (arr != null)
                                                        {
                                                            if (arr.Length > 0)
                                                            {
                                                                // A name without the separator yields a single piece
                                                                // and no result, so the method returns null rather
                                                                // than the whole name.
                                                                if (arr.Length > 1)
                                                                {
                                                                    string str = string.Empty;

                                                                    // Each piece but the last is appended with the
                                                                    // separator after it, then the final character is
                                                                    // dropped. For S235-JR-01 with separator '-', the
                                                                    // pieces are S235, JR and 01; str becomes S235-JR-
                                                                    // and then S235-JR.
                                                                    for (int i = 0; i < arr.Length - 1; i++)
                                                                    {
                                                                        str += arr[i] + ifcConverterOptions.MaterialNameSeparator.ToString();
                                                                    }

                                                                    // A str of exactly one character is kept unchanged.
                                                                    // For example, -X gives the pieces empty and X, so
                                                                    // str stays -.
                                                                    if (!string.IsNullOrEmpty(str))
                                                                        if (str.Length > 1)
                                                                            str = str.Substring(0, str.Length - 1);

                                                                    // Encoding.ToUnicode runs before Trim, so spaces
                                                                    // around the remaining text are removed after
                                                                    // conversion.
                                                                    return new MaterialType()
                                                                    {
                                                                        Name = Encoding.ToUnicode(str).Trim(),
                                                                        Description = Encoding.ToUnicode(ifcData.ApplicationName)
                                                                    };
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // On the property path, an empty property name or a
                                            // part missing from Parts gives null.
                                            if (!string.IsNullOrEmpty(ifcConverterOptions.MaterialNamePropertyName))
                                            {
                                                if (ifcData.Parts.ContainsKey(ifcGuid))
                                                {
                                                    var ifcValue = ifcData.GetPropertySingleValue(ifcData.Parts[ifcGuid], ifcConverterOptions.MaterialNamePropertyName, ifcConverterOptions.MaterialNamePropertySet);

                                                    if (ifcValue != null)
                                                    {
                                                        if (!string.IsNullOrEmpty(ifcValue.ToString().Trim()))
                                                        {
                                                            if (ifcConverterOptions.MaterialType == MaterialTypeOption.ByName)
                                                            {
                                                                if (!string.IsNullOrEmpty(ifcConverterOptions.MaterialNameSeparator.ToString()))
                                                                {
                                                                    // The value is trimmed before splitting, unlike the
                                                                    // material-name path above, so outer spaces do not
                                                                    // end up in the first or last piece.
                                                                    var arr = ifcValue.ToString().Trim().Split(ifcConverterOptions.MaterialNameSeparator[0]);

                                                                    if (arr != null)
                                                                    {
                                                                        if (arr.Length > 0)
                                                                        {
                                                                            // The same rule as the material-name path applies:
                                                                            // at least two pieces are needed, and the last one
                                                                            // is dropped.
                                                                            if (arr.Length > 1)
                                                                            {
                                                                                string str = string.Empty;

                                                                                for (int i = 0; i < arr.Length - 1; i++)
                                                                                {
                                                                                    str += arr[i] + ifcConverterOptions.MaterialNameSeparator.ToString();
                                                                                }

                                                                                if (!string.IsNullOrEmpty(str))
                                                                                    if (str.Length > 1)
                                                                                        str = str.Substring(0, str.Length - 1);

                                                                                return new MaterialType()
                                                                                {
                                                                                    Name = Encoding.ToUnicode(str).Trim(),
                                                                                    Description = Encoding.ToUnicode(ifcData.ApplicationName)
                                                                                };
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // Leaving the ByName case here means no usable name was
                                        // found, and null is returned.
                                        break;
                                    }
                                case MaterialTypeOption.ByProperty:
                                    {
                                        // The ByProperty path keeps the whole property text
                                        // without splitting; a blank or missing value gives null.
                                        if (!string.IsNullOrEmpty(ifcConverterOptions.MaterialTypePropertyName))
                                        {
                                            if (ifcData.Parts.ContainsKey(ifcGuid))
                                            {
                                                var ifcValue = ifcData.GetPropertySingleValue(ifcData.Parts[ifcGuid], ifcConverterOptions.MaterialTypePropertyName, ifcConverterOptions.MaterialTypePropertySet);

                                                if (ifcValue != null)
                                                {
                                                    if (!string.IsNullOrEmpty(ifcValue.ToString().Trim()))
                                                    {
                                                        // Conversion runs on the untrimmed text, and Trim is
                                                        // applied afterwards.
                                                        return new MaterialType()
                                                        {
                                                            Name = Encoding.ToUnicode(ifcValue.ToString()).Trim(),
                                                            Description = Encoding.ToUnicode(ifcData.ApplicationName)
                                                        };
                                                    }
                                                }
                                            }
                                        }

                                        break;
                                    }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged the same way as in GetPartProfileItem and not
                    // rethrown, so the caller sees only a null material.
                    ifcFile.AppendLog(ex.GetType()?.ToString() + " : " + ex.Message);
                    Log.WriteLog(ex, "Ошибка при получении материала детали:" + part.Name, "GetMaterialType(Part part, IfcFile ifcFile, IfcData? ifcData, IfcConverterOptions ifcConverterOptions)", false);
                }
            }

            // Reached for NoType, for any path that found no usable value, and after a logged
            // exception.
            return null;
        }
    }
}
