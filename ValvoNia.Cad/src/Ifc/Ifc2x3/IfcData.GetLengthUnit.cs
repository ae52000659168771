using Xbim.Ifc2x3;
using Xbim.Ifc2x3.UtilityResource;
using Xbim.IO;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.ProductExtension;
using Xbim.Ifc2x3.ActorResource;
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.GeometricModelResource;
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.MaterialResource;
using Xbim.Ifc2x3.MeasureResource;
using Xbim.Ifc2x3.PropertyResource;
using Xbim.Ifc2x3.ProfileResource;
using Xbim.Ifc2x3.QuantityResource;
using Xbim.Ifc2x3.TopologyResource;
using Xbim.XbimExtensions.SelectTypes;
using devDept.Graphics;
using devDept.Geometry;
using devDept.Eyeshot;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
    partial class IfcData : ValvoNia.Cad.Ifc.IfcData
    {
        /// <summary>
        /// Resolves the model's length unit and accumulates its scale into lengthFactor. The result is
        /// cached in lengthUnit, so lengthFactor is only multiplied on the first call that reaches a metre unit;
        /// later calls return the cached unit without touching lengthFactor again.
        /// </summary>
        private IfcSIUnit GetLengthUnit(IfcUnit unit = null)
        {
            //If LengthUnit is already processed, return it
            if (lengthUnit != null)
                return lengthUnit;

            //If I didn't pass anything trying from dictionary
            if (unit == null && units != null && units.ContainsKey(IfcUnitEnum.LENGTHUNIT))
                unit = units[IfcUnitEnum.LENGTHUNIT];

            if (unit != null)
            {
                //With is simple, the lenght is already in SI
                if (unit is IfcSIUnit)
                {
                    IfcSIUnit siUnit = (IfcSIUnit)unit;
                    // Only a metre length unit is accepted. Any other SI unit falls through and
                    // the method returns null, leaving lengthUnit unset and lengthFactor unchanged.
                    if(siUnit.Name == IfcSIUnitName.METRE && ((IfcNamedUnit)siUnit).UnitType == IfcUnitEnum.LENGTHUNIT)
                    {
                        lengthUnit = siUnit;
                        // The SI prefix is applied first, then the fixed factor of 1000. For a
                        // MILLIMETRE unit lengthFactor gains 1e-3 * 1000 = 1, and for plain METRE it gains
                        // 1 * 1000 = 1000.
                        this.lengthFactor *= GetPreMultiplier(siUnit);
                        this.lengthFactor *= 1000;
                        return lengthUnit;
                    }
                }
                else if (unit is IfcConversionBasedUnit)
                {
                    IfcConversionBasedUnit conversionUnit = (IfcConversionBasedUnit)unit;

                    // A conversion-based unit is followed only when its name, factor, value
                    // component and unit component are all present. If any one is missing, null is
                    // returned and the factor is not applied.
                    if (!String.IsNullOrEmpty(conversionUnit.Name) && ((IfcNamedUnit)conversionUnit).UnitType == IfcUnitEnum.LENGTHUNIT)
                    {
                        if (conversionUnit.ConversionFactor != null)
                        {
                            if (conversionUnit.ConversionFactor.ValueComponent != null)
                            {
                                if (conversionUnit.ConversionFactor.UnitComponent != null)
                                {
                                    // isLengthUnitMetric ends up false only when the unit name contains "inch" or
                                    // "Inch". Other spellings, such as "INCH", leave it true.
                                    isLengthUnitMetric = true;
                                    if (conversionUnit.Name.ToString().Contains("inch") || conversionUnit.Name.ToString().Contains("Inch"))
                                        isLengthUnitMetric = false;
                                    // The conversion value is multiplied into lengthFactor before recursing
                                    // into the base unit, so nested conversions multiply together.
                                    // For example, a value of 0.0254 over a METRE base gives
                                    // 0.0254 * 1 * 1000 = 25.4.
                                    this.lengthFactor *= Convert.ToDouble((conversionUnit.ConversionFactor.ValueComponent as ExpressType).Value);
                                    // The recursion ends only when it reaches a metre SI unit,
                                    // which sets lengthUnit, or a unit that cannot be used, which gives
                                    // null. If the chain ends in null, the factors already
                                    // multiplied into lengthFactor stay there.
                                    return this.GetLengthUnit(conversionUnit.ConversionFactor.UnitComponent as IfcUnit);
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the decimal scale of the prefix for a metre length unit. It gives 1 for no
        /// prefix, for any unit that is not a metre length unit, and for a prefix value outside the
        /// listed cases.
        /// </summary>
        private double GetPreMultiplier(IfcSIUnit ifcUnit)
        {
            if(ifcUnit.Name == IfcSIUnitName.METRE && ((IfcNamedUnit)ifcUnit).UnitType == IfcUnitEnum.LENGTHUNIT)
            {
                if (ifcUnit.Prefix != null)
                {
                    switch (ifcUnit.Prefix.Value)
                    {
                        case IfcSIPrefix.ATTO:
                            return 1e-18;
                        case IfcSIPrefix.FEMTO:
                            return 1e-15;
                        case IfcSIPrefix.PICO:
                            return 1e-12;
                        case IfcSIPrefix.NANO:
                            return 1e-9;
                        case IfcSIPrefix.MICRO:
                            return 1e-6;
                        case IfcSIPrefix.MILLI:
                            return 1e-3;
                        case IfcSIPrefix.CENTI:
                            return 1e-2;
                        case IfcSIPrefix.DECI:
                            return 1e-1;
                        case IfcSIPrefix.DECA:
                            return 10;
                        case IfcSIPrefix.HECTO:
                            return 1e2;
                        case IfcSIPrefix.KILO:
                            return 1e3;
                        case IfcSIPrefix.MEGA:
                            return 1e6;
                        case IfcSIPrefix.GIGA:
                            return 1e9;
                        case IfcSIPrefix.TERA:
                            return 1e12;
                        case IfcSIPrefix.PETA:
                            return 1e15;
                        case IfcSIPrefix.EXA:
                            return 1e18;
                    }
                }
                else
                    return 1;
            }
            return 1;
        }
        /// <summary>
        /// Works the same way as GetLengthUnit for plane angles. The result is cached in angleUnit, and
        /// conversion factors are multiplied into angleFactor, but no fixed extra factor is applied once
        /// the radian is reached.
        /// </summary>
        private IfcSIUnit GetAngleUnit(IfcUnit unit = null)
        {
            if (angleUnit != null)
                return angleUnit;

            if (unit == null && units != null && units.ContainsKey(IfcUnitEnum.PLANEANGLEUNIT))
                unit = units[IfcUnitEnum.PLANEANGLEUNIT];

            if (unit != null)
            {
                if (unit is IfcSIUnit)
                {
                    IfcSIUnit siUnit = (IfcSIUnit)unit;
                    // Only a radian plane-angle unit ends the search. A degree unit must therefore
                    // arrive as a conversion-based unit whose chain ends in radians.
                    if (siUnit.Name == IfcSIUnitName.RADIAN && ((IfcNamedUnit)siUnit).UnitType == IfcUnitEnum.PLANEANGLEUNIT)
                    {
                        angleUnit = siUnit;
                        return angleUnit;
                    }
                }
                else if (unit is IfcConversionBasedUnit)
                {
                    IfcConversionBasedUnit conversionUnit = (IfcConversionBasedUnit)unit;

                    if (!String.IsNullOrEmpty(conversionUnit.Name) && ((IfcNamedUnit)conversionUnit).UnitType == IfcUnitEnum.PLANEANGLEUNIT)
                    {
                        if (conversionUnit.ConversionFactor != null)
                        {
                            if (conversionUnit.ConversionFactor.ValueComponent != null)
                            {
                                if (conversionUnit.ConversionFactor.UnitComponent != null)
                                {
                                    // The conversion value is multiplied into angleFactor before
                                    // recursing, so the product of every factor in the chain ends
                                    // up in angleFactor.
                                    angleFactor *= Convert.ToDouble((conversionUnit.ConversionFactor.ValueComponent as ExpressType).Value);
                                    return this.GetAngleUnit(conversionUnit.ConversionFactor.UnitComponent as IfcUnit);
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Links each element in assemblies to one assembly and records the pair in assemblyMainParts. Nothing happens
        /// unless assemblies, parts and assemblyParts are all non-empty.
        /// </summary>
        private void FindMainFinal()
        {
            if (assemblies.Count > 0)
            {
                if (parts.Count > 0 && assemblyParts.Count > 0)
                {
                    foreach (IfcElement element in assemblies.Values)
                    {
                        try
                        {
                            bool found = false;
                            // Reading errors with the indexer throws KeyNotFoundException when the
                            // GUID is missing. The catch below turns that into a log entry for
                            // this element rather than stopping the loop.
                            if (errors[element.GlobalId])
                            {
                                if (assemblyParts.ContainsKey(element.GlobalId))
                                {
                                    if ((assemblyParts[element.GlobalId].Count > 0))
                                    {
                                        // Candidate assemblies are tried in list order, and the
                                        // first one that matches the chosen option wins.
                                        foreach (IfcGloballyUniqueId buildingGuid in assemblyParts[element.GlobalId])
                                        {
                                            if (!found)
                                            {
                                                // A candidate whose flag in errors is false is skipped.
                                                // A GUID missing from errors throws and is logged.
                                                if (errors[buildingGuid])
                                                {
                                                    switch (Options.MainPart)
                                                    {
                                                        case MainPartOption.ByType:
                                                            if (buildingParts.ContainsKey(buildingGuid))
                                                            {
                                                                // An element already present in assemblyMainParts is never linked
                                                                // twice, because Dictionary.Add would throw on a
                                                                // duplicate key.
                                                                if (assemblyMainParts.ContainsKey(element.GlobalId))
                                                                    break;
                                                                assemblyMainParts.Add(element.GlobalId, buildingGuid);
                                                                found = true;
                                                                break;
                                                            }
                                                            break;
                                                        case MainPartOption.ByName:
                                                            if (buildingParts.ContainsKey(buildingGuid))
                                                            {
                                                                if (String.IsNullOrEmpty(Options.MainPartName))
                                                                    break;
                                                                if (String.IsNullOrEmpty(buildingParts[buildingGuid].Name))
                                                                    break;
                                                                // The name comparison ignores case by lowering both
                                                                // sides.
                                                                if (buildingParts[buildingGuid].Name.ToString().ToLower() != Options.MainPartName.ToLower())
                                                                    break;
                                                                if (assemblyMainParts.ContainsKey(element.GlobalId))
                                                                    break;
                                                                assemblyMainParts.Add(element.GlobalId, buildingGuid);
                                                                found = true;
                                                                break;
                                                            }
                                                            break;
                                                        case MainPartOption.ByProperty:
                                                            if (buildingParts.ContainsKey(buildingGuid))
                                                            {
                                                                if (String.IsNullOrEmpty(Options.MainPartPropertyName))
                                                                    break;
                                                                var propValue = GetPropertySingleValue(buildingParts[buildingGuid], Options.MainPartPropertyName, options.MainPartPropertySet);
                                                                if (propValue == null)
                                                                    break;
                                                                // The property value counts only if its text equals
                                                                // "true" in any letter case. The first check is
                                                                // already covered by the second.
                                                                if (propValue.ToString() != "true" && propValue.ToString().ToLower() != "true")
                                                                {
                                                                    break;
                                                                }
                                                                if (assemblyMainParts.ContainsKey(element.GlobalId))
                                                                    break;
                                                                assemblyMainParts.Add(element.GlobalId, buildingGuid);
                                                                found = true;
                                                                break;
                                                            }
                                                            break;
                                                        case MainPartOption.ByAssemblyName:
                                                            if (buildingParts.ContainsKey(buildingGuid))
                                                            {
                                                                if (!String.IsNullOrEmpty(buildingParts[buildingGuid].Name) && !String.IsNullOrEmpty(element.Name))
                                                                {
                                                                    // Names are compared by their first space-separated
                                                                    // word, ignoring case. For example, "B12 Beam"
                                                                    // matches "b12 Plate".
                                                                    var nameSplitted = buildingParts[buildingGuid].Name.ToString().Split(' ');
                                                                    var elemntSplitted = element.Name.ToString().Split(' ');
                                                                    if (nameSplitted.Length > 0 && elemntSplitted.Length > 0)
                                                                    {
                                                                        if (nameSplitted[0].ToLower() == elemntSplitted[0].ToLower())
                                                                        {
                                                                            if (!assemblyMainParts.ContainsKey(element.GlobalId))
                                                                            {
                                                                                assemblyMainParts.Add(element.GlobalId, buildingGuid);
                                                                                found = true;

                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            break;
                                                    }
                                                }
                                            }
                                            if (found)
                                                break;
                                        }
                                        // If no candidate matches, an element with exactly one
                                        // assembly is still linked to it. Otherwise the element is
                                        // written to the log as assigned to multiple assemblies,
                                        // even when it has no match among several.
                                        if (!found)
                                        {
                                            List<IfcGloballyUniqueId> buildings = assemblyParts[element.GlobalId];
                                            if (buildings != null && buildings.Count == 1)
                                                assemblyMainParts.Add(element.GlobalId, assemblyParts[element.GlobalId][0]);
                                            else
                                                log += String.Format("The Building Element {0} is assigned to multiple Assemblies{1}", element.GlobalId, Environment.NewLine);
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure is logged with the element's GlobalId and the exception
                            // type and message, and processing continues with the next element.
                            log += String.Format("The Building Element {0} could not be processed{1}", element.GlobalId, Environment.NewLine);
                            log += String.Format("{0}: {1}{2}", ex.GetType(), ex.Message, Environment.NewLine);
                        }
                    }
                }
            }
        }
    }

}
