/*
 * Collects the property and quantity values of one IFC 2x3 object into the shared properties
 * dictionary, keyed first by the object's global id, then by property set name, then by property
 * name. Values from property sets attached to the object through IsDefinedByProperties are read
 * first, and then the single values from the property sets of its type, reached through
 * IsDefinedBy. Each value is stored under its named set and also under an empty-string key that
 * merges all sets. An existing key is never overwritten, so the first value seen for a name wins,
 * and values set on the object itself take precedence over type values with the same name.
 */
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.MeasureResource;
using Xbim.Ifc2x3.ProductExtension;
using Xbim.Ifc2x3.PropertyResource;
using Xbim.Ifc2x3.QuantityResource;
using Xbim.Ifc2x3.SharedBldgElements;
using Xbim.Ifc2x3.UtilityResource;
using Xbim.IO;
using Xbim.XbimExtensions;
using Xbim.XbimExtensions.SelectTypes;
using ValvoNia.Cad.Ifc;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Macro.MacroManager;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
    internal partial class IfcData : ValvoNia.Cad.Ifc.IfcData
    {
        /// <summary>
        /// Fills properties[ifcObject.GlobalId] and adds nothing to any other object's entry;
        /// calling it again for the same object adds only keys that are still missing.
        /// </summary>
        private void ReadProperties(IfcObject ifcObject)
        {
            // These locals are declared outside the loops and reassigned for every property set;
            // only their value inside the current iteration is meaningful.
            IfcPropertySetDefinition definition = default;
            IfcLabel? label = default;
            string typeSetName = default;

            // A null object, or one whose IsDefinedByProperties is null, returns before any entry
            // is created, so its type property sets are not read either.
            if (ifcObject == null || ifcObject.IsDefinedByProperties == null)
            {
                return;
            }

            IfcGloballyUniqueId globalId = ifcObject.GlobalId;

            // The entry is created before any relation is checked, so an object with no matching
            // property sets still ends up with an empty dictionary.
            if (!properties.ContainsKey(globalId))
            {
                properties.Add(globalId, new Dictionary<string, Dictionary<string, IfcValue>>());
            }

            // Each relation links one property set definition to one or more objects; relations
            // with no objects or no definition are skipped.
            foreach (IfcRelDefinesByProperties relation in ifcObject.IsDefinedByProperties)
            {
                if (relation.RelatedObjects == null || relation.RelatedObjects.Count <= 0)
                {
                    continue;
                }

                if (relation.RelatingPropertyDefinition == null)
                {
                    continue;
                }

                foreach (IfcObject relatedObject in relation.RelatedObjects)
                {
                    // A relation can be shared by several objects, so its definition is read only
                    // when the current object is among them.
                    if (relatedObject.GlobalId != ifcObject.GlobalId)
                    {
                        continue;
                    }

                    // An empty setName means the definition has no usable name; its values then go
                    // only into the merged empty-string bucket.
                    string setName = string.Empty;

                    definition = relation.RelatingPropertyDefinition;

                    label = definition.Name;

                    if (!string.IsNullOrEmpty(label.HasValue ? (string)label.Value : null))
                    {
                        label = definition.Name;

                        setName = label.HasValue ? (string)label.Value : null;
                    }

                    // Named sets get their own inner dictionary; two definitions with the same
                    // name share one dictionary, and the first value for each property name is
                    // kept.
                    if (!string.IsNullOrEmpty(setName))
                    {
                        if (!properties[globalId].ContainsKey(setName))
                        {
                            properties[globalId].Add(setName, new Dictionary<string, IfcValue>());
                        }
                    }

                    // The empty-string bucket holds the values of every set, so a name used in two
                    // sets keeps only the value read first.
                    if (!properties[globalId].ContainsKey(string.Empty))
                    {
                        properties[globalId].Add(string.Empty, new Dictionary<string, IfcValue>());
                    }

                    // Only property sets and element quantities are read; any other kind of
                    // property set definition adds no values.
                    if (definition is IfcPropertySet)
                    {
                        foreach (IfcProperty property in ((IfcPropertySet)definition).HasProperties)
                        {
                            IfcSimpleProperty simpleProperty = property as IfcSimpleProperty;

                            // Single, list and enumerated values are handled; other property
                            // kinds, and properties that are not simple properties, add no values.
                            if (simpleProperty is IfcPropertySingleValue)
                            {
                                IfcPropertySingleValue singleValue = (IfcPropertySingleValue)simpleProperty;

                                // Each value is written under the named set when there is one, and
                                // always under the merged bucket, with the same key in both.
                                if (!string.IsNullOrEmpty(setName))
                                {
                                    if (!properties[globalId][setName].ContainsKey(singleValue.Name))
                                    {
                                        properties[globalId][setName].Add(singleValue.Name, singleValue.NominalValue);
                                    }
                                }

                                if (!properties[globalId][string.Empty].ContainsKey(singleValue.Name))
                                {
                                    properties[globalId][string.Empty].Add(singleValue.Name, singleValue.NominalValue);
                                }
                            }
                            else if (simpleProperty is IfcPropertyListValue)
                            {
                                IfcPropertyListValue listValue = (IfcPropertyListValue)simpleProperty;

                                // An empty or null list adds no key, so a caller looking up its
                                // name finds nothing.
                                if (listValue.ListValues == null || listValue.ListValues.Count <= 0)
                                {
                                    continue;
                                }

                                // A one-element list is stored under the plain property name, like
                                // a single value, so callers need not know it was a list.
                                if (listValue.ListValues.Count == 1)
                                {
                                    if (!string.IsNullOrEmpty(setName))
                                    {
                                        if (!properties[globalId][setName].ContainsKey(listValue.Name))
                                        {
                                            properties[globalId][setName].Add(listValue.Name, listValue.ListValues[0]);
                                        }
                                    }

                                    if (!properties[globalId][string.Empty].ContainsKey(listValue.Name))
                                    {
                                        properties[globalId][string.Empty].Add(listValue.Name, listValue.ListValues[0]);
                                    }
                                }
                                else
                                {
                                    // Longer lists get one key per element, made of the property
                                    // name, the text returned by jm.fwd(37474) and the zero-based
                                    // index; for a list named Ports with three values the keys end
                                    // in 0, 1 and 2, and no key with the plain name Ports is
                                    // added.
                                    for (int index = 0; index < listValue.ListValues.Count; index++)
                                    {
                                        if (!string.IsNullOrEmpty(setName))
                                        {
                                            // The same composed key is built for the named set and
                                            // the merged bucket so that both hold the element
                                            // under identical keys.
                                            if (!properties[globalId][setName].ContainsKey($"{listValue.Name}{jm.fwd(37474)}{index}"))
                                            {
                                                properties[globalId][setName].Add($"{listValue.Name}{jm.fwd(37474)}{index}", listValue.ListValues[index]);
                                            }
                                        }

                                        if (!properties[globalId][string.Empty].ContainsKey($"{listValue.Name}{jm.fwd(37474)}{index}"))
                                        {
                                            properties[globalId][string.Empty].Add($"{listValue.Name}{jm.fwd(37474)}{index}", listValue.ListValues[index]);
                                        }
                                    }
                                }
                            }
                            else if (simpleProperty is IfcPropertyEnumeratedValue)
                            {
                                IfcPropertyEnumeratedValue enumeratedValue = (IfcPropertyEnumeratedValue)simpleProperty;

                                // Enumerated values follow the same rules as lists: empty or null
                                // adds nothing, one value uses the plain name, more values use
                                // indexed keys.
                                if (enumeratedValue.EnumerationValues == null || enumeratedValue.EnumerationValues.Count <= 0)
                                {
                                    continue;
                                }

                                // A single enumeration value is stored under the plain property
                                // name.
                                if (enumeratedValue.EnumerationValues.Count == 1)
                                {
                                    if (!string.IsNullOrEmpty(setName))
                                    {
                                        if (!properties[globalId][setName].ContainsKey(enumeratedValue.Name))
                                        {
                                            properties[globalId][setName].Add(enumeratedValue.Name, enumeratedValue.EnumerationValues[0]);
                                        }
                                    }

                                    if (!properties[globalId][string.Empty].ContainsKey(enumeratedValue.Name))
                                    {
                                        properties[globalId][string.Empty].Add(enumeratedValue.Name, enumeratedValue.EnumerationValues[0]);
                                    }
                                }
                                else
                                {
                                    // Each enumeration value gets a key of name, jm.fwd(37474)
                                    // text and index, in the order of EnumerationValues.
                                    for (int index = 0; index < enumeratedValue.EnumerationValues.Count; index++)
                                    {
                                        if (!string.IsNullOrEmpty(setName))
                                        {
                                            if (!properties[globalId][setName].ContainsKey($"{enumeratedValue.Name}{jm.fwd(37474)}{index}"))
                                            {
                                                properties[globalId][setName].Add($"{enumeratedValue.Name}{jm.fwd(37474)}{index}", enumeratedValue.EnumerationValues[index]);
                                            }
                                        }

                                        if (!properties[globalId][string.Empty].ContainsKey($"{enumeratedValue.Name}{jm.fwd(37474)}{index}"))
                                        {
                                            properties[globalId][string.Empty].Add($"{enumeratedValue.Name}{jm.fwd(37474)}{index}", enumeratedValue.EnumerationValues[index]);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (definition is IfcElementQuantity)
                    {
                        // Element quantities are stored as their measured value under the quantity
                        // name, in the same dictionaries as ordinary properties.
                        foreach (IfcPhysicalQuantity quantity in ((IfcElementQuantity)definition).Quantities)
                        {
                            // Only length, area, volume and weight quantities are read; other
                            // quantity kinds are skipped without a key.
                            if (quantity is IfcQuantityLength)
                            {
                                if (!string.IsNullOrEmpty(setName))
                                {
                                    if (!properties[globalId][setName].ContainsKey(quantity.Name))
                                    {
                                        properties[globalId][setName].Add(quantity.Name, ((IfcQuantityLength)quantity).LengthValue);
                                    }
                                }

                                if (!properties[globalId][string.Empty].ContainsKey(quantity.Name))
                                {
                                    properties[globalId][string.Empty].Add(quantity.Name, ((IfcQuantityLength)quantity).LengthValue);
                                }
                            }
                            else if (quantity is IfcQuantityArea)
                            {
                                if (!string.IsNullOrEmpty(setName))
                                {
                                    if (!properties[globalId][setName].ContainsKey(quantity.Name))
                                    {
                                        properties[globalId][setName].Add(quantity.Name, ((IfcQuantityArea)quantity).AreaValue);
                                    }
                                }

                                if (!properties[globalId][string.Empty].ContainsKey(quantity.Name))
                                {
                                    properties[globalId][string.Empty].Add(quantity.Name, ((IfcQuantityArea)quantity).AreaValue);
                                }
                            }
                            else if (quantity is IfcQuantityVolume)
                            {
                                if (!string.IsNullOrEmpty(setName))
                                {
                                    if (!properties[globalId][setName].ContainsKey(quantity.Name))
                                    {
                                        properties[globalId][setName].Add(quantity.Name, ((IfcQuantityVolume)quantity).VolumeValue);
                                    }
                                }

                                if (!properties[globalId][string.Empty].ContainsKey(quantity.Name))
                                {
                                    properties[globalId][string.Empty].Add(quantity.Name, ((IfcQuantityVolume)quantity).VolumeValue);
                                }
                            }
                            else if (quantity is IfcQuantityWeight)
                            {
                                if (!string.IsNullOrEmpty(setName))
                                {
                                    if (!properties[globalId][setName].ContainsKey(quantity.Name))
                                    {
                                        properties[globalId][setName].Add(quantity.Name, ((IfcQuantityWeight)quantity).WeightValue);
                                    }
                                }

                                if (!properties[globalId][string.Empty].ContainsKey(quantity.Name))
                                {
                                    properties[globalId][string.Empty].Add(quantity.Name, ((IfcQuantityWeight)quantity).WeightValue);
                                }
                            }
                        }
                    }

                    // Once the object has been found in this relation and its definition read, the
                    // remaining related objects are not checked, so the definition is read at most
                    // once per relation.
                    break;
                }
            }

            // Type property sets are read only after all property sets of the object itself, which
            // is what lets the object's own values win on a shared name.
            if (ifcObject.IsDefinedBy != null)
            {
                foreach (IfcRelDefines definedBy in ifcObject.IsDefinedBy)
                {
                    // Only type relations are used here; other IsDefinedBy relations are ignored
                    // in this loop.
                    if (definedBy is IfcRelDefinesByType)
                    {
                        IfcRelDefinesByType relationByType = (IfcRelDefinesByType)definedBy;

                        if (relationByType.RelatedObjects == null || relationByType.RelatedObjects.Count <= 0)
                        {
                            continue;
                        }

                        if (relationByType.RelatingType == null)
                        {
                            continue;
                        }

                        // As with property relations, the type's sets are read only when this
                        // object is among the relation's related objects.
                        foreach (IfcObject typedObject in relationByType.RelatedObjects)
                        {
                            if (typedObject.GlobalId != ifcObject.GlobalId)
                            {
                                continue;
                            }

                            // A type with no property sets contributes nothing and the loop moves
                            // on to the next related object.
                            IfcTypeObject typeObject = relationByType.RelatingType;

                            if (typeObject.HasPropertySets == null || typeObject.HasPropertySets.Count <= 0)
                            {
                                continue;
                            }

                            // Each property set of the type is merged into the same per-object
                            // dictionaries as the object's own sets, not into a separate type
                            // entry.
                            foreach (IfcPropertySetDefinition typeSet in typeObject.HasPropertySets)
                            {
                                // An unnamed type set sends its values only to the merged
                                // empty-string bucket.
                                typeSetName = string.Empty;

                                label = typeSet.Name;

                                if (!string.IsNullOrEmpty(label.HasValue ? (string)label.Value : null))
                                {
                                    label = typeSet.Name;

                                    typeSetName = label.HasValue ? (string)label.Value : null;
                                }

                                if (!string.IsNullOrEmpty(typeSetName))
                                {
                                    if (!properties[globalId].ContainsKey(typeSetName))
                                    {
                                        properties[globalId].Add(typeSetName, new Dictionary<string, IfcValue>());
                                    }
                                }

                                // The merged bucket is created here too, since an object whose own
                                // relations matched nothing may not have it yet.
                                if (!properties[globalId].ContainsKey(string.Empty))
                                {
                                    properties[globalId].Add(string.Empty, new Dictionary<string, IfcValue>());
                                }

                                // From the type, only property sets are read; element quantities
                                // and other definitions attached to the type add nothing.
                                if (typeSet is IfcPropertySet)
                                {
                                    foreach (IfcProperty typeProperty in ((IfcPropertySet)typeSet).HasProperties)
                                    {
                                        // Only single values are taken from type property sets, so
                                        // list and enumerated values defined on a type are not
                                        // stored.
                                        IfcPropertySingleValue typeSingleValue = typeProperty as IfcPropertySingleValue;

                                        if (typeSingleValue == null)
                                        {
                                            continue;
                                        }

                                        if (!string.IsNullOrEmpty(typeSetName))
                                        {
                                            if (!properties[globalId][typeSetName].ContainsKey(typeSingleValue.Name))
                                            {
                                                properties[globalId][typeSetName].Add(typeSingleValue.Name, typeSingleValue.NominalValue);
                                            }
                                        }

                                        // A type value is added to the merged bucket only if no
                                        // earlier set, of the object or of the type, already
                                        // supplied that name.
                                        if (!properties[globalId][string.Empty].ContainsKey(typeSingleValue.Name))
                                        {
                                            properties[globalId][string.Empty].Add(typeSingleValue.Name, typeSingleValue.NominalValue);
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
}
