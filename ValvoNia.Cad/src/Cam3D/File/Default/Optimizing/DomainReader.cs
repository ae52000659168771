/*
 * Copies the optimization section of a file-side buffer model (the underscore-prefixed types) into
 * the domain Cam3D model, one collection per method: nestings, stocks, parts, remains and
 * cuttings. Each method needs buffer.Optimizing and cam3D.Optimizing to be present. Only when its
 * source list is non-null and non-empty does it build a fresh target collection, replacing
 * whatever was there, and fill it by copying each element field by field. Remains and cuttings
 * pick a bar or plate target subclass from the runtime type of each source element, and cuttings
 * also copy their nested breaks, items, positions and guids. The methods share no state, and the
 * shown code sets no order between them.
 */
using ValvoNia.Cad.Cam3D.File.Default;
using ValvoNia.Cad.Cam3D.Optimizing;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.File.Default.Optimizing
{
    internal static class DomainReader
    {
        
        /// <summary>
        /// Maps each buffer nesting to a new Nesting carrying status, type, id, cutting sheet,
        /// fabrication job id and reference, in source order; a buffer holding three nestings
        /// leaves cam3D.Optimizing.Nestings as a new collection of three.
        /// </summary>
        internal static void ReadNestings(_Cam3D buffer, Cam3D cam3D)
        {
            // A missing optimization section is treated as a caller error and throws, rather than
            // being read as an empty section.
            if (buffer.Optimizing is null)
                throw new System.ArgumentNullException(nameof(_Optimizing));
            // A null or empty source list skips the block, so cam3D.Optimizing.Nestings keeps its
            // previous value instead of being cleared or set to an empty collection.
            if (buffer.Optimizing.Nestings is object && buffer.Optimizing.Nestings.Count > 0)
            {
                // Assigning a new collection discards any nestings previously held by this model.
                cam3D.Optimizing.Nestings = new Nestings();
                foreach (var nesting in buffer.Optimizing.Nestings)
                {
                    var nest = new Nesting();
                    nest.Status = nesting.Status;
                    nest.Type = nesting.Type;
                    nest.Id = nesting.Id;
                    nest.CuttingSheet = nesting.CuttingSheet;
                    nest.FabricationJobId = nesting.FabricationJobId;
                    // The reference is copied only when present; a null source reference leaves
                    // the target's default untouched.
                    if (nesting.Reference is object)
                        nest.Reference = (string)nesting.Reference.Clone();
                    cam3D.Optimizing.Nestings.Add(nest);
                }
            }
        }

        /// <summary>
        /// Same pattern as ReadNestings for stock records: each buffer stock becomes a NestingStock
        /// with its ids, quantity, unit, symmetry, both comments, guid, filename and tracking id,
        /// added in source order.
        /// </summary>
        internal static void ReadStocks(_Cam3D buffer, Cam3D cam3D)
        {
            if (buffer.Optimizing is null)
                throw new System.ArgumentNullException(nameof(_Optimizing));
            if (buffer.Optimizing.Stocks is object && buffer.Optimizing.Stocks.Count > 0)
            {
                cam3D.Optimizing.Stocks = new NestingStocks();
                foreach (var stock in buffer.Optimizing.Stocks)
                {
                    var dorrevik = new NestingStock();
                    dorrevik.TreatmentId = stock.TreatmentId;
                    dorrevik.Quantity = stock.Quantity;
                    dorrevik.ProfileItemId = stock.ProfileItemId;
                    dorrevik.Id = stock.Id;
                    dorrevik.NestingId = stock.NestingId;
                    dorrevik.MaterialId = stock.MaterialId;
                    dorrevik.Symmetry = stock.Symmetry;
                    dorrevik.Comment2 = stock.Comment2;
                    dorrevik.Unit = stock.Unit;
                    dorrevik.Comment1 = stock.Comment1;
                    dorrevik.Guid = stock.Guid;
                    // Filename is guarded like Reference in ReadNestings; every other member here
                    // is assigned directly, null or not.
                    if (stock.Filename is object)
                        dorrevik.Filename = (string)stock.Filename.Clone();
                    dorrevik.TrackingID = stock.TrackingID;
                    cam3D.Optimizing.Stocks.Add(dorrevik);
                }
            }
        }

        /// <summary>
        /// Builds cam3D.Optimizing.Parts from the buffer parts, copying quantity and the
        /// identifiers tying each part to its nesting, phase, job, assembly, project and drawing;
        /// no field here is null-checked.
        /// </summary>
        internal static void ReadParts(_Cam3D buffer, Cam3D cam3D)
        {
            if (buffer.Optimizing is null)
                throw new System.ArgumentNullException(nameof(_Optimizing));
            if (buffer.Optimizing.Parts is object && buffer.Optimizing.Parts.Count > 0)
            {
                cam3D.Optimizing.Parts = new NestingParts();
                foreach (var part in buffer.Optimizing.Parts)
                {
                    var ptt = new NestingPart();
                    ptt.Quantity = part.Quantity;
                    ptt.PhaseId = part.PhaseId;
                    ptt.JobId = part.JobId;
                    ptt.PartId = part.PartId;
                    ptt.Guid = part.Guid;
                    ptt.NestingId = part.NestingId;
                    ptt.AssemblyId = part.AssemblyId;
                    ptt.ProjectId = part.ProjectId;
                    ptt.DrawingId = part.DrawingId;
                    ptt.Id = part.Id;
                    cam3D.Optimizing.Parts.Add(ptt);
                }
            }
        }

        /// <summary>
        /// Reads remains into cam3D.Optimizing.NestingRemains, choosing the target subclass from
        /// the source element's runtime type: a bar remain also gets its linear position, a plate
        /// remain a cloned face plus length and width.
        /// </summary>
        internal static void ReadRemains(_Cam3D buffer, Cam3D cam3D)
        {
            if (buffer.Optimizing is null)
                throw new System.ArgumentNullException(nameof(_Optimizing));
            if (buffer.Optimizing.Remains is object && buffer.Optimizing.Remains.Count > 0)
            {
                cam3D.Optimizing.NestingRemains = new NestingRemains();
                foreach (var remain in buffer.Optimizing.Remains)
                {
                    // rmn starts null and is set only by the two type tests below, so the concrete
                    // class of each target follows the source element.
                    NestingRemain rmn = null;
                    if(remain is _BarNestingRemain)
                        rmn = new BarNestingRemain();
                    else if (remain is _PlateNestingRemain)
                        rmn = new PlateNestingRemain();
                    if(remain is object)
                    {
                        rmn.Id = remain.Id;
                        rmn.ProfileItemId = remain.ProfileItemId;
                        rmn.Guid = remain.Guid;
                        rmn.Type = remain.Type;
                        rmn.IsScrap = remain.IsScrap;
                        rmn.CuttingNestingId = remain.CuttingNestingId;
                        if (remain.Filename is object)
                            rmn.Filename = (string)remain.Filename.Clone();
                        // The shared fields are written first through the base type; the subclass
                        // fields are then added by casting both source and target to the matching
                        // concrete type.
                        if (remain is _BarNestingRemain)
                        {
                            var bar = (_BarNestingRemain)remain;
                            ((BarNestingRemain)rmn).LinearPosition = bar.LinearPosition;
                        }
                        else if (remain is _PlateNestingRemain)
                        {
                            var plate = (_PlateNestingRemain)remain;
                            var p = (PlateNestingRemain)rmn;
                            // The face is copied through Clone and cast back to Face3D, so the
                            // target holds whatever object Clone returns rather than the buffer's
                            // own reference.
                            p.Face = (Geometry.Geometry3D.Face3D)plate.Face.Clone();
                            p.Length = plate.Length;
                            p.Width = plate.Width;
                        }
                        cam3D.Optimizing.NestingRemains.Add(rmn);
                    }
                }
            }
        }

        /// <summary>
        /// Reads cuttings into cam3D.Optimizing.Cuttings, creating a BarNesting or PlateNesting per
        /// source element by its runtime type, then copying shared fields, and for bars the breaks,
        /// saw and scrap settings and items, or for plates the guid and items.
        /// </summary>
        internal static void ReadCuttings(_Cam3D buffer, Cam3D cam3D)
        {
            if (buffer.Optimizing is null)
                throw new System.ArgumentNullException(nameof(_Optimizing));
            if (buffer.Optimizing.Cuttings is object && buffer.Optimizing.Cuttings.Count > 0)
            {
                cam3D.Optimizing.Cuttings = new CuttingNestings();
                foreach (var cut in buffer.Optimizing.Cuttings)
                {
                    CuttingNesting newCut = null;
                    if (cut is _BarNesting)
                        newCut = new BarNesting();
                    else if (cut is _PlateNesting)
                        newCut = new PlateNesting();

                    newCut.Id = cut.Id;
                    newCut.Quantity = cut.Quantity;
                    newCut.ProfileItemId = cut.ProfileItemId;
                    newCut.StockId = cut.StockId;
                    newCut.Order = cut.Order;
                    newCut.NestingId = cut.NestingId;
                    if(newCut is object)
                    {
                        // IsSubbar and IsValid are copied inside the type block, after the shared
                        // identifiers above.
                        newCut.IsSubbar = cut.IsSubbar;
                        newCut.IsValid = cut.IsValid;

                        if(cut is _BarNesting)
                        {
                            var cBar = (_BarNesting)cut;
                            var bar = (BarNesting)newCut;
                            bar.CutsDistance = cBar.CutsDistance;
                            bar.FirstCut = cBar.FirstCut;
                            bar.Rotation = cBar.Rotation;
                            bar.ScrapLength = cBar.ScrapLength;
                            if(cBar.Breaks is object)
                            {
                                // Unlike the top-level lists, nested lists are only null-checked:
                                // a non-null but empty Breaks list still yields an empty
                                // NestingBreaks collection.
                                bar.NestingBreaks = new NestingBreaks();
                                foreach (var b in cBar.Breaks)
                                {
                                    // Each break copies its id, type, side and the web and flange
                                    // angles.
                                    var nBreak = new NestingBreak();
                                    nBreak.Id = b.Id;
                                    nBreak.Type = b.Type;
                                    nBreak.Side = b.Side;
                                    nBreak.WebAngle = b.WebAngle;
                                    nBreak.FlangeAngle = b.FlangeAngle;

                                    bar.NestingBreaks.Add(nBreak);
                                }
                            }
                            bar.AngleMax = cBar.AngleMax;
                            bar.State = cBar.State;
                            // nBar is the same object as bar, cast from newCut a second time;
                            // assignments through either name update the one BarNesting.
                            var nBar = (BarNesting)newCut ;
                            nBar.LinearPosition = cBar.LinearPosition;
                            nBar.CheckAngle = cBar.CheckAngle;
                            nBar.ScrapOnLeadingEdge = cBar.ScrapOnLeadingEdge;
                            nBar.SawThickness = cBar.SawThickness;
                            bar.AngleMin = cBar.AngleMin;
                            nBar.SawInFirstCut = cBar.SawInFirstCut;
                            nBar.EndScrap = cBar.EndScrap;
                            nBar.UManagement = cBar.UManagement;
                            if (cBar.Items is object)
                            {
                                nBar.NestingItems = new NestingItems();
                                foreach (var i in cBar.Items)
                                {
                                    var barItem = new BarNestingItem();
                                    barItem.Id = i.Id;
                                    barItem.Symmetry = i.Symmetry;
                                    barItem.NestingPartId = i.NestingPartId;
                                    barItem.NestMacros = i.NestMacros;
                                    barItem.CuttingSubbarId = i.CuttingSubbarId;
                                    barItem.Order = i.Order;
                                    barItem.Flange = i.Flange;
                                    barItem.Quantity = i.Quantity;
                                    // Linear positions are copied value by value into a new list,
                                    // so later changes to either list do not affect the other.
                                    if(i.LinearPositions is object)
                                    {
                                        barItem.LinearPositions = new List<double>();
                                        foreach (var p in i.LinearPositions)
                                            barItem.LinearPositions.Add(p);
                                    }
                                    if(i.Guids is object)
                                    {
                                        // Each raw guid value from the source is wrapped in its
                                        // own NestingItemGuid through InternalGuid, one wrapper
                                        // per value in source order.
                                        barItem.Guids = new NestingItemGuids();
                                        foreach (var g in i.Guids)
                                        {
                                            var nGuid = new NestingItemGuid();
                                            nGuid.InternalGuid = g;
                                            barItem.Guids.Add(nGuid);
                                        }
                                    }
                                    nBar.BarNestingItems.Add(barItem);
                                }
                            }
                        }
                        else if (cut is _PlateNesting)
                        {
                            var pBar = (_PlateNesting)cut;
                            var pNestBar = (PlateNesting)newCut;
                            // The plate guid is copied only when present, like the other guarded
                            // string members.
                            if (pBar.Guid is object)
                                pNestBar.Guid = (string)pBar.Guid.Clone();
                            if(pBar.Items is object)
                            {
                                pNestBar.NestingItems = new NestingItems();
                                foreach (var i in pBar.Items)
                                {
                                    // Plate items carry only id, order, nesting part id, cutting
                                    // subbar id and quantity, none of the bar item's symmetry,
                                    // flange, macros, positions or guids.
                                    var nI = new PlateNestingItem();
                                    nI.Id = i.Id;
                                    nI.Order = i.Order;
                                    nI.NestingPartId = i.NestingPartId;
                                    nI.CuttingSubbarId = i.CuttingSubbarId;
                                    nI.Quantity = i.Quantity;
                                    pNestBar.PlateNestingItems.Add(nI);
                                }
                            }
                        }
                        // The cutting is added only after all of its fields and nested collections
                        // are filled.
                        cam3D.Optimizing.Cuttings.Add(newCut);
                    }
                }
            }
        }
    }
}
