/*
 * Builds ProductFamily, Product, MaterialType and Material objects for a Part from IFC data
 * already gathered in an IfcData object, following the choices in IfcConverterOptions. Each method
 * returns null unless ifcData and its Project are set. The three lookup methods then map the
 * part's name through ProductsByNames to the first matching product GUID, and that GUID keys both
 * the Products and the Materials dictionaries. Names come from a named property, the product's
 * Name or ObjectType, or the IFC material entity, and are passed through Encoding.ToUnicode and
 * trimmed. With separator '|', the material name "Steel|S275|Painted" gives the material type
 * "Steel|S275" and the material "Painted". Any exception is written to the IfcFile log and to Log,
 * and the method then returns null.
 */
using Xbim;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.ProductExtension;
using Xbim.Ifc2x3.SharedBldgElements;
using Xbim.Ifc2x3.SharedComponentElements;
using Xbim.Ifc2x3.ActorResource;
using Xbim.Ifc2x3.TopologyResource;
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.RepresentationResource;
using Xbim.Ifc2x3.UtilityResource;
using Xbim.Ifc2x3.GeometricModelResource;
using Xbim.XbimExtensions.SelectTypes;
using Xbim.IO;
using Xbim.Ifc2x3.MaterialResource;
using Xbim.Ifc2x3.MeasureResource;
using Xbim.Ifc2x3.QuantityResource;
using System;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Base.Tools;
using System.Security.Cryptography;
using ValvoNia.Base.Enums;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
    public static partial class IfcConverter
    {

        #region Other
        /// <summary>
        /// Picks the family name according to converterOptions.ProductFamily. ByProperty reads the
        /// property named by ProductFamilyPropertyName, passing ProductFamilyPropertySet to the
        /// lookup, and uses its value unchanged. ByName and ByType upper-case the product's Name or
        /// ObjectType. The method returns null when the part name has no products, when the chosen
        /// source is missing or empty, when the option matches no case, or when an exception is
        /// caught.
        /// </summary>
        private static ProductFamily AddProductFamily(Part cmPart, IfcFile ifcFile, IfcData ifcData, IfcConverterOptions converterOptions)
        {
            // Both guards must hold before any lookup. If either fails, the method returns null
            // without writing to either log.
            if (ifcData != null)
            {               
                if (ifcData.Project != null)
                {
                    try
                    {
                        ProductFamilyOption productFamilyOption;
                        IfcGloballyUniqueId ifcGloballyUniqueId;
                        IfcValue ifcPropertySingleValue;

                        // A part name with no entry, or with an empty GUID list, falls through to
                        // the null return without logging.
                        if (ifcData.ProductsByNames.ContainsKey(cmPart.Name))
                        {
                            if (ifcData.ProductsByNames[cmPart.Name].Count > 0)
                            {
                                // Only the first GUID in the list is used. When several products
                                // share the part's name, the family depends on the order of that
                                // list.
                                ifcGloballyUniqueId = ifcData.ProductsByNames[cmPart.Name][0];
                                productFamilyOption = converterOptions.ProductFamily;

                                switch (productFamilyOption)
                                {
                                    // The property value is used as it stands and is not
                                    // upper-cased, unlike the ByName and ByType cases. An empty
                                    // ProductFamilyPropertyName, or a GUID missing from Products,
                                    // ends in null.
                                    case ProductFamilyOption.ByProperty:  

                                        if (!string.IsNullOrEmpty(converterOptions.ProductFamilyPropertyName))
                                        {
                                            if (ifcData.Products.ContainsKey(ifcGloballyUniqueId))
                                            {                                              
                                                ifcPropertySingleValue = ifcData.GetPropertySingleValue(ifcData.Products[ifcGloballyUniqueId], converterOptions.ProductFamilyPropertyName, converterOptions.ProductFamilyPropertySet);
                                                // A value that is only whitespace is rejected here,
                                                // so "  " gives no family. A value such as " Valves
                                                // " passes and is trimmed after ToUnicode.
                                                if (ifcPropertySingleValue != null && !string.IsNullOrEmpty(ifcPropertySingleValue.ToString().Trim()))
                                                {
                                                    return new ProductFamily
                                                    {
                                                        Name = Encoding.ToUnicode(ifcPropertySingleValue.ToString(), null).Trim(),
                                                    };
                                                }
                                            }
                                        }

                                        break;

                                    // Uses the product's own Name, upper-cased before ToUnicode
                                    // and Trim, so "Gate valve" is passed on as "GATE VALVE". A
                                    // null product entry or an empty name gives null.
                                    case ProductFamilyOption.ByName:                                        

                                        if (ifcData.Products.ContainsKey(ifcGloballyUniqueId))
                                        {
                                            if (ifcData.Products[ifcGloballyUniqueId] != null)
                                            {                                               
                                                if (!string.IsNullOrEmpty(ifcData.Products[ifcGloballyUniqueId].Name))
                                                {
                                                    return new ProductFamily
                                                    {
                                                        Name = Encoding.ToUnicode(ifcData.Products[ifcGloballyUniqueId].Name.ToString().ToUpper(), null).Trim(),
                                                    };
                                                }
                                            }
                                        }

                                        break;

                                    // Uses the product's ObjectType, upper-cased in the same way
                                    // as Name. ObjectType is checked against null before its Value
                                    // is read and tested for emptiness.
                                    case ProductFamilyOption.ByType:

                                        if (ifcData.Products.ContainsKey(ifcGloballyUniqueId))
                                        {
                                            if (ifcData.Products[ifcGloballyUniqueId] != null)
                                            {
                                                if (ifcData.Products[ifcGloballyUniqueId].ObjectType != null && ifcData.Products[ifcGloballyUniqueId].ObjectType != null)
                                                {
                                                    if (!string.IsNullOrEmpty(ifcData.Products[ifcGloballyUniqueId].ObjectType.Value.ToString()))
                                                    {
                                                        // The upper-casing happens on the raw ObjectType
                                                        // text, before ToUnicode and the final Trim.
                                                        return new ProductFamily
                                                        {
                                                            Name = Encoding.ToUnicode(ifcData.Products[ifcGloballyUniqueId].ObjectType.Value.ToString().ToUpper(), null).Trim(),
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
                    catch (Exception ex)
                    {
                        // The exception type and message go to the IfcFile's own log, and the full
                        // exception goes to Log together with the part name. Because null is then
                        // returned, callers cannot tell a failed lookup from a missing one.
                        ifcFile.AppendLog(ex.GetType() + (new IfcError.DefaultSpace()).ToString() + ex.Message);
                        Log.WriteLog(ex, new IfcError.SubMethod().ToString() + cmPart.Name + (new IfcError.IfcExceptionOccurredFile()).ToString(), new IfcError.IfcExceptionOccurredDescription().ToString(), false);
                    }
                }
            }
            // Every path that produces no family ends here: failed guards, no matching product, an
            // empty source value, an unmatched option, or a caught exception.
            return null;
        }
        /// <summary>
        /// Creates a Product named after the part itself. Unlike the other methods, it reads no IFC
        /// product data. ifcData and its Project serve only as guards, and the method returns null
        /// when either is null.
        /// </summary>
        private static Product AddProduct(Part cmPart, IfcFile ifcFile, IfcData ifcData, IfcConverterOptions converterOptions)
        {
            if (ifcData != null)
            {
                if (ifcData.Project != null)
                {
                    try
                    {
                        // Only Name is set, taken from cmPart.Name through ToUnicode and Trim. An
                        // exception while building the name is logged below and gives null.
                        return new Product()
                        {
                            Name = Encoding.ToUnicode(cmPart.Name, null).Trim(),
                        };                        
                    }
                    catch (Exception ex)
                    {
                        // Same logging pair as the other methods, with this method's own Log
                        // message objects.
                        ifcFile.AppendLog(ex.GetType() + (new IfcError.DefaultSpace()).ToString() + ex.Message);
                        Log.WriteLog(ex, new IfcError.Method().ToString() + cmPart.Name + new IfcError.IfcExceptionOccurredProductFile().ToString(),
                            new IfcError.IfcExceptionOccurredProductDescription().ToString(), false);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Picks the material type name according to converterOptions.MaterialType. ByProperty
        /// takes the whole value of a configured property. ByName takes a material name, from
        /// either the IFC material entity or a property depending on converterOptions.Material, and
        /// keeps everything before its last separator. The method returns null when the chosen name
        /// is missing, when under ByName the name has no separator or the separator is empty, or
        /// when an exception is caught.
        /// </summary>
        private static MaterialType AddMaterialType(Part cmPart, IfcFile ifcFile, IfcData ifcData, IfcConverterOptions converterOptions)
        {
            if (ifcData != null)
            {
                if (ifcData.Project != null)
                {
                    try
                    {
                        MaterialTypeOption materialTypeOption;
                        IfcGloballyUniqueId ifcGloballyUniqueId;
                        IfcValue ifcMaterialName;

                        // Same name-to-GUID lookup as AddProductFamily: only the first product
                        // listed for the part name is used.
                        if (ifcData.ProductsByNames.ContainsKey(cmPart.Name))
                        {
                            if (ifcData.ProductsByNames[cmPart.Name].Count > 0)
                            {
                                ifcGloballyUniqueId = ifcData.ProductsByNames[cmPart.Name][0];
                                materialTypeOption = converterOptions.MaterialType;

                                switch (materialTypeOption)
                                {
                                    // Reads MaterialTypePropertyName within
                                    // MaterialTypePropertySet. The whole value becomes the type
                                    // name, with no splitting or upper-casing.
                                    case MaterialTypeOption.ByProperty:

                                        if (!string.IsNullOrEmpty(converterOptions.MaterialTypePropertyName))
                                        {
                                            if (ifcData.Products.ContainsKey(ifcGloballyUniqueId))
                                            {                                                
                                                ifcMaterialName = ifcData.GetPropertySingleValue(ifcData.Products[ifcGloballyUniqueId], converterOptions.MaterialTypePropertyName, converterOptions.MaterialTypePropertySet);
                                                // A blank or missing value gives null here; this
                                                // branch has no fallback to the material entity.
                                                if (ifcMaterialName != null && !string.IsNullOrEmpty(ifcMaterialName.ToString().Trim()))
                                                {
                                                    return new MaterialType()
                                                    {
                                                        Name = Encoding.ToUnicode(ifcMaterialName.ToString(), null).Trim(),
                                                        Description = Encoding.ToUnicode(ifcData.ApplicationName),
                                                    };
                                                }
                                            }
                                        }

                                        break;

                                    // The source of the name under ByName is chosen by
                                    // converterOptions.Material, the same option AddMaterial uses.
                                    // A type and a material built from the same options therefore
                                    // split the same string.
                                    case MaterialTypeOption.ByName:

                                        switch (converterOptions.Material)
                                        {
                                            // Reached either directly or through the goto in the
                                            // ByProperty case below. Reads the name of the IFC
                                            // material entity stored for this product's GUID in
                                            // ifcData.Materials.
                                            case MaterialOption.ByIfcEntity:

                                                if (ifcData.Materials.ContainsKey(ifcGloballyUniqueId))
                                                {
                                                    if (ifcData.Materials[ifcGloballyUniqueId] != null)
                                                    {
                                                        if (!string.IsNullOrEmpty(ifcData.Materials[ifcGloballyUniqueId].Name))
                                                        {
                                                            if (materialTypeOption == MaterialTypeOption.ByName)
                                                            {
                                                                // Only the first character of MaterialNameSeparator
                                                                // is used for splitting. With an empty separator,
                                                                // nothing is split and the method returns null.
                                                                if (!string.IsNullOrEmpty(converterOptions.MaterialNameSeparator.ToString()))
                                                                {
                                                                    // The entity name is split as it stands, without
                                                                    // trimming first. Leading or trailing spaces stay
                                                                    // inside the first and last pieces until the final
                                                                    // Trim.
                                                                    string[] separatedItems = ifcData.Materials[ifcGloballyUniqueId].Name.ToString().Split(converterOptions.MaterialNameSeparator[0]);
                                                                    if (separatedItems != null)
                                                                    {
                                                                        if (separatedItems.Length > 0)
                                                                        {
                                                                            // A name without the separator splits into a single
                                                                            // piece and yields no type: "Steel" gives null,
                                                                            // while "Steel|S275" gives "Steel".
                                                                            if (separatedItems.Length > 1)
                                                                            {
                                                                                string materialNameFinal = string.Empty;                                                                               
                                                                                // Rejoins every piece except the last, each followed
                                                                                // by the separator. With '|' and
                                                                                // "Steel|S275|Painted", the pieces "Steel" and
                                                                                // "S275" build "Steel|S275|".
                                                                                for (int i = 0; i < separatedItems.Length - 1; i++)
                                                                                {
                                                                                    materialNameFinal = materialNameFinal + separatedItems[i] + converterOptions.MaterialNameSeparator.ToString();
                                                                                }
                                                                                if (!string.IsNullOrEmpty(materialNameFinal)) // Elimino el ultimo separador incluido
                                                                                {
                                                                                    // Drops exactly one trailing character, the
                                                                                    // separator appended last, so "Steel|S275|" becomes
                                                                                    // "Steel|S275". A one-character result, such as "|"
                                                                                    // built from "|Painted", is left as it is.
                                                                                    if (materialNameFinal.Length > 1)
                                                                                    {
                                                                                        materialNameFinal = materialNameFinal.Substring(0, materialNameFinal.Length - 1);
                                                                                    }                                                                                    
                                                                                }
                                                                                // Description carries ifcData.ApplicationName
                                                                                // through the one-argument ToUnicode overload, the
                                                                                // same value AddMaterial puts on materials.
                                                                                return new MaterialType
                                                                                {
                                                                                    Name = Encoding.ToUnicode(materialNameFinal, null).Trim(),
                                                                                    Description = Encoding.ToUnicode(ifcData.ApplicationName),
                                                                                };
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                break;

                                            // Takes the material name from
                                            // MaterialNamePropertyName within
                                            // MaterialNamePropertySet. It then applies the same
                                            // rule as the entity case: keep every piece but the
                                            // last.
                                            case MaterialOption.ByProperty:

                                                if (!string.IsNullOrEmpty(converterOptions.MaterialNamePropertyName))
                                                {
                                                    if (ifcData.Products.ContainsKey(ifcGloballyUniqueId))
                                                    {
                                                        ifcMaterialName = ifcData.GetPropertySingleValue(ifcData.Products[ifcGloballyUniqueId], converterOptions.MaterialNamePropertyName, converterOptions.MaterialNamePropertySet);
                                                        // A missing value skips straight to the fallback
                                                        // check below, which sends it to the entity case.
                                                        if (ifcMaterialName != null)
                                                        {
                                                            if (!string.IsNullOrEmpty(ifcMaterialName.ToString().Trim()))
                                                            {
                                                                if (materialTypeOption == MaterialTypeOption.ByName)
                                                                {
                                                                    if (!string.IsNullOrEmpty(converterOptions.MaterialNameSeparator.ToString()))
                                                                    {
                                                                        // The value is trimmed before splitting, so "
                                                                        // Steel|S275 " is handled as "Steel|S275" and yields
                                                                        // "Steel".
                                                                        string[] separatedItems = ifcMaterialName.ToString().Trim().Split(converterOptions.MaterialNameSeparator[0]);
                                                                        if (separatedItems != null)
                                                                        {
                                                                            if (separatedItems.Length > 0)
                                                                            {
                                                                                // A non-empty value without the separator produces
                                                                                // no type here. Because the value is not blank, the
                                                                                // check below does not fall back to the entity, and
                                                                                // the method returns null.
                                                                                if (separatedItems.Length > 1)
                                                                                {
                                                                                    string materialNameFinal = string.Empty;

                                                                                    for (int i = 0; i < separatedItems.Length - 1; i++)
                                                                                    {
                                                                                        materialNameFinal = materialNameFinal + separatedItems[i] + converterOptions.MaterialNameSeparator.ToString();
                                                                                    }
                                                                                    if (!string.IsNullOrEmpty(materialNameFinal)) // Elimino el ultimo separador incluido
                                                                                    {
                                                                                        if (materialNameFinal.Length > 1)
                                                                                        {
                                                                                            materialNameFinal = materialNameFinal.Substring(0, materialNameFinal.Length - 1);
                                                                                        }
                                                                                    }
                                                                                    // Built the same way as in the entity case: the
                                                                                    // rejoined pieces lose their last separator, and
                                                                                    // Description is ApplicationName.
                                                                                    return new MaterialType
                                                                                    {
                                                                                        Name = Encoding.ToUnicode(materialNameFinal, null).Trim(),
                                                                                        Description = Encoding.ToUnicode(ifcData.ApplicationName),
                                                                                    };
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        // Only a missing or blank property value falls back
                                                        // to the material entity. A value that is present
                                                        // but has no separator does not.
                                                        if (ifcMaterialName == null || string.IsNullOrEmpty(ifcMaterialName.ToString().Trim()))
                                                        {
                                                            // Jumps to the ByIfcEntity case of the inner switch
                                                            // on converterOptions.Material. The entity name is
                                                            // then split with the same separator, and the result
                                                            // comes from there or is null.
                                                            goto case MaterialOption.ByIfcEntity;
                                                        }
                                                    }
                                                }

                                                break;
                                        }

                                        break;
                                }
                            }
                        }

                       
                    }
                    catch (Exception ex)
                    {
                        // Logs the exception type and message to the IfcFile, and the exception
                        // with the part name to Log, then falls through to return null.
                        ifcFile.AppendLog(ex.GetType() + (new IfcError.DefaultSpace()).ToString() + ex.Message);
                        Log.WriteLog(ex, new IfcError.SubMethodSubMethod().ToString() + cmPart.Name +
                            new IfcError.IfcExceptionOccurredMaterialTypeFile().ToString(),
                            new IfcError.IfcExceptionOccurredMaterialTypeDescription().ToString(), false);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Picks the material name according to converterOptions.Material and keeps the last
        /// separator-delimited piece. This pairs it with AddMaterialType, which keeps the pieces
        /// before that piece. When MaterialNamePrefix is set, Replace removes every occurrence of
        /// it from the name, not only a leading one. Every returned Material carries
        /// ifcData.ApplicationName as its Description.
        /// </summary>
        private static Material AddMaterial(Part cmPart, IfcFile ifcFile, IfcData ifcData, IfcConverterOptions converterOptions)
        {
            if (ifcData != null)
            {
                if (ifcData.Project != null)
                {
                    try
                    {
                        IfcGloballyUniqueId ifcGloballyUniqueId = default;
                        MaterialOption materialOption;

                        // Same lookup as the other methods: a part name without products ends in
                        // null, and only the first GUID is used.
                        if (ifcData.ProductsByNames.ContainsKey(cmPart.Name))
                        {
                            if (ifcData.ProductsByNames[cmPart.Name].Count > 0)
                            {
                                ifcGloballyUniqueId = ifcData.ProductsByNames[cmPart.Name][0];
                                materialOption = converterOptions.Material;

                                // Any option value other than the two cases below leaves the
                                // switch, and the method returns null.
                                switch (materialOption)
                                {
                                    // Uses the IFC material entity linked to the product's GUID.
                                    // Unlike the ByProperty case, this case splits the name
                                    // whatever converterOptions.MaterialType is.
                                    case MaterialOption.ByIfcEntity:

                                        if (ifcData.Materials.ContainsKey(ifcGloballyUniqueId))
                                        {
                                            if (ifcData.Materials[ifcGloballyUniqueId] != null)
                                            {
                                                if (!string.IsNullOrEmpty(ifcData.Materials[ifcGloballyUniqueId].Name))
                                                {
                                                    // With a non-empty separator, the name is always
                                                    // split here. Split returns at least one piece, so a
                                                    // name without the separator comes back whole as its
                                                    // only piece.
                                                    if (!string.IsNullOrEmpty(converterOptions.MaterialNameSeparator.ToString()))
                                                    {
                                                        // Only the first separator character is used. The
                                                        // entity name is not trimmed before splitting; Trim
                                                        // is applied to the chosen last piece instead.
                                                        string[] separatedItems = ifcData.Materials[ifcGloballyUniqueId].Name.ToString().Split(converterOptions.MaterialNameSeparator[0]);
                                                        if (separatedItems != null)
                                                        {
                                                            if (separatedItems.Length > 0)
                                                            {
                                                                // Takes the last piece: with '|',
                                                                // "Steel|S275|Painted" gives "Painted", and "Steel"
                                                                // gives "Steel".
                                                                Material separatedMaterial = new Material
                                                                {
                                                                    Name = Encoding.ToUnicode(separatedItems[separatedItems.Length - 1], null).Trim(),
                                                                    Description = Encoding.ToUnicode(ifcData.ApplicationName),
                                                                };
                                                                // Replace strips the prefix wherever it appears.
                                                                // Prefix "MAT_" turns "MAT_Steel" into "Steel", and
                                                                // "Steel_MAT_X" into "Steel_X".
                                                                if (!string.IsNullOrEmpty(converterOptions.MaterialNamePrefix))
                                                                {
                                                                    separatedMaterial.Name = separatedMaterial.Name.Replace(converterOptions.MaterialNamePrefix, "");
                                                                }
                                                                return separatedMaterial;
                                                            }
                                                        }
                                                    }
                                                    
                                                    // Used when the separator is empty. The whole entity
                                                    // name is cast to string and passed through the
                                                    // one-argument ToUnicode overload without Trim, then
                                                    // the prefix is removed below.
                                                    Material material = new Material
                                                    {
                                                        Name = Encoding.ToUnicode((string)ifcData.Materials[ifcGloballyUniqueId].Name),
                                                        Description = Encoding.ToUnicode(ifcData.ApplicationName),
                                                    };
                                                    if (!string.IsNullOrEmpty(converterOptions.MaterialNamePrefix))
                                                    {
                                                        material.Name = material.Name.Replace(converterOptions.MaterialNamePrefix, "");
                                                    }
                                                    return material;
                                                }
                                            }
                                        }
                                        break;

                                    // Reads the material name from a property. When that value is
                                    // missing or blank, the case falls back to the same entity
                                    // lookup as ByIfcEntity, further down.
                                    case MaterialOption.ByProperty:

                                        if (!string.IsNullOrEmpty(converterOptions.MaterialNamePropertyName))
                                        {
                                            if (ifcData.Products.ContainsKey(ifcGloballyUniqueId))
                                            {
                                                // Same property lookup that AddMaterialType uses
                                                // under MaterialOption.ByProperty, so both start
                                                // from the same raw value.
                                                IfcValue ifcMaterialName = ifcData.GetPropertySingleValue(ifcData.Products[ifcGloballyUniqueId], converterOptions.MaterialNamePropertyName, converterOptions.MaterialNamePropertySet);
                                                if (ifcMaterialName != null)
                                                {
                                                    if (!string.IsNullOrEmpty(ifcMaterialName.ToString().Trim()))
                                                    {
                                                        // The value is split only when MaterialType is
                                                        // ByName; otherwise the whole trimmed value becomes
                                                        // the name. For example, "Steel|S275|Painted" stays
                                                        // whole unless the type is also built by name.
                                                        if (converterOptions.MaterialType == MaterialTypeOption.ByName)
                                                        {
                                                            if (!string.IsNullOrEmpty(converterOptions.MaterialNameSeparator.ToString()))
                                                            {
                                                                // The trimmed value is split on the first separator
                                                                // character, and the last piece becomes the material
                                                                // name, as in the entity case.
                                                                string[] separatedItems = ifcMaterialName.ToString().Trim().Split(converterOptions.MaterialNameSeparator[0]);
                                                                if (separatedItems != null)
                                                                {
                                                                    if (separatedItems.Length > 0)
                                                                    {
                                                                        Material separatedMaterial = new Material
                                                                        {
                                                                            Name = Encoding.ToUnicode(separatedItems[separatedItems.Length - 1], null).Trim(),
                                                                            Description = Encoding.ToUnicode(ifcData.ApplicationName),
                                                                        };
                                                                        if (!string.IsNullOrEmpty(converterOptions.MaterialNamePrefix))
                                                                        {
                                                                            separatedMaterial.Name = separatedMaterial.Name.Replace(converterOptions.MaterialNamePrefix, "");
                                                                        }
                                                                        return separatedMaterial;
                                                                    }
                                                                }
                                                            }
                                                        }

                                                        // Reached when MaterialType is not ByName, or when
                                                        // the separator is empty. The full trimmed property
                                                        // value becomes the name, with the prefix removed
                                                        // below.
                                                        Material material = new Material
                                                        {
                                                            Name = Encoding.ToUnicode(ifcMaterialName.ToString(), null).Trim(),
                                                            Description = Encoding.ToUnicode(ifcData.ApplicationName),
                                                        };
                                                        if (!string.IsNullOrEmpty(converterOptions.MaterialNamePrefix))
                                                        {
                                                            material.Name = material.Name.Replace(converterOptions.MaterialNamePrefix, "");
                                                        }
                                                        return material;
                                                    }
                                                }

                                                // Fallback, reached only when the property value is
                                                // missing or blank, because a usable value has
                                                // already returned above. It repeats the ByIfcEntity
                                                // logic, including the split that ignores
                                                // MaterialType.
                                                if (ifcData.Materials.ContainsKey(ifcGloballyUniqueId))
                                                {
                                                    if (ifcData.Materials[ifcGloballyUniqueId] != null)
                                                    {
                                                        if (!string.IsNullOrEmpty(ifcData.Materials[ifcGloballyUniqueId].Name))
                                                        {
                                                            if (!string.IsNullOrEmpty(converterOptions.MaterialNameSeparator.ToString()))
                                                            {
                                                                // As in the entity case, the name is not trimmed
                                                                // before splitting, and the last piece is trimmed
                                                                // afterwards.
                                                                string[] separatedItems = ifcData.Materials[ifcGloballyUniqueId].Name.ToString().Split(converterOptions.MaterialNameSeparator[0]);
                                                                if (separatedItems != null)
                                                                {
                                                                    if (separatedItems.Length > 0)
                                                                    {
                                                                        Material separatedMaterial = new Material
                                                                        {
                                                                            Name = Encoding.ToUnicode(separatedItems[separatedItems.Length - 1], null).Trim(),
                                                                            Description = Encoding.ToUnicode(ifcData.ApplicationName),
                                                                        };
                                                                        if (!string.IsNullOrEmpty(converterOptions.MaterialNamePrefix))
                                                                        {
                                                                            separatedMaterial.Name = separatedMaterial.Name.Replace(converterOptions.MaterialNamePrefix, "");
                                                                        }
                                                                        return separatedMaterial;
                                                                    }
                                                                }
                                                            }
                                                            
                                                            // Whole entity name, used only when the separator is
                                                            // empty, without Trim.
                                                            Material material = new Material
                                                            {
                                                                Name = Encoding.ToUnicode((string)ifcData.Materials[ifcGloballyUniqueId].Name),
                                                                Description = Encoding.ToUnicode(ifcData.ApplicationName),
                                                            };
                                                            if (!string.IsNullOrEmpty(converterOptions.MaterialNamePrefix))
                                                            {
                                                                material.Name = material.Name.Replace(converterOptions.MaterialNamePrefix, "");
                                                            }
                                                            return material;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        break;
                                }
                            }
                        }                       

                        
                    }
                    catch (Exception ex)
                    {
                        // Same logging pair as the other methods, naming the part. The method then
                        // returns null.
                        ifcFile.AppendLog(ex.GetType() + (new IfcError.DefaultSpace()).ToString() + ex.Message);
                        Log.WriteLog(ex, new IfcError.Method().ToString() + cmPart.Name + new IfcError.IfcExceptionOccurredMaterialFile().ToString(),
                            new IfcError.IfcExceptionOccurredMaterialDescription().ToString(), false);
                    }
                }
            }
            // Returns null to the caller for failed guards, no matching product, no usable name in
            // either source, an unmatched option, or a caught exception.
            return null;
        }
        #endregion

    }
}
