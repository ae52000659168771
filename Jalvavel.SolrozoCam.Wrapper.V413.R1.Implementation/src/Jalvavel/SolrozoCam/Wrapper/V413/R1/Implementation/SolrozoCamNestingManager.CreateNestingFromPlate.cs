/*
 * Rebuilds a cutting-engine nesting from a stored plate description, and reads that description
 * from a database nesting object through reflection. ReadPlateNesting fills a PlateNesting with
 * waste rates, positions, stock plate, front lines and zones. It sets FormatIdentifier from the
 * found stock plate's Id. CreateNestingFromPlate later compares that value with each stock
 * entity's "DORREVIK : NUMEROITEM1" field to choose the format it nests on. ApplyNestingInfos adds
 * lead-cut, drilling, crown and cut information for later stages, and CopyCustomFields copies the
 * stock manager's custom fields between entities.
 */
using IEntity = Wpm.Implement.Manager.IEntity;
using Actcut.SolrozoCAMConstants;
using Actcut.NestingManager;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.TradCombos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using Wpm.Implement.Manager;
using NestingStage = Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Returns the nesting built on the first stock entity whose identifier matches and for
        /// which both the format and the nesting are created. It returns null when no entity
        /// qualifies, so callers must handle a null result.
        /// </summary>
        private Actcut.NestingManager.INesting CreateNestingFromPlate(
            INestingEngine nestingEngine, MaterialData materialData,
            PlateNesting plateNesting, IEnumerable<IEntity> entityList,
            Color primaryColor)
        {
            SolrozoCamStockManager stockManager = new SolrozoCamStockManager(solrozoCamContext);
            // Only entities referenced by the material's stock plates are scanned, and they are
            // scanned in the order the stock manager returns them.
            List<long> planList = stockManager.GetSolrozoCamStockPlateRefList(materialData.StockPlates);
            foreach (IEntity nestItem in stockManager.GetEntityListFromGuid(planList))
            {

                if (nestItem.GetFieldValueAsString("DORREVIK : NUMEROITEM1").Equals(plateNesting.FormatIdentifier))
                {
                    IFormat format = nestingEngine.AddFormat(nestItem);

                    // A null format or nesting does not end the search; the loop moves on to the
                    // next stock entity.
                    if (format != null)
                    {
                        Actcut.NestingManager.INesting nesting = nestingEngine.CreateNesting(format);

                        if (nesting != null)
                        {
                            nesting.FrontWaste = plateNesting.FrontWaste;
                            nesting.Name = plateNesting.Name;
                            nesting.LeftSideFrontLine = plateNesting.LeftSideFrontLine;
                            nesting.Length = plateNesting.LengthUsed;
                            nesting.Width = plateNesting.WidthUsed;
                            // Every rebuilt nesting is marked as manual with a multiplicity of
                            // one, whatever the stored nesting held.
                            nesting.NestingType = Actcut.SolrozoCAMConstants.NestingCreationType.Manual;
                            nesting.Multiplicity = 1;
                            nesting.TotalWaste = plateNesting.TotalWaste;
                            nesting.UtilLength = plateNesting.UtilLength;
                            nesting.UtilWidth = plateNesting.UtilWidth;

                            if ((plateNesting.Positions != null) && (plateNesting.Positions.Count > 0))
                            {
                                IPart refNestPart = null;
                                string oldPartKey = "";
                                // Sorting by PartSetKey, falling back to PartKey, groups the
                                // positions of the same part together. Each part is then added to
                                // the engine once and reused for every position in its group.
                                foreach (PnPosition position in plateNesting.Positions.OrderBy(position => position.PartSetKey ?? position.PartKey))
                                {
                                    // A new group is detected by comparing its key with the
                                    // previous one. The lookup and the AddPart call run only on
                                    // the first position of each group.
                                    if (oldPartKey != (position.PartSetKey ?? position.PartKey))
                                    {
                                        // This reset keeps a failed lookup from attaching
                                        // positions to the previous group's part.
                                        refNestPart = null;

                                        // Both keys must match, so a part set entry and a plain
                                        // part that share a PartKey are told apart.
                                        string guid = materialData.NestParts.FirstOrDefault((nestPart) =>
                                        {
                                            return nestPart.PartSetKey == position.PartSetKey &&
                                                   nestPart.PartKey == position.PartKey;
                                        })?.Guid;

                                        oldPartKey = position.PartSetKey ?? position.PartKey;

                                        // When no nest part matches, refNestPart stays null and
                                        // the group's positions are skipped without a warning.
                                        if (!string.IsNullOrEmpty(guid))
                                        {
                                            IEntity nestEntity = entityList.FirstOrDefault((entity) =>
                                            {
                                                return entity.Guid.ToString() == guid;
                                            });

                                            if (nestEntity != null)
                                            {
                                                refNestPart = nestingEngine.AddPart(nestEntity, false);
                                            }
                                            else
                                            {
                                                // When the entity is missing from entityList, only
                                                // this warning marks that the whole group is
                                                // dropped.
                                                Log.WriteLog(LogEventType.Warning, $"Impossible d'ajouter la pièce {position.PartKey} : cette pièce n'est pas dans la " +
                                                                                   "base de données de Sp.Control", "");
                                            }
                                        }
                                    }

                                    // Positions of a group whose part could not be resolved are
                                    // not placed.
                                    if (refNestPart != null)
                                    {
                                        int angle = 0;
                                        bool sym = false;

                                        // The symmetry flags are turned into an extra angle and a
                                        // mirror flag. Both flags give 180° without a mirror, SymX
                                        // alone gives a mirror at 0°, SymY alone gives 180° with a
                                        // mirror (set by the block below), and neither gives 0°
                                        // with no mirror.
                                        if ((position.SymX && position.SymY))
                                        {
                                            angle = 180;
                                        }
                                        else if ((position.SymX || position.SymY))
                                        {
                                            sym = true;
                                        }

                                        // This block overrides the earlier branch for the
                                        // SymY-only case. For example, a stored angle of 90 with
                                        // only SymY set is placed at 270 and mirrored.
                                        if (!position.SymX && position.SymY)
                                        {
                                            angle = 180;
                                            sym = true;
                                        }

                                        // The colour is set on the shared part set, so every
                                        // placement of the part takes primaryColor.
                                        refNestPart.PartSet.Color = primaryColor;

                                        // The extra symmetry angle is added to the stored angle
                                        // and not normalised, so 180 + 270 is passed as 450.
                                        nesting.AddNestingItemPosition(refNestPart.PartSet, position.PosX, position.PosY, position.Angle + angle, sym, position.FlamesNb, position.FlamesGap);
                                    }
                                }
                            }

                            if ((plateNesting.AdvFrontLines != null) && (plateNesting.AdvFrontLines.Count > 0))
                            {
                                // Keeping the front offcut is switched on only when advanced front
                                // lines exist.
                                nesting.KeepFrontOffcut = true;
                                IFrontLine frontLine = null;
                                ICompleteFrontLine completePathLine = null;

                                // Each stored path line becomes its own front line. All of their
                                // points are also appended, in order, to a single complete front
                                // line.
                                foreach (var pathLine in plateNesting.AdvFrontLines)
                                {
                                    frontLine = nesting.CreateFrontLine(true);

                                    // The complete front line is created once and then shared
                                    // across all path lines.
                                    if (completePathLine == null)
                                    {
                                        completePathLine = nesting.CreateCompleteFrontLine(true);
                                    }

                                    foreach (var point in pathLine.Points)
                                    {
                                        // The coordinates are cast to double, and the trailing
                                        // false is passed for every point.
                                        frontLine.AddPoint((double)point.X, (double)point.Y, false);
                                        completePathLine.AddPoint((double)point.X, (double)point.Y);
                                    }
                                }
                            }

                            if ((plateNesting.Zones != null) && (plateNesting.Zones.Count > 0))
                            {
                                foreach (PnZone zone in plateNesting.Zones)
                                {
                                    // Each zone spans the full stock plate width. Its length and
                                    // the plate width are passed twice, as the pairs of sizes
                                    // AddZone expects, so plateNesting.StockPlate must be set
                                    // whenever zones exist.
                                    IZone nestZone = nesting.AddZone(false, zone.Position, zone.Length, plateNesting.StockPlate.Width, zone.Length, plateNesting.StockPlate.Width);

                                    // Clamps are added only when the zone carries a clamp list and
                                    // the engine returned a zone.
                                    if (zone.Clamps != null)
                                    {
                                        if (nestZone != null)
                                        {
                                            foreach (PnClamp clamp in zone.Clamps)
                                            {
                                                nestZone.AddClamp(clamp.Position, clamp.IsActive);
                                            }
                                        }
                                    }
                                }
                            }
                            // The nesting is returned from inside the loop, so later stock
                            // entities with the same identifier are never used.
                            return nesting;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Copies, key by key, the value of every custom field listed by the stock manager from
        /// source to destination.
        /// </summary>
        private static void CopyCustomFields(IEntity source, IEntity destination)
        {
            foreach (ISolrozoCamCustomField customField in SolrozoCamStockManager.GetCustomFields())
            {
                destination.SetFieldValue(customField.CustomFieldKey, source.GetFieldValue(customField.CustomFieldKey));
            }
        }

        /// <summary>
        /// Fills a PlateNesting from the database nesting by reading its properties through
        /// reflection. The plain values come from the DataRow, the version from DataSP.DataMT.REVI,
        /// and the remaining lists from the named helper properties.
        /// </summary>
        private PlateNesting ReadPlateNesting(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INesting dbNesting, MaterialData dbMaterial, StockTypeCollection dbFormats)
        {
            string key = string.Empty, name = string.Empty, material = string.Empty;
            int multiplicity = 0, index = 0, version = 0;
            double ff = 0, tw = 0, ul = 0;

            // Every value is reached through reflection on runtime property names, so each named
            // property must exist on the runtime type.
            object dtNesting = dbNesting.GetType().GetProperty(@"DataRow").GetValue(dbNesting);

            name = dtNesting.GetType().GetProperty("NA").GetValue(dtNesting).ToString();
            key = dtNesting.GetType().GetProperty("RNSTRefMF").GetValue(dtNesting).ToString();
            // The RNSTLG value is parsed as UtilLength. When parsing fails, TryParse sets the out
            // value to 0, so an unreadable value reads as zero.
            double.TryParse(dtNesting.GetType().GetProperty("RNSTLG").GetValue(dtNesting).ToString(), out ul);
            // The waste rates are stored as fractions and scaled to percentages below. For
            // example, "0.12" becomes a FrontWaste of 12.
            double.TryParse(dtNesting.GetType().GetProperty("RNSTTauxCP").GetValue(dtNesting).ToString(), out ff);
            double.TryParse(dtNesting.GetType().GetProperty("RNSTTauxC").GetValue(dtNesting).ToString(), out tw);
            multiplicity = 0;
            index = 0;

            object sp = dbNesting.GetType().GetProperty("DataSP").GetValue(dbNesting);
            // The null-conditional chain leaves version at 0 when DataSP, DataMT or REVI is
            // missing.
            object mt = sp?.GetType()?.GetProperty("DataMT")?.GetValue(sp);
            object version1 = mt?.GetType()?.GetProperty("REVI")?.GetValue(mt);
            if (version1 != null)
            {
                int.TryParse(version1.ToString(), out version);
            }

            PlateNesting plateNesting = new PlateNesting()
            {
                Key = key,
                Name = name,
                Multiplicity = multiplicity,
                FrontWaste = ff * 100,
                TotalWaste = tw * 100,
                UtilLength = ul,
                Index = index,
                Version = version
            };

            // Maps the material string to a nesting stage; any other value falls back to NC4.
            if (material == "TOPCUT")
            {
                plateNesting.Stage = NestingStage.TopCut;
            }
            else if (material == "ROUTER")
            {
                plateNesting.Stage = NestingStage.Router;
            }
            else if (material == "OXYCUT")
            {
                plateNesting.Stage = NestingStage.Oxygen;
            }
            else if (material == "PLASMOPUNCH")
            {
                plateNesting.Stage = NestingStage.Plasma;
            }
            else
            {
                plateNesting.Stage = NestingStage.NC4;
            }

            // Extra nesting information is read only for stages that NestingStage orders at or
            // after Oxygen.
            if (plateNesting.Stage >= NestingStage.Oxygen)
            {
                ApplyNestingInfos(sp, plateNesting);
            }

            // Results, positions and the stock plate need the material's stock plates. Without
            // them, these fields keep their defaults.
            if ((dbMaterial != null) && (dbMaterial.StockPlates != null))
            {
                plateNesting.NestResults = BuildNestResults(
                    dbNesting.GetType().GetProperty("DgnInfoBandes").GetValue(dbNesting),
                    key, dbMaterial);

                if (dbMaterial.NestParts != null)
                {
                    // Positions also need the material's nest parts, since BuildPositions is given
                    // the material.
                    plateNesting.Positions = BuildPositions(dbNesting.GetType().GetProperty("DataPieces").GetValue(dbNesting), dbMaterial);
                }

                plateNesting.StockPlate = FindStockPlate(dbNesting.GetType().GetProperty("FrmRef").GetValue(dbNesting), dbMaterial.StockPlates, dbFormats);
                // This string is the value CreateNestingFromPlate matches against "DORREVIK :
                // NUMEROITEM1".
                plateNesting.FormatIdentifier = plateNesting.StockPlate.Id.ToString();
            }

            // Front lines and zones are parsed even when no material data is supplied.
            plateNesting.AdvFrontLines = ParseFrontLines(dbNesting.GetType().GetProperty("LngPolyGroupeChute").GetValue(dbNesting));

            plateNesting.Zones = ParsePnZones(dbNesting.GetType().GetProperty("MapDataZones").GetValue(dbNesting));

            return plateNesting;
        }

        /// <summary>
        /// Does nothing when dataSP is null. Otherwise it sets LeadCutNumber only when CORO_NB_AMOR
        /// is present, then builds information entries for drilling, crown and cut.
        /// </summary>
        private void ApplyNestingInfos(object dataSP, PlateNesting plateNesting)
        {
            double? crownTestWidth = null, crownTestHeight = null;
            if (dataSP != null)
            {
                int? leadCutNumber = SolrozoCamWrapperHelper.GetIntValue(dataSP, @"CORO_NB_AMOR");

                if (leadCutNumber != null)
                {
                    plateNesting.LeadCutNumber = (int)leadCutNumber;
                }

                List<PlateNestingInfos> nestingInfos = new List<PlateNestingInfos>();

                // Information PERCAGE
                int? perageNb = SolrozoCamWrapperHelper.GetIntValue(dataSP, "PERA_NB");
                if (perageNb != null)
                {
                    SolrozoCamWrapperHelper.ComputeNestingInfo(nestingInfos, Traduction.TradWord("Perçages"), null, null, null, perageNb);
                }

                // crownTest Width
                crownTestWidth = SolrozoCamWrapperHelper.GetDoubleValue(dataSP, "CORO_LA_PIEC");

                // crownTest Height
                crownTestHeight = SolrozoCamWrapperHelper.GetDoubleValue(dataSP, "CORO_HA_PIEC");

                // Information Couronne
                SolrozoCamWrapperHelper.ComputeNestingInfo(nestingInfos, Traduction.TradWord("Couronne"), Traduction.TradWord("test"), crownTestWidth, crownTestHeight, leadCutNumber);

                // Decoupe Length
                crownTestHeight = SolrozoCamWrapperHelper.GetDoubleValue(dataSP, "DECO_LG_DECO");

                // Decoupe Width
                crownTestWidth = SolrozoCamWrapperHelper.GetDoubleValue(dataSP, "DECO_LA_DECO");

                // Information Découpe
                SolrozoCamWrapperHelper.ComputeNestingInfo(nestingInfos, Traduction.TradWord("Découpe"), Traduction.TradWord("test"), crownTestWidth, crownTestHeight, null);

                // PlateNestingInfos is replaced only when at least one entry was produced;
                // otherwise it keeps its earlier value. The cut entry reuses the crown variables,
                // with the DECO_LG_DECO length as the height and DECO_LA_DECO as the width.
                if (nestingInfos.Count > 0)
                {
                    plateNesting.PlateNestingInfos = nestingInfos;
                }
            }
        }
    }
}
