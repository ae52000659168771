/*
 * Turns the assembly, part and product elements already collected on this class into named groups,
 * gives assemblies drawing names, and links parts and products to their assembly's lot name. The
 * stages run in a fixed order. First, an assembly pass, a part pass and an optional product pass
 * each derive a name per element (from name, tag, property or GUID, with fallbacks) and fill
 * GUID-to-name and name-to-GUID maps. Next, one drawing-naming pass is chosen by
 * Options.DrawingName. Last, a linking pass reads the maps the earlier passes filled. Every pass
 * shares the errors and errorNames maps: an errored element flags its name, and a flagged name
 * blocks every element carrying it in later steps. The naming and drawing loops catch per-element
 * exceptions and append a GUID plus a marker to the log string.
 */
using Xbim.IO;
using Xbim.Ifc2x3.ProductExtension;
using Xbim.Ifc2x3.Kernel;
using Xbim.Ifc2x3.SharedBldgElements;
using Xbim.Ifc2x3.GeometryResource;
using System;
using System.Collections.Generic;
using System.Linq;

using ifc = Xbim.Ifc2x3;
using System.IO;
using ValvoNia.Base;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
    internal partial class IfcData : ValvoNia.Cad.Ifc.IfcData
    {
        /// <summary>
        /// Between a lot name and the occurrence number when ExplodeQuantities is on ("B1_0").
        /// </summary>
        private const string InfoQuantityExplodeNameSeparator = "_";

        /// <summary>
        /// Groups assembly, part and product elements under names, then assigns drawing names and
        /// links parts and products to their assemblies. Runs only when both assemblies and
        /// parts are non-empty; otherwise nothing is filled and nothing is logged. Every
        /// per-element failure is appended to log and the loop moves on, so one bad element never
        /// stops the rest.
        /// </summary>
        private void AssignGroupNames()
        {
            // The five lists collect names met while walking up the spatial structure from one
            // assembly. Each is filled from one kind of structure: Element from spaces, Space from
            // building storeys, BuildingStorey from buildings, Building from sites, Model from the
            // project.
            List<string> nomenclatureCodePartSpatialStructureModel;
            List<string> nomenclatureCodePartSpatialStructureBuilding;
            List<string> nomenclatureCodePartSpatialStructureBuildingStorey;
            List<string> nomenclatureCodePartSpatialStructureSpace;
            List<string> nomenclatureCodePartSpatialStructureElement;
            // Cursor for that walk: it starts at the structure that contains the assembly and
            // moves to the parent recorded in the matching RelAggregates map at each step.
            Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId ifc_spatial_structure_head;
            // is_part_assign_ok ends the walk once the project is reached; is_assign_false records
            // that the walk stopped at a GUID no map knows, which leaves the drawing name empty
            // for that assembly.
            bool is_part_assign_ok;
            bool is_assign_false;
            // Shared by the assembly pass and the two property-based drawing lookups; each use
            // assigns it before reading it, so no element carries over from one pass to the next.
            Xbim.Ifc2x3.ProductExtension.IfcElement productIfcElementlot;

            if (assemblies.Count > 0)
            {
                if (parts.Count > 0)
                {
                    // Assembly pass. For each element it derives an id by the chosen option with
                    // fallbacks, records the GUID under that id in assemblyByNumbers, and forms
                    // the lot name, adding the explode index when that is on. It then stores the
                    // GUID in assemblyNames, assemblyByNames and assemblyNumbers, but only if
                    // neither the element nor its lot name is flagged.
                    foreach (Xbim.Ifc2x3.ProductExtension.IfcElement productIfcElement in assemblies.Values)
                    {
                        // The try covers one element, so an exception such as a missing errors
                        // entry costs only that element; anything written to the maps before the
                        // throw stays there.
                        try
                        {
                            string part_id = string.Empty;

                            // An AssemblyName value outside the four cases leaves part_id empty,
                            // which sends the element to the GUID fallback below.
                            switch (Options.AssemblyName)
                            {
                                case AssemblyNameOption.ByName:
                                    // ByName uppercases and trims, so " b1 " and "B1" both become
                                    // "B1" and land in the same lot.
                                    if (!string.IsNullOrEmpty(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).Name))
                                    {
                                        part_id = ((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).Name.ToString().ToUpper().Trim();
                                    }

                                    break;
                                case AssemblyNameOption.ByTag:

                                    // ByTag uses the tag text as is, without case folding; only
                                    // the Name fallback is uppercased and trimmed, and that
                                    // fallback first logs the element with the fw2 marker.
                                    if (productIfcElement.Tag.HasValue)
                                    {
                                        part_id = productIfcElement.Tag.ToString();

                                    }

                                    if (string.IsNullOrEmpty(part_id))
                                    {
                                        log += $"guid {((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString()} {"fw2"}" + System.Environment.NewLine;
                                        if (!string.IsNullOrEmpty(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).Name))
                                        {
                                            part_id = ((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).Name.ToString().ToUpper().Trim();
                                        }
                                    }

                                    break;
                                case AssemblyNameOption.ByProperty:
                                    // With no property name configured, neither the lookup nor its
                                    // Name fallback runs, so part_id stays empty and the GUID
                                    // fallback below names the assembly instead.
                                    if (!string.IsNullOrEmpty(Options.AssemblyNamePropertyName))
                                    {
                                        // The property value found by name and set is turned to
                                        // text with ToString; a null result leaves part_id empty
                                        // and triggers the fw3 Name fallback.
                                        var value_part_name = GetPropertySingleValue(productIfcElement, Options.AssemblyNamePropertyName, options.AssemblyNamePropertySet);
                                        if (value_part_name != null)
                                        {
                                            part_id = value_part_name.ToString();
                                        }

                                        if (string.IsNullOrEmpty(part_id))
                                        {
                                            log += $"guid {((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString()} {"fw3"}" + System.Environment.NewLine;
                                            if (!string.IsNullOrEmpty(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).Name))
                                            {
                                                part_id = ((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).Name.ToString().ToUpper().Trim();
                                            }
                                        }
                                    }
                                    break;
                                case AssemblyNameOption.ByGuid:
                                    // The comparison against a GUID built from a null string is
                                    // the emptiness test here; only a GlobalId that differs from
                                    // it is taken as the id, otherwise the fw4 Name fallback runs.
                                    if (((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId != ((Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId)(string)null))
                                    {
                                        part_id = ((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString();
                                    }
                                    if (string.IsNullOrEmpty(part_id))
                                    {
                                        log += $"guid {((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString()} {"fw4"}" + System.Environment.NewLine;
                                        if (!string.IsNullOrEmpty(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).Name))
                                        {
                                            part_id = ((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).Name.ToString().ToUpper().Trim();
                                        }
                                    }

                                    break;

                            }

                            // Last resort for every option: log fw5 and use the GUID text. Only
                            // when that text is empty too does part_id stay empty, so the element
                            // reaches the final else branch and is logged with no marker.
                            if (string.IsNullOrEmpty(part_id))
                            {
                                log += $"guid {((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString()} {"fw5"}" + System.Environment.NewLine;
                                if (!string.IsNullOrEmpty(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString()))
                                {
                                    part_id = ((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString();
                                }

                            }

                            // Every path inside this block ends in continue, so nothing after it
                            // runs for an element that has an id.
                            if (!string.IsNullOrEmpty(part_id))
                            {
                                // assemblyByNumbers collects every element per id, including
                                // skipped ones, so the explode index counts skipped elements too
                                // and their numbers are not reused.
                                if (!assemblyByNumbers.ContainsKey(part_id))
                                {
                                    assemblyByNumbers.Add(part_id, new List<Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId>());
                                }

                                // The Contains check keeps one entry per GUID under an id, so the
                                // same element seen twice is not added twice.
                                if (!assemblyByNumbers[part_id].Contains(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId))
                                {
                                    assemblyByNumbers[part_id].Add(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId);
                                }

                                // Same element under the variable that the gate and the storage
                                // steps below read.
                                productIfcElementlot = (Xbim.Ifc2x3.ProductExtension.IfcElement)productIfcElement;

                                string model_lot_name = (string)part_id.Clone();
                                if (options.ExplodeQuantities)
                                {
                                    // The explode index is the list size minus one after this
                                    // element was added. Three assemblies with id "B1" become
                                    // "B1_0", "B1_1" and "B1_2". Without ExplodeQuantities, all
                                    // three share "B1" and one assemblyByNames group.
                                    model_lot_name = $"{model_lot_name}{InfoQuantityExplodeNameSeparator}{assemblyByNumbers[part_id].Count - 1}";
                                }

                                // Registering the lot name as unflagged first ensures the
                                // errorNames indexer further down finds a key; an existing entry,
                                // true or false, is left as it is, so an earlier flag survives.
                                if (!errorNames.ContainsKey(model_lot_name)) { errorNames.Add(model_lot_name, false); }

                                // errors is read with the indexer, so every assembly
                                // element must already have an entry; a missing key throws
                                // KeyNotFoundException, which the catch below logs as "catch" for
                                // this element only.
                                if (errors[((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElementlot).GlobalId] == false)
                                {

                                    // A lot name flagged earlier sends this element to the
                                    // flagging block as well, even though the element itself has
                                    // no error.
                                    if (errorNames[model_lot_name] == false)
                                    {
                                        // In technical debug mode a non-empty AssemblyNameFilter
                                        // keeps only assemblies whose id matches it, ignoring case
                                        // and surrounding spaces. The rest are dropped after being
                                        // counted in assemblyByNumbers, so the surviving explode
                                        // numbers keep their original positions.
                                        if (ValvoNia.Base.Variables.IsModeDebugTech == true &&
                                            !string.IsNullOrEmpty(Options.AssemblyNameFilter))
                                        {
                                            if (Options.AssemblyNameFilter.Trim().ToLower() !=
                                                part_id.Trim().ToLower())
                                            {
                                                continue;
                                            }
                                        }

                                        // First naming of this GUID: its lot name goes into
                                        // assemblyNames and the GUID joins that name's
                                        // assemblyByNames list.
                                        if (!assemblyNames.ContainsKey(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElementlot).GlobalId))
                                        {
                                            assemblyNames.Add(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElementlot).GlobalId, model_lot_name);

                                            if (!assemblyByNames.ContainsKey(model_lot_name))
                                            {
                                                assemblyByNames.Add(model_lot_name, new List<Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId>());
                                            }

                                            if (!assemblyByNames[model_lot_name].Contains(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElementlot).GlobalId))
                                            {
                                                assemblyByNames[model_lot_name].Add(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElementlot).GlobalId);
                                            }

                                            // assemblyNumbers may already hold this GUID even
                                            // though the lot name was new; the earlier id is kept.
                                            if (assemblyNumbers.ContainsKey(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElementlot).GlobalId)) { continue; }
                                            // assemblyNumbers keeps the bare id without the
                                            // explode suffix, so "B1_1" in assemblyNames pairs
                                            // with "B1" here.
                                            assemblyNumbers.Add(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElementlot).GlobalId, part_id);
                                            continue;
                                        }

                                        // A GUID that already has a lot name is only logged with
                                        // the assigned marker; its lot name is not flagged, so the
                                        // repeat leaves the rest of the group untouched.
                                        log += $"guid {((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString()} {"assigned"}" + System.Environment.NewLine;
                                        continue;
                                    }
                                }

                                // Reached when the element or its lot name is skipped. Marking the
                                // name true makes later elements sharing it fall through here as
                                // well, so a single skipped element excludes the whole name group
                                // from this point on. Elements grouped under the name before the
                                // skip stay in assemblyByNames.
                                if (errorNames.ContainsKey(model_lot_name))
                                {
                                    errorNames[model_lot_name] = true;
                                }
                                else
                                {
                                    errorNames.Add(model_lot_name, true);
                                }

                                continue;

                            }
                            else
                            {
                                // Reached only when even the GUID text is empty; the element gets
                                // no name, and the log line carries only its GUID.
                                log += $"guid {((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString()}" + System.Environment.NewLine;
                            }
                        }
                        catch (Exception ex)
                        {
                            // The log gets the GUID with the catch marker, then the exception type
                            // and message on a second line, and the loop goes on with the next
                            // assembly.
                            log += $"guid {((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString()} {"catch"}" + System.Environment.NewLine;
                            log += $"{ex.GetType()} {ex.Message}" + System.Environment.NewLine;
                        }
                    }

                    // Parts follow the same scheme as assemblies, but names keep their case and
                    // spacing, fallbacks log no marker, and no debug filter applies. They share
                    // errorNames with assemblies, so an assembly and a part with the same lot
                    // name skip each other.
                    foreach (Xbim.Ifc2x3.ProductExtension.IfcElement productIfcElement in parts.Values)
                    {
                        try
                        {
                            string part_id = string.Empty;
                            string model_lot_name = string.Empty;

                            // A PartName value outside the four cases leaves part_id empty and
                            // goes to the GUID fallback.
                            switch (Options.PartName)
                            {
                                case PartNameOption.ByName:
                                    if (!string.IsNullOrEmpty(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).Name))
                                    {
                                        // Parts keep the Name exactly: "b1" and "B1" become two
                                        // different part groups, while the same two names on
                                        // assemblies would merge into "B1".
                                        part_id = ((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).Name.ToString();
                                    }

                                    break;
                                case PartNameOption.ByTag:

                                    // ByTag fallback: an empty tag logs the GUID and then tries
                                    // the raw Name.
                                    if (productIfcElement.Tag.HasValue)
                                    {
                                        part_id = productIfcElement.Tag.ToString();

                                    }

                                    if (string.IsNullOrEmpty(part_id))
                                    {
                                        log += $"guid {((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString()}" + System.Environment.NewLine;
                                        if (!string.IsNullOrEmpty(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).Name))
                                        {
                                            part_id = ((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).Name.ToString();
                                        }
                                    }

                                    break;
                                case PartNameOption.ByProperty:
                                    // Without a configured property name, no lookup runs and the
                                    // GUID fallback below names the part.
                                    if (!string.IsNullOrEmpty(Options.PartNamePropertyName))
                                    {
                                        var value_part_name = GetPropertySingleValue(productIfcElement, Options.PartNamePropertyName, options.PartNamePropertySet);
                                        if (value_part_name != null)
                                        {
                                            part_id = value_part_name.ToString();
                                        }

                                        if (string.IsNullOrEmpty(part_id))
                                        {
                                            log += $"guid {((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString()}" + System.Environment.NewLine;
                                            if (!string.IsNullOrEmpty(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).Name))
                                            {
                                                part_id = ((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).Name.ToString();
                                            }
                                        }
                                    }
                                    break;
                                case PartNameOption.ByGuid:
                                    // Same null-GUID test as in the assembly pass; failing it
                                    // falls back to the raw Name.
                                    if (((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId != ((Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId)(string)null))
                                    {
                                        part_id = ((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString();
                                    }
                                    if (string.IsNullOrEmpty(part_id))
                                    {
                                        log += $"guid {((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString()}" + System.Environment.NewLine;
                                        if (!string.IsNullOrEmpty(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).Name))
                                        {
                                            part_id = ((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).Name.ToString();
                                        }
                                    }

                                    break;

                            }

                            // Final GUID fallback for parts; only an empty GUID text leaves the
                            // part unnamed.
                            if (string.IsNullOrEmpty(part_id))
                            {
                                log += $"guid {((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString()}" + System.Environment.NewLine;
                                if (!string.IsNullOrEmpty(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString()))
                                {
                                    part_id = ((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString();
                                }

                            }

                            if (!string.IsNullOrEmpty(part_id))
                            {
                                // partByNumbers counts parts per bare id apart from
                                // assemblyByNumbers, so a part and an assembly both called "B1"
                                // each start at index 0. With explode on, both get "B1_0" and so
                                // share one errorNames entry.
                                if (!partByNumbers.ContainsKey(part_id))
                                {
                                    partByNumbers.Add(part_id, new List<Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId>());
                                }

                                if (!partByNumbers[part_id].Contains(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId))
                                {
                                    partByNumbers[part_id].Add(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId);
                                }

                                model_lot_name = (string)part_id.Clone();
                                if (options.ExplodeQuantities)
                                {
                                    // Same explode numbering as for assemblies, counted within
                                    // partByNumbers.
                                    model_lot_name = $"{model_lot_name}{InfoQuantityExplodeNameSeparator}{partByNumbers[part_id].Count - 1}";
                                }

                                // Ensures the key for the check below; a name flagged in the
                                // assembly pass stays flagged, which blocks every part carrying
                                // it.
                                if (!errorNames.ContainsKey(model_lot_name)) { errorNames.Add(model_lot_name, false); }

                                // Every part GUID needs an entry in errors; a missing one
                                // throws and is logged as "catch".
                                if (!errors[((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId])
                                {

                                    // Only unflagged lot names are stored; a flagged name, or an
                                    // errored part, falls through to the flagging block below.
                                    if (!errorNames[model_lot_name])
                                    {
                                        // First naming of this part GUID: partNames maps it to the
                                        // lot name and partByNames groups it under that name.
                                        if (!partNames.ContainsKey(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId))
                                        {
                                            partNames.Add(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId, model_lot_name);

                                            if (!partByNames.ContainsKey(model_lot_name))
                                            {
                                                partByNames.Add(model_lot_name, new List<Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId>());
                                            }

                                            if (!partByNames[model_lot_name].Contains(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId))
                                            {
                                                partByNames[model_lot_name].Add(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId);
                                            }

                                            // partNumbers holds the bare id; an entry already
                                            // present for the GUID is kept, and the part still
                                            // counts as named.
                                            if (!partNumbers.ContainsKey(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId))
                                            {
                                                partNumbers.Add(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId, part_id);
                                            }
                                            continue;
                                        }

                                        // A part GUID named before is logged with the exists
                                        // marker and leaves its lot name unflagged.
                                        log += $"guid {((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString()} {"exists"}" + System.Environment.NewLine;
                                        continue;
                                    }
                                }

                                if (errorNames.ContainsKey(model_lot_name))
                                {
                                    // Flagging for parts: the linking pass later skips every part
                                    // and assembly whose lot name equals this text.
                                    errorNames[model_lot_name] = true;
                                }
                                else
                                {
                                    errorNames.Add(model_lot_name, true);
                                }

                                continue;

                            }
                            else
                            {
                                // Unnamed part: only its GUID is logged.
                                log += $"guid {((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString()}" + System.Environment.NewLine;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Per-part catch; the pass continues with the next part.
                            log += $"guid {((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString()} {"catch"}" + System.Environment.NewLine;
                            log += $"{ex.GetType()} {ex.Message}" + System.Environment.NewLine;
                        }
                    }

                    // Products are optional; the null check lets this pass run only when
                    // products exists and has entries.
                    if (products?.Count > 0)
                    {
                        // Product pass. Like parts, it keeps names as they are, but it keeps no
                        // per-id count, no numbers map and no explode suffix.
                        foreach (Xbim.Ifc2x3.ProductExtension.IfcElement productIfcElement in products.Values)
                        {
                            try
                            {

                                // Products are named without explosion numbering, so every product
                                // with the same name shares one group in productsByNames.
                                string part_name = string.Empty;
                                // A ProductName value outside the four cases leaves part_name
                                // empty for the GUID fallback.
                                switch (Options.ProductName)
                                {
                                    case ProductNameOption.ByName:
                                    if (!string.IsNullOrEmpty(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).Name))

                                    {
                                        part_name = ((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).Name.ToString();
                                    }

                                    break;
                                    case ProductNameOption.ByTag:

                                    if (productIfcElement.Tag.HasValue)
                                    {
                                        part_name = productIfcElement.Tag.ToString();

                                    }


                                    // Empty tag: log the GUID, then try the raw Name.
                                    if (string.IsNullOrEmpty(part_name))
                                    {
                                        log += $"guid {((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString()}" + System.Environment.NewLine;
                                        if (!string.IsNullOrEmpty(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).Name))
                                        {
                                            part_name = ((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).Name.ToString();
                                        }
                                    }

                                    break;
                                    case ProductNameOption.ByProperty:
                                    // No configured property name means no lookup; the GUID
                                    // fallback names the product.
                                    if (!string.IsNullOrEmpty(Options.ProductNamePropertyName))
                                    {
                                        var value_part_name = GetPropertySingleValue(productIfcElement, Options.ProductNamePropertyName, options.ProductNamePropertySet);
                                        if (value_part_name != null)
                                        {
                                            part_name = value_part_name.ToString();
                                        }

                                        if (string.IsNullOrEmpty(part_name))
                                        {
                                            log += $"guid {((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString()}" + System.Environment.NewLine;
                                            if (!string.IsNullOrEmpty(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).Name))
                                            {
                                                part_name = ((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).Name.ToString();
                                            }
                                        }
                                    }
                                    break;
                                    case ProductNameOption.ByGuid:
                                    // Same null-GUID test as in the other passes.
                                    if (((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId != ((Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId)(string)null))
                                    {
                                        part_name = ((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString();
                                    }
                                    if (string.IsNullOrEmpty(part_name))
                                    {
                                        log += $"guid {((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString()}" + System.Environment.NewLine;
                                        if (!string.IsNullOrEmpty(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).Name))
                                        {
                                            part_name = ((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).Name.ToString();
                                        }
                                    }

                                    break;

                                }

                                // Final fallback to the GUID text; an empty result reaches the
                                // else branch, which only logs.
                                if (string.IsNullOrEmpty(part_name))
                                {
                                    log += $"guid {((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString()}" + System.Environment.NewLine;
                                    if (!string.IsNullOrEmpty(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString()))
                                    {
                                        part_name = ((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString();
                                    }

                                }

                                if (!string.IsNullOrEmpty(part_name))
                                {
                                    // Products share errorNames with assemblies and parts, so a
                                    // product named like a skipped lot is refused, and vice versa.
                                    if (!errorNames.ContainsKey(part_name))
                                    {
                                        errorNames.Add(part_name, false);
                                    }


                                    // errors is indexed directly, so each product GUID needs an
                                    // entry there; a missing one throws and is logged with the
                                    // catch marker.
                                    if (!errors[((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId])
                                    {

                                        if (!errorNames[part_name])
                                        {


                                            // First naming of this product GUID; later products
                                            // with the same name join the same productsByNames
                                            // list.
                                            if (!productNames.ContainsKey(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId))
                                            {
                                                productNames.Add(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId, part_name);

                                                if (!productsByNames.ContainsKey(part_name))
                                                {
                                                    productsByNames.Add(part_name, new List<Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId>());
                                                }

                                                if (!productsByNames[part_name].Contains(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId))
                                                {
                                                    productsByNames[part_name].Add(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId);
                                                }

                                                continue;
                                            }

                                            // GUID already named: it is logged as exists and its
                                            // name is not flagged.
                                            log += $"guid {((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString()} {"exists"}" + System.Environment.NewLine;
                                            continue;

                                        }
                                    }

                                    if (errorNames.ContainsKey(part_name))
                                    {
                                        // Flagging for products: this name now blocks later
                                        // products and, in the linking pass, any assembly or part
                                        // lot with the same text.
                                        errorNames[part_name] = true;
                                    }
                                    else
                                    {
                                        errorNames.Add(part_name, true);
                                    }


                                    continue;

                                }
                                else
                                {
                                    // Product left unnamed; only its GUID is logged.
                                    log += $"guid {((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString()}" + System.Environment.NewLine;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Per-product catch; the pass continues with the next product.
                                log += $"guid {((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElement).GlobalId.ToString()} {"catch"}" + System.Environment.NewLine;
                                log += $"{ex.GetType()} {ex.Message}" + System.Environment.NewLine;
                            }
                        }
                    }

                    // Only one drawing naming mode runs. Each fills assemblyDrawingNames,
                    // assemblyByDrawingNames and drawingDescriptions, keeping the first value written for a
                    // key.
                    if (Options.DrawingName == DrawingNameOption.BySpatialStructure)
                    {
                        // assembliesRelContainedInSpatialStructure maps an assembly GUID to the
                        // GUID of the structure that contains it; when it is empty, no assembly
                        // gets a spatial drawing name.
                        if (assembliesRelContainedInSpatialStructure.Count > 0)
                        {
                            foreach (Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId model_name in assembliesRelContainedInSpatialStructure.Keys)
                            {
                                try
                                {

                                    // Fresh lists for each assembly, so a name found for one
                                    // assembly never appears in the next one's drawing name.
                                    nomenclatureCodePartSpatialStructureModel = new List<string>();
                                    nomenclatureCodePartSpatialStructureBuilding = new List<string>();
                                    nomenclatureCodePartSpatialStructureBuildingStorey = new List<string>();
                                    nomenclatureCodePartSpatialStructureSpace = new List<string>();
                                    nomenclatureCodePartSpatialStructureElement = new List<string>();

                                    // The walk starts at the containing structure, with both flags
                                    // reset for this assembly.
                                    ifc_spatial_structure_head = assembliesRelContainedInSpatialStructure[model_name];
                                    is_part_assign_ok = false;
                                    is_assign_false = false;

                                    // Each step matches the cursor against spaces, building
                                    // storeys, buildings and sites, in that order, records the
                                    // name and climbs to the parent. Reaching the project ends the
                                    // walk, and a GUID that matches none of them stops it with a
                                    // failure. Because inner structures are met first, each list
                                    // holds names from the innermost outward.
                                    while (!is_part_assign_ok)
                                    {
                                        // A space counts only if it is in both spacesRelAggregates
                                        // and spaces; its name goes into the Element list.
                                        if (spacesRelAggregates.Count > 0 && spacesRelAggregates.ContainsKey(ifc_spatial_structure_head) && spaces.ContainsKey(ifc_spatial_structure_head))
                                        {
                                            nomenclatureCodePartSpatialStructureElement.Add(
                                                ((Xbim.Ifc2x3.Kernel.IfcRoot)spaces[ifc_spatial_structure_head]).Name);

                                            ifc_spatial_structure_head = spacesRelAggregates[ifc_spatial_structure_head];
                                            continue;
                                        }

                                        // Storey step: the name goes into the Space list and the
                                        // cursor moves to the storey's parent.
                                        if (buildingStoreysRelAggregates.Count > 0)
                                        {
                                            if (buildingStoreysRelAggregates.ContainsKey(ifc_spatial_structure_head))
                                            {
                                                if (buildingStoreys.ContainsKey(ifc_spatial_structure_head))
                                                {
                                                    nomenclatureCodePartSpatialStructureSpace.Add(
                                                        ((Xbim.Ifc2x3.Kernel.IfcRoot)buildingStoreys[ifc_spatial_structure_head]).Name);

                                                    ifc_spatial_structure_head = buildingStoreysRelAggregates[ifc_spatial_structure_head];
                                                    continue;
                                                }
                                            }
                                        }

                                        // Building step: the name goes into the BuildingStorey
                                        // list.
                                        if (buildingsRelAggregates.Count > 0)
                                        {
                                            if (buildingsRelAggregates.ContainsKey(ifc_spatial_structure_head))
                                            {
                                                if (buildings.ContainsKey(ifc_spatial_structure_head))
                                                {
                                                    nomenclatureCodePartSpatialStructureBuildingStorey.Add(
                                                        ((Xbim.Ifc2x3.Kernel.IfcRoot)buildings[ifc_spatial_structure_head]).Name);

                                                    ifc_spatial_structure_head = buildingsRelAggregates[ifc_spatial_structure_head];
                                                    continue;
                                                }
                                            }
                                        }

                                        // Site step: the name goes into the Building list.
                                        if (sitesRelAggregates.Count > 0)
                                        {
                                            if (sitesRelAggregates.ContainsKey(ifc_spatial_structure_head))
                                            {
                                                if (sites.ContainsKey(ifc_spatial_structure_head))
                                                {
                                                    nomenclatureCodePartSpatialStructureBuilding.Add(
                                                        ((Xbim.Ifc2x3.Kernel.IfcRoot)sites[ifc_spatial_structure_head]).Name);

                                                    ifc_spatial_structure_head = sitesRelAggregates[ifc_spatial_structure_head];
                                                    continue;
                                                }
                                            }
                                        }

                                        // The project ends the walk; its name is the only entry
                                        // the Model list gets for this assembly.
                                        if (((Xbim.Ifc2x3.Kernel.IfcRoot)project).GlobalId == ifc_spatial_structure_head)
                                        {

                                            nomenclatureCodePartSpatialStructureModel.Add(
                                                ((Xbim.Ifc2x3.Kernel.IfcRoot)project).Name);

                                            is_part_assign_ok = true;
                                            continue;
                                        }

                                        // A cursor that is neither a known structure with a parent
                                        // nor the project ends the walk. The drawing name then
                                        // stays empty, so "drawing_name failed" is logged as well
                                        // below.
                                        log += 
                                            $"guid {model_name.ToString()} {"spatial structure assign failed."}" + System.Environment.NewLine;
                                        is_assign_false = true;

                                        break;
                                    }

                                    string drawing_name = string.Empty;
                                    string print_description = string.Empty;

                                    // Composition runs only after a walk that reached the project.
                                    // Each selected level appends the first name of its list, or,
                                    // for FullRecursive, every name innermost first, with
                                    // DrawingNameSeparator between the parts.
                                    if (is_assign_false == false)
                                    {
                                        // Site names, held in the Building list, are used by
                                        // SiteOnly, SiteBuilding, Full and FullRecursive.
                                        if ((Options.DrawingNameSpatialStructure == DrawingNameSpatialStructureOption.SiteOnly) ||
                                            (Options.DrawingNameSpatialStructure == DrawingNameSpatialStructureOption.SiteBuilding) ||
                                            (Options.DrawingNameSpatialStructure == DrawingNameSpatialStructureOption.Full) ||
                                            (Options.DrawingNameSpatialStructure == DrawingNameSpatialStructureOption.FullRecursive)
                                            )
                                        {
                                            foreach (string s in
                                                nomenclatureCodePartSpatialStructureBuilding)
                                            {
                                                if (!string.IsNullOrEmpty(drawing_name))
                                                {
                                                    drawing_name +=
                                                        options.DrawingNameSeparator;
                                                }
                                                drawing_name += s;
                                                if (Options.DrawingNameSpatialStructure != DrawingNameSpatialStructureOption.FullRecursive)
                                                {
                                                    break;
                                                }
                                            }
                                        }

                                        // Building names, held in the BuildingStorey list, come
                                        // next. Example with site "S", building "B" and separator
                                        // "-": SiteBuilding gives "S-B", while BuildingOnly gives
                                        // "B".
                                        if ((Options.DrawingNameSpatialStructure == DrawingNameSpatialStructureOption.SiteBuilding) ||
                                            (Options.DrawingNameSpatialStructure == DrawingNameSpatialStructureOption.BuildingOnly) ||
                                            (Options.DrawingNameSpatialStructure == DrawingNameSpatialStructureOption.BuildingBuildingStorey) ||
                                            (Options.DrawingNameSpatialStructure == DrawingNameSpatialStructureOption.Full) ||
                                            (Options.DrawingNameSpatialStructure == DrawingNameSpatialStructureOption.FullRecursive)
                                            )
                                        {
                                            foreach (string s in
                                                nomenclatureCodePartSpatialStructureBuildingStorey)
                                            {
                                                if (!string.IsNullOrEmpty(drawing_name))
                                                {
                                                    drawing_name +=
                                                        options.DrawingNameSeparator;
                                                }
                                                drawing_name += s;
                                                if (Options.DrawingNameSpatialStructure != DrawingNameSpatialStructureOption.FullRecursive)
                                                {
                                                    break;
                                                }
                                            }
                                        }

                                        // Storey names, held in the Space list, are used by
                                        // BuildingStoreyOnly, BuildingBuildingStorey, Full and
                                        // FullRecursive. Adding storey "L2" to the example,
                                        // BuildingBuildingStorey gives "B-L2", and Full gives
                                        // "S-B-L2", followed by a space name if one was found.
                                        if ((Options.DrawingNameSpatialStructure == DrawingNameSpatialStructureOption.BuildingStoreyOnly) ||
                                            (Options.DrawingNameSpatialStructure == DrawingNameSpatialStructureOption.BuildingBuildingStorey) ||
                                            (Options.DrawingNameSpatialStructure == DrawingNameSpatialStructureOption.Full) ||
                                            (Options.DrawingNameSpatialStructure == DrawingNameSpatialStructureOption.FullRecursive)
                                            )
                                        {
                                            foreach (string s in
                                                nomenclatureCodePartSpatialStructureSpace)
                                            {
                                                if (!string.IsNullOrEmpty(drawing_name))
                                                {
                                                    drawing_name +=
                                                        options.DrawingNameSeparator;
                                                }
                                                drawing_name += s;
                                                if (Options.DrawingNameSpatialStructure != DrawingNameSpatialStructureOption.FullRecursive)
                                                {
                                                    break;
                                                }
                                            }
                                        }

                                        // Space names, held in the Element list, are used only by
                                        // Full and FullRecursive.
                                        if ((Options.DrawingNameSpatialStructure == DrawingNameSpatialStructureOption.Full) ||
                                            (Options.DrawingNameSpatialStructure == DrawingNameSpatialStructureOption.FullRecursive)
                                            )
                                        {
                                            foreach (string s in
                                                nomenclatureCodePartSpatialStructureElement)
                                            {
                                                if (!string.IsNullOrEmpty(drawing_name))
                                                {
                                                    drawing_name +=
                                                        options.DrawingNameSeparator;
                                                }
                                                drawing_name += s;
                                                if (Options.DrawingNameSpatialStructure != DrawingNameSpatialStructureOption.FullRecursive)
                                                {
                                                    break;
                                                }
                                            }
                                        }

                                        // Model uses the project name alone; no level block above
                                        // matches Model, so drawing_name is still empty here and
                                        // no separator is added.
                                        if (Options.DrawingNameSpatialStructure == DrawingNameSpatialStructureOption.Model)
                                        {
                                            foreach (string s in
                                                nomenclatureCodePartSpatialStructureModel)
                                            {
                                                if (!string.IsNullOrEmpty(drawing_name))
                                                {
                                                    drawing_name +=
                                                        options.DrawingNameSeparator;
                                                }
                                                drawing_name += s;
                                                break;
                                            }
                                        }


                                        // FileName uses the model's database file name without
                                        // folder or extension; no level block matches FileName, so
                                        // the result is that name alone.
                                        if (Options.DrawingNameSpatialStructure == DrawingNameSpatialStructureOption.FileName)
                                        {
                                            if (!string.IsNullOrEmpty(drawing_name))
                                            {
                                                drawing_name +=
                                                    options.DrawingNameSeparator;
                                            }
                                            drawing_name += 
                                                Path.GetFileNameWithoutExtension(model.DatabaseName);
                                        }

                                        // Descriptions in this mode come only from the ByProperty
                                        // option and only for GUIDs found in assemblies; any other
                                        // DrawingDescription value leaves the description empty.
                                        if (Options.DrawingDescription == DrawingDescriptionOption.ByProperty)
                                        {
                                            if (assemblies.Count > 0)
                                            {
                                                if (assemblies.ContainsKey(model_name))
                                                {
                                                    productIfcElementlot = assemblies[model_name];

                                                    if (!string.IsNullOrEmpty(Options.DrawingDescriptionPropertyName))
                                                    {
                                                        var v = GetPropertySingleValue(productIfcElementlot,
                                                            Options.DrawingDescriptionPropertyName, options.DrawingDescriptionPropertySet);
                                                        if (v != null)
                                                        {
                                                            print_description = v.ToString();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Maps are filled only for a non-empty name, which also
                                    // excludes every failed walk.
                                    if (string.IsNullOrEmpty(drawing_name) == false)
                                    {

                                        // An assembly that already has a drawing name keeps it,
                                        // yet it is still added to the new name's group below.
                                        if (!assemblyDrawingNames.ContainsKey(model_name))
                                        {
                                            assemblyDrawingNames.Add(model_name, drawing_name);
                                        }

                                        if (!assemblyByDrawingNames.ContainsKey(drawing_name))
                                        {
                                            assemblyByDrawingNames.Add(drawing_name,
                                                new List<Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId>());
                                        }

                                        if (!assemblyByDrawingNames[drawing_name].Contains(model_name))
                                        {
                                            assemblyByDrawingNames[drawing_name].Add(model_name);

                                        }

                                        // The description is stored once per drawing name. The
                                        // first assembly to produce a name sets it, and later
                                        // assemblies sharing the name cannot change it, even when
                                        // theirs is not empty.
                                        if (!drawingDescriptions.ContainsKey(drawing_name))
                                        {
                                            drawingDescriptions.Add(drawing_name, print_description);
                                        }

                                    }
                                    else
                                    {
                                        // Logged for a failed walk, or for an option that produced
                                        // no text, such as SiteOnly when no site was met.
                                        log += 
                                            $"guid {model_name.ToString()} {"drawing_name failed"}" + System.Environment.NewLine;
                                    }

                                }
                                catch (Exception ex)
                                {

                                    // Per-assembly catch; the next assembly in the map is still
                                    // tried.
                                    log += $"guid {model_name.ToString()} {"drawing_name failed catch"}" + System.Environment.NewLine;
                                    log += $"{ex.GetType()} {ex.Message}" + System.Environment.NewLine;
                                }
                            }
                        }
                    }

                    else if (Options.DrawingName == DrawingNameOption.ByLayer)
                    {


                        // ByZone takes the drawing name from presentation layers on the assembly's
                        // parts. If assemblyMainParts names a part, only that part's layer is
                        // read; otherwise parts are tried in order until one yields a name.
                        if (assemblyParts.Count > 0)
                        {
                            // assemblyParts maps an assembly GUID to the GUIDs of its parts; each
                            // assembly gets the name of the first part layer that yields a
                            // non-empty id.
                            foreach (Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId model_name in assemblyParts.Keys)
                            {
                                try
                                {

                                    List<Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId>
                                        model_product_group = assemblyParts[model_name];
                                    // Assemblies with a null or empty part list get no drawing
                                    // name and no log line.
                                    if (model_product_group == null) { continue; }
                                    if (model_product_group.Count <= 0) { continue; }

                                    string printer_id = string.Empty;
                                    string print_description = string.Empty;

                                    // A GUID built from a null string means no main part; it is
                                    // replaced only when assemblyMainParts has an entry for this
                                    // assembly.
                                    Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId assigned_pg = (Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId)(string)null;

                                    if (assemblyMainParts != null)
                                    {
                                        if (assemblyMainParts.Count > 0)
                                        {
                                            if (assemblyMainParts.ContainsKey(model_name))
                                            {
                                                assigned_pg = assemblyMainParts[model_name];
                                            }
                                        }
                                    }

                                    // With a main part set, every other part is skipped, so if the
                                    // main part has no usable layer the assembly gets no name,
                                    // even when other parts have one.
                                    foreach (Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId i in model_product_group)
                                    {
                                        if (assigned_pg != (Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId)(string)null)
                                        {
                                            if (assigned_pg != i)
                                            {
                                                continue;
                                            }
                                        }

                                        // Parts with no entry in layers, or with a null layer, are
                                        // passed over.
                                        if (layers.ContainsKey(i) == false)
                                        {
                                            continue;
                                        }
                                        if (layers[i] == null)
                                        {
                                            continue;
                                        }

                                        // Only a layer with a non-empty name is used; its name
                                        // text is worked on as printer_id_temp.
                                        if (string.IsNullOrEmpty((string)(layers[i].Name)) == false)
                                        {
                                            string printer_id_temp = (string)layers[i].Name.ToString().Clone();

                                            // The prefix is removed only when the layer name
                                            // starts with it; otherwise the name is used whole.
                                            if (!string.IsNullOrEmpty(Options.DrawingNamePrefix))
                                            {
                                                if (printer_id_temp.StartsWith(Options.DrawingNamePrefix))
                                                {
                                                    printer_id_temp = printer_id_temp.Substring(Options.DrawingNamePrefix.Length);
                                                }
                                            }

                                            // Split uses only the first character of
                                            // DrawingNameSeparator. Example: with prefix "PRE-",
                                            // separator "-" and layer "PRE-A12-North", stripping
                                            // the prefix leaves "A12-North", which splits into
                                            // "A12" and "North".
                                            if (!string.IsNullOrEmpty(options.DrawingNameSeparator))
                                            {
                                                string[] sa = printer_id_temp.Split(
                                                    new char[] { options.DrawingNameSeparator[0] });

                                                if (sa.Length > 0)
                                                {
                                                    // The first piece is the drawing name; in the
                                                    // example, "A12".
                                                    printer_id = sa[0];

                                                    if (sa.Length > 1)
                                                    {
                                                        // Unless the description comes from the layer
                                                        // description, the pieces after the first either
                                                        // become the description (ByName, giving "North") or
                                                        // are dropped (any other option).
                                                        if (Options.DrawingDescription 
                                                            != DrawingDescriptionOption.ByDescription)
                                                        {
                                                            if (Options.DrawingDescription == DrawingDescriptionOption.ByName)
                                                            {
                                                                for (int s = 1; s < sa.Length; s++)
                                                                {
                                                                    if (!string.IsNullOrEmpty(print_description))
                                                                    {
                                                                        print_description += options.DrawingNameSeparator;
                                                                    }
                                                                    print_description += sa[s];
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // ByDescription keeps the whole split text as the
                                                            // name, rejoined with the full separator, so
                                                            // "A12-North" stays the drawing name.
                                                            for (int s = 1; s < sa.Length; s++)
                                                            {
                                                                printer_id += options.DrawingNameSeparator + sa[s];
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Without a separator, the prefix-stripped name is
                                                // the drawing name as is.
                                                printer_id = printer_id_temp;
                                            }

                                            // ByDescription takes the description from the layer's
                                            // Description, whatever the layer name held.
                                            if (Options.DrawingDescription == DrawingDescriptionOption.ByDescription)
                                            {
                                                print_description = (string)layers[i].Description.ToString().Clone();
                                            }

                                            // The first part giving a non-empty id ends the
                                            // search. A part whose name reduces to nothing, such
                                            // as a layer named just "PRE-" with prefix "PRE-",
                                            // lets the next part be tried.
                                            if (!string.IsNullOrEmpty(printer_id))
                                            {
                                                break;
                                            }
                                        }
                                    }

                                    // The first-wins rules match the spatial pass: an existing
                                    // drawing name for the assembly and an existing description
                                    // for the name are kept.
                                    if (string.IsNullOrEmpty(printer_id) == false)
                                    {

                                        if (!assemblyDrawingNames.ContainsKey(model_name))
                                        {
                                            assemblyDrawingNames.Add(model_name, printer_id);
                                        }

                                        if (!assemblyByDrawingNames.ContainsKey(printer_id))
                                        {
                                            assemblyByDrawingNames.Add(printer_id, new List<Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId>());
                                        }


                                        if (!assemblyByDrawingNames[printer_id].Contains(model_name))
                                        {
                                            assemblyByDrawingNames[printer_id].Add(model_name);
                                        }

                                        if (!drawingDescriptions.ContainsKey(printer_id))
                                        {
                                            drawingDescriptions.Add(printer_id, print_description);
                                        }
                                    }
                                    else
                                    {
                                        // Logged when no part yielded an id, including when the
                                        // main part has no usable layer.
                                        log += 
                                            $"guid {model_name.ToString()} {"printer not assigned."}" + System.Environment.NewLine;
                                    }

                                }
                                catch (Exception ex)
                                {

                                    // Per-assembly catch for the layer pass; the next assembly is
                                    // still tried.
                                    log += $"guid {model_name.ToString()} {"printer not assigned catch."}" + System.Environment.NewLine;
                                    log += $"{ex.GetType()} {ex.Message}" + System.Environment.NewLine;
                                }
                            }
                        }
                    }

                    else if (Options.DrawingName == DrawingNameOption.ByProperty)
                    {


                        // ByProperty reads the drawing name and the description straight from each
                        // assembly's properties, falling back to the raw Name for the drawing
                        // name.
                        if (assemblies.Count > 0)
                        {
                            foreach (Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId model_name in assemblies.Keys)
                            {
                                try
                                {
                                    string printer_id = string.Empty;
                                    string print_description = string.Empty;

                                    // The key comes from assemblies.Keys, so this lookup finds an
                                    // entry.
                                    productIfcElementlot = assemblies[model_name];

                                    if (((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElementlot) != null)
                                    {
                                        // With no configured property name, neither the lookup nor
                                        // the Name fallback runs, so the assembly is logged as
                                        // "printer not assigned".
                                        if (!string.IsNullOrEmpty(Options.DrawingNamePropertyName))
                                        {
                                            var v = GetPropertySingleValue(productIfcElementlot,
                                                Options.DrawingNamePropertyName, options.DrawingNamePropertySet);
                                            if (v != null)
                                            {
                                                printer_id = v.ToString();
                                            }

                                            // A missing or empty property value logs the GUID and
                                            // uses the Name as is, not uppercased as in the
                                            // assembly pass.
                                            if (string.IsNullOrEmpty(printer_id))
                                            {
                                                log += $"guid {((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElementlot).GlobalId.ToString()}" + System.Environment.NewLine;
                                                if (!string.IsNullOrEmpty(((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElementlot).Name))
                                                {
                                                    printer_id = ((Xbim.Ifc2x3.Kernel.IfcRoot)productIfcElementlot).Name.ToString();
                                                }
                                            }
                                        }

                                        // The description property is read whatever way the name
                                        // was found; a null value leaves it empty.
                                        if (!string.IsNullOrEmpty(Options.DrawingDescriptionPropertyName))
                                        {

                                            var v = GetPropertySingleValue(productIfcElementlot,
                                                Options.DrawingDescriptionPropertyName, options.DrawingDescriptionPropertySet);
                                            if (v != null)
                                            {
                                                print_description = v.ToString();
                                            }
                                        }
                                    }

                                    // Same first-wins storage as the other drawing modes.
                                    if (string.IsNullOrEmpty(printer_id) == false)
                                    {

                                        if (!assemblyDrawingNames.ContainsKey(model_name))
                                        {
                                            assemblyDrawingNames.Add(model_name, printer_id);
                                        }

                                        if (!assemblyByDrawingNames.ContainsKey(printer_id))
                                        {
                                            assemblyByDrawingNames.Add(printer_id, new List<Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId>());
                                        }


                                        if (!assemblyByDrawingNames[printer_id].Contains(model_name))
                                        {
                                            assemblyByDrawingNames[printer_id].Add(model_name);
                                        }

                                        if (!drawingDescriptions.ContainsKey(printer_id))
                                        {
                                            drawingDescriptions.Add(printer_id, print_description);
                                        }
                                    }
                                    else
                                    {
                                        log += 
                                            $"guid {model_name.ToString()} {"printer not assigned."}" + System.Environment.NewLine;
                                    }

                                }
                                catch (Exception ex)
                                {

                                    // Per-assembly catch for the property pass.
                                    log += $"guid {model_name.ToString()} {"printer not assigned catch."}" + System.Environment.NewLine;
                                    log += $"{ex.GetType()} {ex.Message}" + System.Environment.NewLine;
                                }
                            }
                        }
                    }


                    // Linking runs after all three naming passes because it reads
                    // assemblyNames, partNames and productNames.
                    // Moving it earlier would find those maps empty or partly filled.
                    if (assemblyParts.Count > 0 
                        && parts.Count > 0
                        && assemblyNames.Count > 0
                        )
                    {

                        // Only a named, unerrored assembly whose lot name is not flagged gets
                        // links. Example: A1 is grouped under "B1", then A2 with an error flags
                        // "B1". A1 stays in assemblyByNames but gets no links here, because the
                        // flags are read in their final state.
                        foreach (Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId model_name in assemblyParts.Keys)
                        {

                            // Assemblies that got no lot name in the assembly pass, for example
                            // those dropped by the debug filter, are not linked.
                            if (assemblyNames.ContainsKey(model_name) == false) { continue; }

                            // errors is indexed directly, so every assembly GUID in
                            // assemblyParts must have an entry there or this throws outside any
                            // try.
                            if (!errors[model_name])
                            {

                                // Each lot name the assembly pass stored was added to errorNames
                                // before being stored, so this lookup finds it.
                                if (!errorNames[assemblyNames[model_name]])
                                {
                                    // Parts and products are linked under the assembly's lot name,
                                    // including any explode suffix, not under its bare id.
                                    string part_id_1 = assemblyNames[model_name];
                                    List<Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId>
                                        model_product_group = assemblyParts[model_name];
                                    if (model_product_group != null && model_product_group.Count > 0)
                                    {
                                        foreach (Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId model_product_name in model_product_group)
                                        {
                                            // Part GUIDs not in parts are ignored.
                                            if (parts.ContainsKey(model_product_name) == false) { continue; }

                                            // Errored parts are left unlinked; this lookup needs
                                            // an errors entry for the part GUID, just as for the
                                            // assembly.
                                            if (!errors[model_product_name])
                                            {

                                                // This indexer throws KeyNotFoundException when a
                                                // part passed parts but got no lot name (for
                                                // example when its name came out empty). There is no
                                                // try here, so the exception leaves the method and
                                                // stops linking for every later assembly.
                                                if (!errorNames[partNames[model_product_name]])
                                                {

                                                    // partByAssemblyNames groups part GUIDs per assembly
                                                    // lot name; with explode off, assemblies sharing a
                                                    // lot name pool their parts in one list.
                                                    if (!partByAssemblyNames.ContainsKey(part_id_1))
                                                    {
                                                        partByAssemblyNames.Add(part_id_1, new List<Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId>());
                                                    }

                                                    if (!partByAssemblyNames[part_id_1].Contains(model_product_name))
                                                        partByAssemblyNames[part_id_1].Add(model_product_name);

                                                    // A part reached from two assemblies keeps the first
                                                    // assembly's lot name in partAssemblyNames, while
                                                    // both lot-name lists may hold it.
                                                    if (!partAssemblyNames.ContainsKey(model_product_name))
                                                        partAssemblyNames.Add(model_product_name, part_id_1);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // An assembly with a null or empty part list is logged,
                                        // and the product linking below still runs for it.
                                        log += $"guid {model_name.ToString()} {"printer not assigned to lot assembly."}" + System.Environment.NewLine;
                                    }

                                    // Product linking runs only when both assemblyProducts and
                                    // products have entries.
                                    if (assemblyProducts.Count > 0
                                        && products.Count > 0
                                        )
                                    {
                                        // assemblyProducts maps an assembly GUID to its product
                                        // GUIDs; assemblies without an entry are skipped without a
                                        // log line.
                                        if (assemblyProducts.ContainsKey(model_name))
                                        {
                                            List<Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId>
                                                model_product_group_products = assemblyProducts[model_name];
                                            if (model_product_group_products != null && model_product_group_products.Count > 0)
                                            {
                                                foreach (Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId
                                                    model_product_name in model_product_group_products)
                                                {
                                                    // Product GUIDs not in products are ignored.
                                                    if (products.ContainsKey(model_product_name) == false) { continue; }

                                                    // Errored products are left unlinked; each product
                                                    // GUID reached here needs an errors entry.
                                                    if (!errors[model_product_name])
                                                    {

                                                        // Same lookup pattern as for parts: a product
                                                        // without an entry in productNames throws
                                                        // and ends the method, since this loop has no catch.
                                                        if (!errorNames[productNames[model_product_name]])
                                                        {

                                                            // Products are grouped per assembly lot name in
                                                            // productByAssemblyNames, and the first assembly
                                                            // wins in productAssemblyNames.
                                                            if (!productByAssemblyNames.ContainsKey(part_id_1))
                                                            {
                                                                productByAssemblyNames.Add(part_id_1, new List<Xbim.Ifc2x3.UtilityResource.IfcGloballyUniqueId>());
                                                            }

                                                            if (!productByAssemblyNames[part_id_1].Contains(model_product_name))
                                                                productByAssemblyNames[part_id_1].Add(model_product_name);

                                                            if (!productAssemblyNames.ContainsKey(model_product_name))
                                                                productAssemblyNames.Add(model_product_name, part_id_1);
                                                        }
                                                    }
                                                }

                                                // After a group is processed, this continue skips
                                                // the log line below, which therefore runs only for
                                                // an assembly whose product list is null or empty.
                                                continue;
                                            }

                                            log += $"guid {model_name.ToString()} {"printer not assigned to lot assembly."}" + System.Environment.NewLine;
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
