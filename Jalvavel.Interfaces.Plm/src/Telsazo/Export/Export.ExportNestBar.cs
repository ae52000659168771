/*
 * Builds one bar program for a cutting-type nesting and writes the shared fnc document to an
 * export folder. ExportNestBar reads the first bar nesting and first profile of the row's Cam3D
 * and fills a BarEntity head with material, length, rotation, nesting and lot settings. It then
 * walks the nesting items: a PartEntity is made once per distinct part name and each item adds a
 * PartBlock to the bar. The method writes into instance state shared with the rest of the class
 * (fnc, options, matEntity, dataTable, autoMarkPartStats, structureParts), so several bars can
 * pile up in one fnc before each write.
 */
using devDept.Geometry;
using devDept.Graphics;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using System.Xml.Serialization;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Optimizing;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;

using NormeLin.Base.Company;
using NormeLin.Plm;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Part;

using Jalvavel.Fnc;
using Jalvavel.Fnc.BarBlock;
using Jalvavel.Fnc.Entity;
using Jalvavel.Fnc.Enums;
using Jalvavel.Processes.Base.Link;

using ValvoNia.Services.Cad.Extensions;


namespace Jalvavel.Interfaces.Plm.Telsazo.Export
{
    public partial class Export
        : IProjectExport
    {
        #region Methods (1)

        // Private Methods (1) 

        private string ExportNestBar(NestBar_Row bar, string orderPrefix, string unused, bool sawingMode = false, SawingMacros sawingMacros = SawingMacros.None, int lotTotal = -1, int cnw = -1, int nestingType = -1, double barLength = double.NaN, string cl = null)
        {
            // Stays default when the Cam3D is not a cutting one; it is only filled inside that
            // branch.
            BarEntity barEntity = default;
            string result = "";
            // These argument checks sit outside the try block, so they reach the caller, while any
            // exception raised inside the try leaves the method returning whatever result holds at
            // that point.
            if (string.IsNullOrEmpty(orderPrefix))
                throw new ArgumentNullException("orderprefix");
            if (bar == null)
                throw new ArgumentNullException("bar");
            try
            {
                // Only a Cam3D of type Cutting is exported; for any other type, or a null Cam3D,
                // nothing is added to fnc and the method returns an empty string.
                ValvoNia.Cad.Cam3D.Cam3D cam3D = bar.GetManager().Cam3D;
                string material = string.Empty;
                if (cam3D != null && cam3D.Type == Cam3DType.Cutting)
                {
                    // Only the first cutting (read as BarNesting) and the first base-data profile
                    // are used, so every part on this bar shares one profile and one stock.
                    var nesting = cam3D.Optimizing.Cuttings.GetFirst() as BarNesting;
                    var profile = cam3D.BaseData.Profiles.GetFirst();
                    var stockItem = nesting.GetStock().GetProfileItem();
                    var stockProfile = nesting.GetStock().GetProfile();
                    if (string.IsNullOrEmpty(material))
                    {
                        var stockMaterial = nesting.GetStock().GetMaterial();
                        // Material priority: the configured grade when MaterialAlways is set and
                        // the grade is not empty, then the stock material name, then the literal
                        // "Not specified".
                        if (fnc.Parameters.MaterialAlways && !string.IsNullOrEmpty(fnc.Parameters.MaterialGrade))
                            material = fnc.Parameters.MaterialGrade;
                        else if (!string.IsNullOrEmpty(stockMaterial.Name))
                            material = stockMaterial.Name;
                        else
                            material = "Not specified";
                        // A new material entry is added to fnc.Materials on each call and also
                        // stays in the matEntity field; the density comes from the stock material
                        // even when the name comes from the parameters.
                        matEntity = new MatEntity();
                        matEntity.M = material;
                        matEntity.WS = stockMaterial.Density;
                        matEntity.CM = FncMaterialCode.European;
                        fnc.Materials.Add(matEntity);
                    }
                    var fncProfile = FncConverter.ToFnc(profile);
                    barEntity = new BarEntity();
                    barEntity.Head.Length = stockItem.Length;
                    // The bar name has the form "<cutting sheet>-<nesting order>".
                    barEntity.Head.Name = nesting.GetNesting().CuttingSheet.ToString() + "-" + nesting.Order.ToString();
                    barEntity.Head.Material = material;
                    barEntity.Head.Quantity = nesting.Quantity;
                    // A rotated nesting gets R90 Enable only when drilling tooling is on and Tang
                    // equals 37; otherwise rotation gives Front, and no rotation gives Disable.
                    if (nesting.Rotation)
                    {
                        if (options.DrillTooling && fnc.Parameters.Tang == 37)
                            barEntity.Head.R90 = R90Type.Enable;
                        else
                            barEntity.Head.R90 = R90Type.Front;
                    }
                    else
                        barEntity.Head.R90 = R90Type.Disable;
                    barEntity.Head.Unit = FncUnit.mm;
                    barEntity.Head.ProfileCategory = fncProfile.CP;
                    barEntity.Head.Profile = fncProfile.P;
                    // For CEN profiles the nesting's UManagement value maps None to Before and
                    // Inertial to Beyond; any other value leaves Uposition unset.
                    if (fncProfile.CP == "CEN")
                    {
                        var uManagement = nesting.UManagement.ToEnumType(UManagement.None);
                        switch (uManagement)
                        {
                            case UManagement.None:
                                barEntity.Head.Uposition = UpositionType.Before;
                                break;
                            case UManagement.Inertial:
                                barEntity.Head.Uposition = UpositionType.Beyond;
                                break;
                        }
                    }
                    // TB profiles carry their SA and TA values onto the bar head; the same copy is
                    // made for each part head further down.
                    if (fncProfile.CP == "TB")
                    {
                        barEntity.Head.Sa = fncProfile.SA;
                        barEntity.Head.Ta = fncProfile.TA;
                    }
                    var profileNames = new List<string>();
                    var partEntities = new Dictionary<string, PartEntity>();
                    // With no nesting items the bar is still added to fnc and written, but with no
                    // parts, nesting type or handling data.
                    if (nesting.NestingItems != null && nesting.NestingItems.Count > 0)
                    {

                        // A bar counts as fully nested only when it holds a single item of
                        // quantity 1 whose part length is within 0.1 of the stock length, e.g.
                        // stock 6000 and part 5999.95 differ by 0.05 and qualify.
                        if (nesting.NestingItems.Count == 1 && nesting.NestingItems[0].Quantity == 1 && Math.Abs(stockItem.Length - nesting.NestingItems[0].GetNestingPart().GetPart().GetProfileItem().Length) < 0.1)
                            barEntity.Head.NestingType = Jalvavel.Fnc.BarBlock.NestingType.FullyNested;
                        else
                        {
                            // Automatic nesting copies the first cut, the distance between cuts,
                            // the end scrap and the saw thickness from the nesting, and picks
                            // where the scrap goes from ScrapOnLeadingEdge.
                            barEntity.Head.NestingType = Jalvavel.Fnc.BarBlock.NestingType.Automatic;
                            barEntity.Head.Sc = nesting.FirstCut;
                            barEntity.Head.Srs = nesting.CutsDistance;
                            barEntity.Head.Sp = nesting.EndScrap;
                            barEntity.Head.Sl = nesting.SawThickness;
                            if (nesting.ScrapOnLeadingEdge)
                                barEntity.Head.Tec = TecMode.LeadingEdgeScrap;
                            else
                                barEntity.Head.Tec = TecMode.PincherScrap;
                        }
                        barEntity.Head.Prc = fnc.Parameters.ModalityPrc;
                        // Handling values are applied only with handling tooling on; the defaults
                        // -1, NaN and null for lotTotal, cnw, nestingType, barLength and cl each
                        // mean "leave the head value as it is".
                        if (options.HandlingTooling)
                        {
                            // Pack and lot numbers are written only when the bar has a positive
                            // bundle id and a positive lot total.
                            if (bar.BDL_ID.ToInt32() > 0 && lotTotal > 0)
                            {
                                barEntity.Head.Pack = bar.BDL_ID.ToInt32();
                                barEntity.Head.Nlot = bar.LOT_ORD.ToInt32();
                                barEntity.Head.Tlot = lotTotal;
                            }
                            if (cnw > 0)
                                barEntity.Head.Cnw = cnw;
                            // A caller-supplied nesting type never replaces FullyNested; it only
                            // overrides the Automatic value set above.
                            if (nestingType > 0 && barEntity.Head.NestingType != Jalvavel.Fnc.BarBlock.NestingType.FullyNested)
                                barEntity.Head.NestingType = (Jalvavel.Fnc.BarBlock.NestingType)nestingType;
                            // A positive barLength replaces the stock length set earlier on the
                            // head.
                            if (double.IsNaN(barLength) == false && barLength > 0)
                                barEntity.Head.Length = barLength;
                            if (string.IsNullOrEmpty(cl) == false)
                                barEntity.Head.Cl = cl;
                        }
                        // The nest-item rows for this bar are kept in the dataTable field and
                        // sorted by SPOS; the loop below pairs the i-th nesting item with the i-th
                        // sorted row, so that order has to match the order of NestingItems.
                        dataTable = NestItem_Factory.GetItemsWithPartIdForBar(bar.BAR_ID.ToInt32());
                        var sortedRows = dataTable == null ? null : dataTable.Select(string.Empty, "SPOS");
                        // Collects the distinct positive part ids, skipping DBNull values, so the
                        // auto-marking stats are fetched in one call and only when at least one id
                        // exists.
                        var partIds = dataTable.Rows.Cast<DataRow>().Where(r => r["PRT_ID"] != System.DBNull.Value).Select(r => r["PRT_ID"].ToInt32(0)).Where(id => id > 0).Distinct().ToList();
                        autoMarkPartStats = partIds.Count > 0 ? Part_Factory.GetPartStatForAutoMarking(partIds) : null;

                        // Builds the set of FNC blocks passed to the part converter: Head is
                        // always included and each enabled tooling option adds its own flag.
                        var blocks = (ConvertFncBlocks)0;
                        blocks |= ConvertFncBlocks.Head;
                        if (options.CopeTooling)
                        {
                            blocks |= ConvertFncBlocks.Macro;
                            blocks |= ConvertFncBlocks.Macro;
                            blocks |= ConvertFncBlocks.Macro;
                        }

                        if (options.CutTooling)
                            blocks |= ConvertFncBlocks.LeadCut;
                        if (options.DrillTooling)
                            blocks |= ConvertFncBlocks.Hole;
                        if (options.MarkTooling)
                            blocks |= ConvertFncBlocks.Mark;
                        if (options.NotchTooling)
                            blocks |= ConvertFncBlocks.Notch;
                        if (options.ScribingTooling)
                            blocks |= ConvertFncBlocks.Scribing;
                        if (options.HandlingTooling)
                            blocks |= ConvertFncBlocks.Handling;

                        // With insertFirst each new part block goes to the front of the bar, so
                        // items A, B, C end up stored as C, B, A; outside sawing mode this happens
                        // only for the heavy sawing cutting sector machine type.
                        var insertFirst = sawingMode == false && fnc.Parameters.MachineType == MachineType.HeavySawingCuttingSector;

                        if (sawingMode)
                        {
                            if (stockProfile != null)
                            {
                                var symmetry = SymmetryType.None;
                                switch (stockProfile.Type)
                                {
                                    case SectionType.I:
                                        symmetry = options.Export.Symmetries.IProfileSymmetry;
                                        break;
                                    case SectionType.U:
                                        symmetry = options.Export.Symmetries.UProfileSymmetry;
                                        break;
                                    case SectionType.Pipe:
                                        symmetry = options.Export.Symmetries.MProfileSymmetry;
                                        break;
                                }

                                if (symmetry == SymmetryType.Half || symmetry == SymmetryType.Full)
                                    insertFirst = true;
                            }
                        }

                        // Reset before the part loop; the flag is read again after the loop when
                        // choosing the bar's Dpt value.
                        fnc.Parameters.IsHoleBackWeb = false;
                        for (int index = 0; index < nesting.NestingItems.Count; index++)
                        {

                            var item = nesting.NestingItems[index];

                            // Items whose part id is negative get an empty name, so all of them
                            // share one PartEntity under the "" key.
                            var partName = "";
                            if (item.GetNestingPart().PartId >= 0)
                                partName = item.GetNestingPart().GetPart().ToString();
                            // When parameter export is on, the symmetry suffix makes each
                            // symmetric variant a distinct key, e.g. "B12" and "B12 (half-symm)"
                            // become two PartEntity objects; when it is off, symmetry is sent as
                            // rotation flags on the PartBlock instead.
                            if (ShouldExportParameter(fnc.Parameters))
                            {
                                switch (((BarNestingItem)item).Symmetry)
                                {
                                    case SymmetryType.None:
                                        break;
                                    case SymmetryType.System:
                                        partName += " (symm)";
                                        break;
                                    case SymmetryType.Half:
                                        partName += " (half-symm)";
                                        break;
                                    case SymmetryType.Full:
                                        partName += " (full-symm)";
                                        break;

                                }
                            }


                            var partEntity = new PartEntity();
                            // partEntities holds one PartEntity per part name for this bar;
                            // repeats of a name only add another PartBlock and reuse the existing
                            // entity.
                            if (partEntities.ContainsKey(partName) == false)
                            {
                                var sourcePart = cam3D.ProjectStructure.Parts.GetItemById(item.GetNestingPart().PartId);
                                // Marking, rotation, automatic marks and nibbling below are
                                // applied to the object returned by ClonePart, while sourcePart is
                                // still the one read for assembly quantities.
                                var part = sourcePart.ClonePart(false);
                                var toolings = part.GetToolings();
                                // Counts as having no internal mark when the toolings or their
                                // Markings collection are null.
                                bool hasInternalMark = toolings == null ? false : toolings.Markings?.Any((marking => marking.Type == PartMarkingType.Internal)) ?? false;
                                if (options.MarkTooling)
                                {
                                    if (options.MarkingAuto)
                                    {
                                        if (hasInternalMark == false)
                                        {
                                            AutoMarkPartStat partStat = null;
                                            // The auto-mark stats are matched through the
                                            // SPOS-sorted row at the same index as the nesting
                                            // item; a missing row, a non-positive part id or a
                                            // missing stat leaves partStat null.
                                            if (sortedRows != null && index >= 0 && index < sortedRows.Length)
                                            {
                                                var partId = sortedRows[index]["PRT_ID"].ToInt32(-1);
                                                if (partId > 0)
                                                {
                                                    if (autoMarkPartStats != null)
                                                    {
                                                        if (autoMarkPartStats.Contains(partId))
                                                            partStat = autoMarkPartStats[partId];
                                                    }
                                                }
                                            }

                                            // Auto-mark options come from the serialized
                                            // CPY_AUTO_MARK_OPT of the first company returned for
                                            // the current company id; without a company no mark is
                                            // added.
                                            var companies = Company_Factory.GetById(CurrentCompany.ID);
                                            if (companies != null)
                                            {
                                                if (companies.Count > 0)
                                                {
                                                    var autoMarkOptions = Jalvavel.Processes.Plm.PartAction.Actions.AutoMarkOptions.Deserialize(((object)companies[0].CPY_AUTO_MARK_OPT).ToString());
                                                    MasterPartState masterState = MasterPartState.Notspecified;
                                                    FinishedPieceState finishedState = FinishedPieceState.Notspecified;
                                                    bool isSubAssemblyComponent = false;
                                                    // Without stats the options are chosen for an
                                                    // unspecified master and finished state that is not
                                                    // a sub-assembly component.
                                                    if (partStat != null)
                                                    {
                                                        masterState = partStat.MasterPart;
                                                        finishedState = partStat.FinishedPiece;
                                                        isSubAssemblyComponent = partStat.IsSubAssemblyComponent;
                                                    }
                                                    var typeOptions = autoMarkOptions.GetOptionsForPart(masterState, finishedState, isSubAssemblyComponent);
                                                    string markText = null;
                                                    // With stats the first generated mark text is used;
                                                    // without stats the part's own name is used,
                                                    // provided the part id is not negative.
                                                    if (partStat != null)
                                                    {
                                                        var markTexts = typeOptions.GetMarkText(Jalvavel.Processes.Plm.PartAction.Actions.AutoMarkValues.GetFromPartStat(partStat));
                                                        if (markTexts != null && markTexts.Length > 0)
                                                            markText = markTexts[0];
                                                    }
                                                    else if (item.GetNestingPart().PartId >= 0)
                                                    {
                                                        markText = item.GetNestingPart().GetPart().ToString();
                                                    }
                                                    if (string.IsNullOrEmpty(markText) == false)
                                                    {
                                                        // The new marking is typed Internal, the same type
                                                        // that was checked for above.
                                                        var marking = new PartMarking(markText);
                                                        marking.Type = PartMarkingType.Internal;
                                                        part.AddTooling(marking);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // In parameter mode the cloned part is rotated to match the item's
                                // symmetry, which pairs with the name suffix given above.
                                if (ShouldExportParameter(fnc.Parameters))
                                    RotateProfilePart((BarNestingItem)item, part);
                                // Automatic marks are adjusted when the part has no markings or
                                // MarkingAlways is set; an internal marking added just above
                                // already counts as a marking.
                                if (options.MarkTooling)
                                {
                                    var partToolings = part.GetToolings();
                                    bool hasMarkings = partToolings == null ? false : partToolings.Markings?.Count > 0;
                                    if (!hasMarkings || options.MarkingAlways)
                                        part.AjustAutoMark(options.AutoMarkOptions);
                                }
                                if (options.NibblingOptions.ActivateConversion)
                                    part.NibbleHoles(options.NibblingOptions);
                                // structureParts keeps the first part stored under each name
                                // across calls; later parts with the same name do not replace it.
                                if (structureParts.ContainsKey(partName) == false)
                                    structureParts.Add(partName, part);
                                // The part is converted with the tooling blocks chosen above and
                                // given the bar's material so that part and bar heads agree.
                                partEntity = FncConverter.ToFnc(part, blocks);
                                partEntity.Head.Material = material;
                                // Slashes in project, drawing, assembly and part names are
                                // replaced by '-' before they go into the head fields.
                                if (item.GetNestingPart().ProjectId >= 0)
                                    partEntity.Head.Contract = item.GetNestingPart().GetProject().Name.Replace("/", "-");
                                if (item.GetNestingPart().DrawingId >= 0)
                                    partEntity.Head.Drawing = item.GetNestingPart().GetDrawing().Name.Replace("/", "-");
                                if (item.GetNestingPart().AssemblyId >= 0)
                                    partEntity.Head.Position = item.GetNestingPart().GetAssembly().Name.Replace("/", "-");
                                if (item.GetNestingPart().PartId >= 0)
                                    partEntity.Head.Mark = partName.Replace("/", "-");
                                partEntity.Head.Mark = partName.Replace("/", "-");

                                // Required quantity is the sum over the part's assemblies of
                                // assembly quantity times each drawing quantity, e.g. one assembly
                                // of 2 used in drawings with quantities 3 and 1 gives 2×3 + 2×1 =
                                // 8; with no assemblies it is 0.
                                var quantity = 0;
                                if (sourcePart.Assemblies != null && sourcePart.Assemblies.Count > 0)
                                {
                                    foreach (PartAssembly partAssembly in sourcePart.Assemblies)
                                    {
                                        var assemblyQuantity = partAssembly.Quantity;
                                        var assembly = partAssembly.GetAssembly();
                                        if (assembly != null)
                                        {
                                            if (assembly.Drawings != null && assembly.Drawings.Count > 0)
                                            {
                                                foreach (AssemblyDrawing assemblyDrawing in assembly.Drawings)
                                                {
                                                    var drawingQuantity = assemblyDrawing.Quantity;
                                                    quantity += assemblyQuantity * drawingQuantity;
                                                }
                                            }
                                        }
                                    }
                                }



                                partEntity.Head.Quantity = quantity;
                                partEntity.Head.Description = item.GetNestingPart().GetPart().Description;
                                partEntity.Head.NetWeight = item.GetNestingPart().GetPart().NetWeight;
                                partEntity.Head.GrossWeight = item.GetNestingPart().GetPart().GrossWeight;
                                // The part head repeats the bar's profile code, profile and unit
                                // so each part carries the same section data as the bar it is
                                // nested on.
                                partEntity.Head.ProfilCode = fncProfile.CP;
                                partEntity.Head.Profil = fncProfile.P;
                                partEntity.Head.Unite = barEntity.Head.Unit;
                                if (fncProfile.CP == "TB")
                                {
                                    partEntity.Head.Sa = fncProfile.SA;
                                    partEntity.Head.Ta = fncProfile.TA;
                                }
                                // Each new PartEntity is added to fnc.Parts once and kept in the
                                // dictionary so later items with the same name reuse it.
                                fnc.Parts.Add(partEntity);

                                partEntities.Add(partName, partEntity);
                            }
                            else
                                partEntity = partEntities[partName];

                            // Each nesting item adds its own block carrying the item quantity, and
                            // it refers to the part through the names copied from the part head.
                            var partBlock = new PartBlock();



                            partBlock.ProjectName = partEntity.Head.Contract;
                            partBlock.DrawingName = partEntity.Head.Drawing;
                            partBlock.AssemblyName = partEntity.Head.Position;
                            partBlock.PartName = partEntity.Head.Mark;
                            partBlock.Quantity = item.Quantity;

                            if (ShouldExportParameter(fnc.Parameters) == false)
                            {
                                // Without parameter export, symmetry becomes rotation flags:
                                // System sets TRot, Half sets TRot and LRot, Full sets LRot, and
                                // None sets neither.
                                switch (((BarNestingItem)item).Symmetry)
                                {
                                    case SymmetryType.System:
                                        partBlock.TRot = true;
                                        break;
                                    case SymmetryType.Half:
                                        partBlock.TRot = true;
                                        partBlock.LRot = true;
                                        break;
                                    case SymmetryType.Full:
                                        partBlock.LRot = true;
                                        break;
                                }
                            }

                            // Delta is set only when the bar has no notch and the row's left notch
                            // is positive; it is then left minus right, e.g. 12 − 5 = 7; otherwise
                            // it stays 0.
                            partBlock.Delta = 0;
                            if (sortedRows != null)
                            {
                                if (index >= 0 && index < sortedRows.Length)
                                {
                                    var row = sortedRows[index];
                                    if (bar.BAR_NOTCH.ToInt32() == 0)
                                    {
                                        if (row["NID_NOTCH_SX"].ToDouble(0) > 0)
                                            partBlock.Delta = row["NID_NOTCH_SX"].ToDouble(0) - row["NID_NOTCH_DX"].ToDouble(0);
                                    }
                                }
                            }
                            // insertFirst prepends the block, reversing the stored order of parts
                            // on the bar.
                            if (insertFirst)
                                barEntity.PartCollection.Insert(0, partBlock);
                            else
                                barEntity.PartCollection.Add(partBlock);

                            // The profile is added to fnc.Profiles at most once per call, since
                            // every item here uses the same first profile.
                            if (profileNames.Contains(profile.Name) == false)
                            {
                                fnc.Profiles.Add(fncProfile);
                                profileNames.Add(profile.Name);
                            }
                        }
                    }

                    // Dpt is set to 1 only for PP profiles when Tang is 37, tube type tooling is 2
                    // and the back-web hole flag was set during the loop.
                    if (fnc.Parameters.Tang == 37 && options.TubeTypeTooling == 2)
                    {
                        if (fncProfile.CP == "PP")
                        {

                            if (fnc.Parameters.IsHoleBackWeb)
                                barEntity.Head.Dpt = 1;
                        }
                    }

                    // The bar is added to fnc before the write, so the written file holds it along
                    // with whatever fnc already held.
                    fnc.Bars.Add(barEntity);
                    // Nothing is written when the folder is empty, yet the bar, parts and
                    // materials stay in fnc either way.
                    result = GetToolingExportFolder(nesting, orderPrefix);
                    if (string.IsNullOrEmpty(result) == false)
                        fnc.WriteTo(result);

                }
            }
            catch
            {

            }
            // Returns the export folder, or an empty string when the Cam3D is not a cutting one or
            // an exception came before the folder was resolved.
            return result;
        }

        #endregion Methods
    }

}
