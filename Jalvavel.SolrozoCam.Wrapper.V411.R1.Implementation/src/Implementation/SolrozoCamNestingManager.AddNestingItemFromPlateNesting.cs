/*
 * Converts plate-nesting results between two shapes. ExtractPlateNestingData reads a wrapper
 * nesting object by reflection into a PlateNesting record: wastes, stage, version, nest results,
 * positions, stock plate, front lines and zones. AddNestingItemFromPlateNesting replays such a
 * record into a nesting engine: it registers the matching stock plate as a format, creates a
 * nesting, then adds part positions, advanced front lines, and zones with clamps. The
 * FormatIdentifier that extraction builds from the stock plate Id is the value the insertion
 * compares with each stock-plate entity's GUID field. importCustomFields copies custom field
 * values from one entity to another.
 */
using IEntity = Wpm.Implement.Manager.IEntity;
using Wpm.Implement.Manager;
using Jalvavel.Solrozo.Base.Model;
using Actcut.NestingManager;
using Wpm.Schema.Kernel;
using Jalvavel.Solrozo.Base;
using static Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base.Enums;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Base.TradCombos;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System;
using System.Reflection;
using INesting = Actcut.NestingManager.INesting;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        /// <summary>
        /// Insertion of the components coming from an SolrozoPlaque Nesting
        /// </summary>
        private INesting AddNestingItemFromPlateNesting(INestingEngine nestingEngine, MaterialData materialData,
            PlateNesting pNestingResult, IEnumerable<IEntity> bradavanEntities, Color color)
        {
            // The material's stock plates are resolved first to entity references and then to
            // entities. The loop below picks the entity whose GUID field equals the record's
            // FormatIdentifier.
            SolrozoCamStockManager stockManager = new SolrozoCamStockManager(this._solrozoCamContext);
            List<long> stockPlateRefList = stockManager.GetSolrozoCamStockPlateRefList(materialData.StockPlates);
            IEntity stockPlate;

            foreach (var entity in stockManager.GetEntityListFromGuid(stockPlateRefList))
            {
                // A null FormatIdentifier never matches. If AddFormat or CreateNesting returns
                // null for a matching entity, the loop moves on to the next entity. The method
                // returns the first nesting it builds, or null after the loop.
                if (entity.GetFieldValueAsString(Entities.ArsoStockplate.Fields.GUID).Equals(pNestingResult.FormatIdentifier) == true)
                {
                    stockPlate = entity;
                    IFormat format = nestingEngine.AddFormat(stockPlate);

                    if (format != null)
                    {
                        INesting nesting = nestingEngine.CreateNesting(format);

                        if (nesting != null)
                        {
                            // Waste and size values are copied from the record as they are.
                            // Multiplicity is set to 1 whatever the record's own Multiplicity is.
                            nesting.FrontWaste = pNestingResult.FrontWaste;
                            nesting.Length = pNestingResult.LengthUsed;
                            nesting.NestingType = Actcut.SolrozoCAMConstants.NestingCreationType.ncNormal;
                            nesting.LeftSideFrontLine = pNestingResult.LeftSideFrontLine;
                            nesting.Width = pNestingResult.WidthUsed;
                            nesting.Name = pNestingResult.Name;
                            nesting.UtilWidth = pNestingResult.UtilWidth;
                            nesting.TotalWaste = pNestingResult.TotalWaste;
                            nesting.UtilLength = pNestingResult.UtilLength;
                            nesting.Multiplicity = 1;

                            /// Insertion des pièces au calepin
                            if (pNestingResult.Positions != null && pNestingResult.Positions.Count > 0)
                            {
                                IPart part = null;
                                string partKey = "";

                                // Ordering by the set key, falling back to the part key, groups
                                // positions of the same part. Each distinct part is then added to
                                // the engine once, and part and partKey carry over to later
                                // positions of the same group.
                                foreach (PnPosition pnPosition in pNestingResult.Positions.OrderBy(position => position.PartSetKey ?? position.PartKey))
                                {
                                    string key = pnPosition.PartSetKey ?? pnPosition.PartKey;
                                    if (partKey != key)
                                    {
                                        // The part is cleared before each new key. If the key has
                                        // no nest part or no matching entity, every position of
                                        // that group is skipped instead of reusing the previous
                                        // group's part.
                                        part = null;
                                        string guid = pnPosition.PartSetKey ?? pnPosition.PartKey;
                                        partKey = guid;

                                        // Only keys present in the material's NestParts are
                                        // inserted. An unknown key is skipped without a log entry,
                                        // unlike a missing entity below.
                                        string materialPartSetGuid = materialData.NestParts.FirstOrDefault(nestPart => nestPart.Guid == guid)?.Guid;

                                        if (!string.IsNullOrEmpty(materialPartSetGuid))
                                        {
                                            // The first entity whose part-set GUID equals the
                                            // nest-part GUID is used.
                                            IEntity partSet = bradavanEntities.FirstOrDefault(arsoParts => materialPartSetGuid == arsoParts.GetFieldValueAsString(Entities.ArsoPartset.Fields.GUID));

                                            if (partSet is not null)
                                            {
                                                part = nestingEngine.AddPart(partSet, false);
                                            }
                                            else
                                            {
                                                // The message shows PartKey even when the lookup
                                                // used PartSetKey.
                                                Log.WriteLog(LogEventType.Error, "SolrozoCamNestingManager->AddNestingItemFromPlateNesting->Missing ArsoPartSet with PartKey: " + pnPosition.PartKey, "", "");
                                            }
                                        }
                                    }

                                    if (part != null)
                                    {
                                        int makAngle = 0;
                                        bool reflect = false;
                                        // Symmetry flags map to engine transforms. Both set adds
                                        // 180 degrees without reflection; X only reflects; Y only
                                        // adds 180 degrees and reflects; neither leaves the angle
                                        // unchanged. Example: Angle 90 with only SymY gives 270,
                                        // reflected.
                                        if (pnPosition.SymX && pnPosition.SymY)
                                        {
                                            makAngle = 180;
                                        }
                                        else if (pnPosition.SymX && !pnPosition.SymY)
                                        {
                                            reflect = true;
                                        }
                                        else if (!pnPosition.SymX && pnPosition.SymY)
                                        {
                                            makAngle = 180;
                                            reflect = true;
                                        }

                                        // The color is set on the part set for every placed
                                        // position, so all parts placed in this nesting carry the
                                        // same color.
                                        part.PartSet.Color = color;

                                        nesting.AddNestingItemPosition(part.PartSet, pnPosition.PosX, pnPosition.PosY, pnPosition.Angle + makAngle, reflect,
                                                                        pnPosition.FlamesNb, pnPosition.FlamesGap);
                                    }
                                }
                            }

                            if (pNestingResult.AdvFrontLines != null && pNestingResult.AdvFrontLines.Count > 0)
                            {
                                // The front offcut is kept only when the record has at least one
                                // advanced front line.
                                nesting.KeepFrontOffcut = true;
                                foreach (AdvFrontLine line in pNestingResult.AdvFrontLines)
                                {
                                    IFrontLine frontLine = null;
                                    ICompleteFrontLine cfl = null;

                                    // Each advanced line yields both a complete front line and a
                                    // plain front line, and every point goes to both. When the
                                    // complete line is null, the plain one gets no points.
                                    cfl = nesting.CreateCompleteFrontLine(true);
                                    frontLine = nesting.CreateFrontLine(true);

                                    if (cfl != null)
                                    {
                                        foreach (AdvFrontLinePoint point in line.Points)
                                        {
                                            frontLine.AddPoint(point.X, point.Y, false);
                                            cfl.AddPoint(point.X, point.Y);
                                        }
                                    }
                                }
                            }
                            if (pNestingResult.Zones != null && pNestingResult.Zones.Count > 0)
                            {
                                foreach (PnZone zone in pNestingResult.Zones)
                                {
                                    // Each zone spans the full stock plate width, and its length
                                    // and that width are passed twice. pNestingResult.StockPlate
                                    // must be set whenever zones exist; extraction sets it only
                                    // when material data with stock plates was given.
                                    IZone actcutZone = nesting.AddZone(false, zone.Position, zone.Length, pNestingResult.StockPlate.Width, zone.Length, pNestingResult.StockPlate.Width);
                                    // Clamps are added only when the zone has a clamp list and the
                                    // engine returned a zone for it.
                                    if (zone.Clamps != null)
                                    {
                                        if (actcutZone != null)
                                        {
                                            foreach (PnClamp clamp in zone.Clamps)
                                            {
                                                actcutZone.AddClamp(clamp.Position, clamp.IsActive);
                                            }
                                        }
                                    }
                                }
                            }
                            return nesting;        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Each custom field listed by the stock manager is copied from source to target under the
        /// same key. Fields outside that list are left untouched on the target.
        /// </summary>
        private static void importCustomFields(IEntity source, IEntity target)
        {
            foreach (var customField in SolrozoCamStockManager.GetCustomFields())
            {
                target.SetFieldValue(customField.CustomFieldKey, source.GetFieldValue(customField.CustomFieldKey));
            }
        }

        private PlateNesting ExtractPlateNestingData(Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INesting nesting, MaterialData materialData, StockTypeCollection allStocks)
        {
            // Every value is read by property name through reflection. If a property is absent,
            // GetProperty returns null and the following GetValue call throws.
            object platenestingInfos = nesting.GetType().GetProperty("PlateNestingInfos").GetValue(nesting);
            string key;
            string name;
            int multiplicity;
            double frontWaste;
            double totalWaste;
            double utilLength;
            object pnName;
            // Values are turned to text and parsed with the current culture. A failed parse leaves
            // the variable at 0.
            double.TryParse(platenestingInfos.GetType().GetProperty("FrontWaste").GetValue(platenestingInfos).ToString(), out frontWaste);
            object arsoPlateNestingInfos = platenestingInfos.GetType().GetProperty("ArsoPlateNestingInfos").GetValue(platenestingInfos);
            double.TryParse(platenestingInfos.GetType().GetProperty("TotalWaste").GetValue(platenestingInfos).ToString(), out totalWaste);
            name = platenestingInfos.GetType().GetProperty("Name").GetValue(platenestingInfos).ToString();
            key = name;
            int.TryParse(platenestingInfos.GetType().GetProperty("Multiplicity").GetValue(platenestingInfos).ToString(), out multiplicity);
            // The UtilLength value of the ArsoPlateNestingInfos object is kept as an object: its
            // text decides the stage, and its Version property, if any, gives the version.
            // utilLength itself comes from StockPlateLength.
            pnName = arsoPlateNestingInfos.GetType().GetProperty("UtilLength").GetValue(arsoPlateNestingInfos);
            double.TryParse(platenestingInfos.GetType().GetProperty("StockPlateLength").GetValue(platenestingInfos).ToString(), out utilLength);
            // Front and total waste are multiplied by 100; for example, 0.125 becomes 12.5. Index
            // and Version start at 0.
            PlateNesting pNestingResult = new PlateNesting()
            {
                Key = key,
                Name = name,
                Multiplicity = multiplicity,
                FrontWaste = frontWaste * 100,
                TotalWaste = totalWaste * 100,
                UtilLength = utilLength,
                Index = 0,
                Version = 0
            };

            object tumber = pnName;
            var tumberTest = tumber?.ToString();

            // Version stays 0 unless the object exposes a Version property whose text parses as an
            // integer.
            object f = tumber?.GetType()?.GetProperty("Version")?.GetValue(tumber);

            if (f is not null)
            {
                if (int.TryParse(f.ToString(), out int v))
                {
                    pNestingResult.Version = v;
                }
            }


            // Text "0" maps to Initial, "1" to Final, and "2" or "3" to Engine. Anything else,
            // including a null object (null text), maps to Unknown.
            if (tumberTest == "0")

            {
                pNestingResult.Stage = NestingStage.Initial;
            }
            else if (tumberTest == "1")
            {
                pNestingResult.Stage = NestingStage.Final;
            }
            else if (tumberTest == "2" || tumberTest == "3")
            {
                pNestingResult.Stage = NestingStage.Engine;
            }
            else
            {
                pNestingResult.Stage = NestingStage.Unknown;
            }

            // The extra conversion runs for every stage whose enum value orders at or after Final.
            if (pNestingResult.Stage >= NestingStage.Final)
            {
                SolrozoCamWrapperHelper.ConvertPlateNestingInfos(pnName, pNestingResult);
            }
            if (materialData != null && materialData.StockPlates != null)
            {
                // Nest results, stock plate and FormatIdentifier are filled only when material
                // data with stock plates is given. Positions also need NestParts. Otherwise they
                // stay unset, and AddNestingItemFromPlateNesting then finds no matching stock
                // plate.
                pNestingResult.NestResults = ExtractPlateNestResultCollection(platenestingInfos.GetType().GetProperty("NestResults").GetValue(platenestingInfos), key, materialData);
                if (materialData.NestParts != null)
                {
                    pNestingResult.Positions = GetNestResultPositions(platenestingInfos.GetType().GetProperty("NestingItems").GetValue(platenestingInfos), materialData);
                }
                pNestingResult.StockPlate = GetStockPlate(platenestingInfos.GetType().GetProperty("StockPlate").GetValue(platenestingInfos), materialData.StockPlates, allStocks);
                // The stock plate Id as text becomes the identifier that insertion compares with
                // each entity's GUID field.
                pNestingResult.FormatIdentifier = pNestingResult.StockPlate.Id.ToString();
            }
            // Front lines and zones are read even when no material data is supplied.
            pNestingResult.AdvFrontLines = GetAdvFrontLines(platenestingInfos.GetType().GetProperty("ArsoAdvFrontLines").GetValue(platenestingInfos));
            pNestingResult.Zones = GetZones(platenestingInfos.GetType().GetProperty("ArsoZones").GetValue(platenestingInfos));

            return pNestingResult;



        }

        /// <summary>
        /// Returns an empty list, never null, when the input is null or is not an IEnumerable of
        /// objects. Items for which GetNestResult yields no PnNestResult are dropped, so the result
        /// can be shorter than the source collection.
        /// </summary>
        private List<PnNestResult> ExtractPlateNestResultCollection(object nestResultCollection, string key, MaterialData materialData)
        {
            List<PnNestResult> bradavanNest = new List<PnNestResult>();

            if (nestResultCollection != null && nestResultCollection is IEnumerable<object> collection)
            {

                foreach (var nestResult in collection)
                {
                    if (GetNestResult(nestResult, key, materialData) is PnNestResult pnnestResult)
                    {
                        bradavanNest.Add(pnnestResult);
                    }
                }

            }
            return bradavanNest;
        }
    }
}
