/*
 * Converts nestings in both directions between the stored PlateNesting model and the nesting
 * engine. CreateLoadNesting rebuilds an engine nesting from a PlateNesting. It looks for a stock
 * entity whose format identifier matches, creates a format and a nesting from it, and copies in
 * the sizes, part positions, front lines and zones. SolrozoNestingToSolrozo goes the other way: it
 * reads a nesting item by reflection into a PlateNesting, sets its stage from a key string, and
 * lets AddNestingLeadCutNumber attach cut statistics for later stages. The FormatIdentifier it
 * writes from the stock plate Id is the value CreateLoadNesting later matches against each
 * entity's FormatIdentificator field.
 */
using IEntity = Wpm.Implement.Manager.IEntity;
using System;
using System.Collections.Generic;
using System.Linq;
using Actcut.SolrozoCAMConstants;
using Actcut.NestingManager;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.V412.R1.Drafter;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Wpm.Implement.Manager;
using IPart = Actcut.NestingManager.IPart;
using INesting = Actcut.NestingManager.INesting;
using NestingStage = Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Returns the nesting built from the first stock entity that matches the format and for
        /// which both AddFormat and CreateNesting return non-null; entities that fail either step
        /// are skipped, and null is returned when none succeeds.
        /// </summary>
        private INesting CreateLoadNesting(INestingEngine nestingEngine, MaterialData materialData, PlateNesting nesting, IEnumerable<IEntity> stockPlates, System.Drawing.Color ceditcolor)
        {
            var stockManager = new SolrozoCamStockManager(solrozoCamContext);
            var plist = stockManager.GetSolrozoCamStockPlateRefList(materialData.StockPlates);
            foreach (var entity in stockManager.GetEntityListFromGuid(plist))
            {
                // Exact string comparison, so an identifier that differs only in case does not
                // match.
                if (!entity.GetFieldValueAsString("FormatIdentificator").Equals(nesting.FormatIdentifier)) continue;
                var format = nestingEngine.AddFormat(entity);
                if (format == null) continue;
                var ncnesting = nestingEngine.CreateNesting(format);
                if (ncnesting == null) continue;
                ncnesting.FrontWaste = nesting.FrontWaste;
                ncnesting.LeftSideFrontLine = nesting.LeftSideFrontLine;
                ncnesting.Length = nesting.LengthUsed;
                ncnesting.Name = nesting.Name;
                ncnesting.TotalWaste = nesting.TotalWaste;
                ncnesting.UtilLength = nesting.UtilLength;
                ncnesting.UtilWidth = nesting.UtilWidth;
                ncnesting.Width = nesting.WidthUsed;
                ncnesting.NestingType = Actcut.SolrozoCAMConstants.NestingCreationType.CreateAttached;
                ncnesting.Multiplicity = 1;

                // Positions, front lines and zones are each optional; a null or empty collection
                // adds nothing of that kind.
                if (nesting.Positions?.Count > 0)
                {
                    IPart part = null;
                    var partKey = "";
                    var bSymmetry = false;
                    var angle = 0;
                    
                    // Sorting on the part-set key, falling back to the part key, groups the
                    // positions of one part together, so the part is resolved and added to the
                    // engine once per group and not once per position.
                    foreach (var pnPosition in nesting.Positions.OrderBy(position => position.PartSetKey ?? position.PartKey))
                    {
                        if ((pnPosition.PartSetKey ?? pnPosition.PartKey) != partKey)
                        {
                            // Clearing the part on each key change means that when a group's part
                            // cannot be resolved, every position in that group is skipped at the
                            // null check below.
                            part = null;
                            partKey = pnPosition.PartSetKey ?? pnPosition.PartKey;
                            // The guid is looked up by PartKey even when grouping by PartSetKey,
                            // so within a part-set group the first position's PartKey decides
                            // which part is added.
                            var partGuid = materialData.NestParts.FirstOrDefault(p => p.PartKey == pnPosition.PartKey)?.Guid;

                            if (!string.IsNullOrEmpty(partGuid))
                            {
                                // get the original part from the original plate first and use it for piecesets
                                var originalPart = stockPlates.FirstOrDefault(p => p.GetFieldValueAsString(PropertyNames.PartGuid) == partGuid);

                                if (originalPart != null)
                                    part = nestingEngine.AddPart(originalPart, false);
                                else
                                    Log.WriteLog(LogEventType.Warning, $"Nesting Part {pnPosition.PartKey} can't be deduced from the original plate", "", "");
                            }

                        }

                        if (part == null) continue;
                        // Angle and mirror flag are reset for each position so values from the
                        // previous position do not carry over.
                        angle = 0;
                        bSymmetry = false;
                        
                        // SymX and SymY both true gives a 180 degree turn without mirroring, SymX
                        // alone gives a mirror, and SymY alone gives a 180 degree turn plus a
                        // mirror; any other combination leaves angle 0 and no mirror.
                        if (pnPosition.SymX == true && pnPosition.SymY == true)
                        {
                            angle = 180;
                        }
                        else if (pnPosition.SymX == true && pnPosition.SymY == false)
                        {
                            bSymmetry = true;
                        }
                        else if (pnPosition.SymX == false && pnPosition.SymY == true)
                        {
                            angle = 180;
                            bSymmetry = true;
                        }

                        part.PartSet.Color = ceditcolor;
                        // The extra angle is added to the stored one with no normalisation; for
                        // example, a stored 270 with both symmetries set is passed as 450.
                        ncnesting.AddNestingItemPosition(part.PartSet,
                            pnPosition.PosX,
                            pnPosition.PosY,
                            pnPosition.Angle + angle,
                            bSymmetry,
                            pnPosition.FlamesNb,
                            pnPosition.FlamesGap);
                    }
                }

                if (nesting.AdvFrontLines?.Count > 0)
                {
                    // The front offcut is kept whenever at least one front line is present.
                    ncnesting.KeepFrontOffcut = true;
                    ICompleteFrontLine fl1 = null;
                    IFrontLine fl2 = null;
                    foreach (var advfrontline in nesting.AdvFrontLines)
                    {
                        // Each stored front line creates both a complete front line and a plain
                        // front line, which receive the same points; points are only added when
                        // the complete front line was created.
                        fl1 = ncnesting.CreateCompleteFrontLine(true);
                        fl2 = ncnesting.CreateFrontLine(true);
                        if (fl1 != null)
                        {
                            foreach (var advfrontlinepoint in advfrontline.Points)
                            {
                                fl2.AddPoint(advfrontlinepoint.X, advfrontlinepoint.Y, false);
                                fl1.AddPoint(advfrontlinepoint.X, advfrontlinepoint.Y);
                            }
                        }
                    }
                }

                if (nesting.Zones?.Count > 0)
                {
                    foreach (var zone in nesting.Zones)
                    {
                        // Each zone spans the whole stock plate width, and its length and width
                        // are passed twice, in both pairs of size arguments.
                        var zon = ncnesting.AddZone(false, zone.Position, zone.Length, nesting.StockPlate.Width, zone.Length, nesting.StockPlate.Width);
                        // Clamps are added only when the zone was created and the stored zone has
                        // a clamp list.
                        if (zone.Clamps != null && zon != null)
                        {
                            foreach (var clamp in zone.Clamps)
                                zon.AddClamp(clamp.Position, clamp.IsActive);
                        }
                    }
                }
                return ncnesting;
            }
            return null;
        }

        /// <summary>
        /// Overwrites, on the destination, every custom field listed by GetCustomFields with the
        /// source's value; fields outside that list are left unchanged.
        /// </summary>
        private static void CopyFirstEntityInSecond(IEntity source, IEntity destination)
        {
            foreach (var customField in SolrozoCamStockManager.GetCustomFields())
                destination.SetFieldValue(customField.CustomFieldKey, source.GetFieldValue(customField.CustomFieldKey));
        }

        /// <summary>
        /// Reads the nesting item entirely through reflection on property names, starting from its
        /// FirstStockFormat object, and builds a PlateNesting from the values found.
        /// </summary>
        private PlateNesting SolrozoNestingToSolrozo(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INesting ningItem, MaterialData materialData, ValvoNia.Base.TradCombos.StockTypeCollection types)
        {
            var type = ningItem.GetType();
            var o = type.GetProperty("FirstStockFormat").GetValue(ningItem);
            var name = o.GetType().GetProperty("Name").GetValue(o).ToString();
            // When parsing fails, TryParse leaves the out value at 0, so the multiplicity and
            // waste values fall back to zero.
            int.TryParse(o.GetType().GetProperty("FormatNumber").GetValue(o).ToString(), out var cnc);
            double.TryParse(o.GetType().GetProperty("FrontWaste").GetValue(o).ToString(), out double front);
            double.TryParse(o.GetType().GetProperty("TotalWaste").GetValue(o).ToString(), out double total);
            double.TryParse(o.GetType().GetProperty("UtilLength").GetValue(o).ToString(), out double util);
            // The index is always 0 here.
            var scrap = 0;
            var op = o.GetType().GetProperty("Format");
            var of = op.GetValue(o);
            // The Key of the Format's MatierePrecedente object is the string that the stage
            // mapping below compares against the stage keys.
            var ncl = of.GetType().GetProperty("MatierePrecedente").GetValue(of);
            var matprec = ncl.GetType().GetProperty("Key").GetValue(ncl).ToString();
            const string stageEnd = "science.drafter1.labo.ui::localization.stageend";
            const string stageOptim = "jobs.optim::localization.calculating";
            const string stagePartsRemaining = "picklist::localization.piecesremaining";
            const string stageUnknown = "global.main::enigma.unknown_stage";
            // The null-conditional chain lets a format without StructAndVersion or Version pass,
            // which leaves the Version at 0.
            var structAndVersionProperty = of.GetType().GetProperty("StructAndVersion");
            var structAndVersion = structAndVersionProperty?.GetValue(of);
            var versionProperty = structAndVersion?.GetType().GetProperty("Version");
            var version = versionProperty?.GetValue(structAndVersion);

            var nea = new PlateNesting
            {
                Key = name,
                Name = name,
                Multiplicity = cnc,
                FrontWaste = front * 100,
                TotalWaste = total * 100,
                UtilLength = util,
                Index = scrap,
                Version = 0
            };

            if (version != null && int.TryParse(version.ToString(), out int vers))
                nea.Version = vers;

            // The end key maps to Complete, the calculating key to Running, the remaining-pieces
            // and unknown-stage keys to InProgress, and any other key to Unknown.
            if (matprec == stageEnd)
                nea.Stage = NestingStage.Complete;
            else if (matprec == stageOptim)
                nea.Stage = NestingStage.Running;
            else if (matprec == stagePartsRemaining || matprec == stageUnknown)
                nea.Stage = NestingStage.InProgress;
            else
                nea.Stage = NestingStage.Unknown;

            // This relies on the enum order: cut statistics are read only for stages whose value
            // is at least Running.
            if (nea.Stage >= NestingStage.Running)
                AddNestingLeadCutNumber(structAndVersion, nea);

            // Results, positions and the stock plate need materialData and its StockPlates, and
            // positions also need NestParts; otherwise those members and FormatIdentifier keep
            // their default values.
            if (materialData != null && materialData.StockPlates != null)
            {
                nea.NestResults = ConvertFromSolrozoCadNestResult(o.GetType().GetProperty("Results").GetValue(o), name, materialData);
                if (materialData.NestParts != null)
                    nea.Positions = ConvertFromSolrozoCadPnPosition(o.GetType().GetProperty("Sheets").GetValue(o), materialData);
                nea.StockPlate = ConvertToStockPlate(o.GetType().GetProperty("InitialStock").GetValue(o), materialData.StockPlates, types);
                nea.FormatIdentifier = nea.StockPlate.Id.ToString();
            }

            // Front lines and zones are read whether or not materialData is present.
            nea.AdvFrontLines = GetAFLines(o.GetType().GetProperty("FrontLines").GetValue(o));
            nea.Zones = GetPnZones(o.GetType().GetProperty("Zones").GetValue(o));
            return nea;
        }

        /// <summary>
        /// Copies cut statistics from the reflected StructAndVersion object into the PlateNesting;
        /// a null object leaves it unchanged.
        /// </summary>
        private void AddNestingLeadCutNumber(object o, PlateNesting test)
        {
            if (o == null) return;

            // LeadCutNumber is set only when the helper returns a value, so a missing value keeps
            // the existing number.
            int? value1 = SolrozoCamWrapperHelper.GetIntValue(o, "leadCutNumber");
            if (value1 != null)
            {
                test.LeadCutNumber = (int)value1;
            }

            List<PlateNestingInfos> l = new List<PlateNestingInfos>();

            double? value2 = SolrozoCamWrapperHelper.GetDoubleValue(o, "TotalNetCutLength");
            double? value3 = SolrozoCamWrapperHelper.GetDoubleValue(o, "TotalNetCutCount");
            int? value4 = SolrozoCamWrapperHelper.GetIntValue(o, "NestingNetCutCount");

            // The first call adds the net total length entry from total length, total count and
            // nesting count; the second call adds the per-part entry without a nesting count.
            SolrozoCamWrapperHelper.ComputeNestingInfo(l, Traduction.TradWord("picklist::localization.kpi_nettotallength"), 
                Traduction.TradWord("pierce::localization.pierce_unitnet"), value2, value3, value4);

            double? value6 = SolrozoCamWrapperHelper.GetDoubleValue(o, "PartNetCutLength");
            double? value5 = SolrozoCamWrapperHelper.GetDoubleValue(o, "PartNetCutCount");

            SolrozoCamWrapperHelper.ComputeNestingInfo(l, Traduction.TradWord("picklist::localization.kpi_netpartlength"), 
                Traduction.TradWord("pierce::localization.pierce_unitnet"), value6, value5, null);

            // The list is assigned only when at least one entry was added, so the existing
            // PlateNestingInfos stays when nothing was computed.
            if (l != null && l.Count > 0)
            {
                test.PlateNestingInfos = l;
            }
        }

    }
}
