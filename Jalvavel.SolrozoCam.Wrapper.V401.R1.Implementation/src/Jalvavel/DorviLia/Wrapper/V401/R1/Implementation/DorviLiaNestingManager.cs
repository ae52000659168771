/*
 * Builds a nesting on a stock plate from a plate nesting description and writes stock plate and
 * nesting data into entity fields as encoded text. AddNestings finds the stock entity whose GUID
 * equals the plate nesting's format identifier. It then creates a format and a nesting through the
 * engine and copies the sizes, part positions, front lines and clamp zones. FillSecondaryPart
 * writes its own fields and calls FillNestingPart partway through, so the material and comment
 * fields are set as part of it. AddAdditionalFields copies every custom field value from a stock
 * plate entity to the nesting entity under the same key.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Actcut.ActcutModel;
using Actcut.NestingManager;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.DorviLia.Wrapper.Interface;
using Jalvavel.DorviLia.Wrapper.V401.R1.Drafter;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Wpm.Implement.Manager;

namespace Jalvavel.DorviLia.Wrapper.V401.R1.Implementation
{
    public partial class DorviLiaNestingManager : DorviLiaBase, IDorviLiaNestingManager
    {
        /// <summary>
        /// Writes the material, grade and three comment fields from the stock plate. When the stock
        /// plate is null, all five fields are still set, each to the encoded empty string.
        /// </summary>
        private static void FillNestingPart(IEntity stockPlateNesting, StockPlate stockPlate, Encoder encoder)
        {
            if (stockPlate != null)
            {
                stockPlateNesting.SetFieldValue(StockPlateKeyHelper.PN_PIECE_MATERIAL, stockPlate.Casting.ToASCII(encoder));
                stockPlateNesting.SetFieldValue(StockPlateKeyHelper.PN_PIECE_GRADE, stockPlate.MaterialName.ToASCII(encoder));
                stockPlateNesting.SetFieldValue(StockPlateKeyHelper.PN_PIECE_COMMENT2, stockPlate.Comment2.ToASCII(encoder));
                stockPlateNesting.SetFieldValue(StockPlateKeyHelper.PN_PIECE_COMMENT1, stockPlate.Comment1.ToASCII(encoder));
                stockPlateNesting.SetFieldValue(StockPlateKeyHelper.PN_PIECE_COMMENT3, stockPlate.Comment3.ToASCII(encoder));
            }
            else
            {
                stockPlateNesting.SetFieldValue(StockPlateKeyHelper.PN_PIECE_MATERIAL, string.Empty.ToASCII(encoder));
                stockPlateNesting.SetFieldValue(StockPlateKeyHelper.PN_PIECE_GRADE, string.Empty.ToASCII(encoder));
                stockPlateNesting.SetFieldValue(StockPlateKeyHelper.PN_PIECE_COMMENT2, string.Empty.ToASCII(encoder));
                stockPlateNesting.SetFieldValue(StockPlateKeyHelper.PN_PIECE_COMMENT1, string.Empty.ToASCII(encoder));
                stockPlateNesting.SetFieldValue(StockPlateKeyHelper.PN_PIECE_COMMENT3, string.Empty.ToASCII(encoder));
            }
        }

        /// <summary>
        /// If nestingName is null, calling ToString on it throws a NullReferenceException. That
        /// exception, like any other from the write, is swallowed, so the name field is simply left
        /// unset and the caller never sees a failure.
        /// </summary>
        private static void FillCommonPart(IEntity stockPlateNesting, String nestingName, Encoder encoder)
        {
            try
            {
                stockPlateNesting.SetFieldValue(StockPlateKeyHelper.PN_NAME, nestingName.ToString().ToASCII(encoder));
            }
            catch (Exception)
            {
                // Nothing to do
            }
        }

        /// <summary>
        /// Fields are written in order. An exception stops the remaining writes and is passed on
        /// to the caller.
        /// </summary>
        private static void FillSecondaryPart(IEntity stockPlateNesting, StockPlate stockPlate, int lineId,
                                              MaterialCodeType originIDType, Profile_Category profileCategory,
                                              int endCapsIsSquared, Encoder encoder)
        {
            try
            {
                // The line id is written as its decimal text, for example 12 becomes "12".
                stockPlateNesting.SetFieldValue(StockPlateKeyHelper.PN_VALIDE_END, lineId.ToString().ToASCII(encoder));
                // The enum is stored as its underlying integer text, not its member name.
                stockPlateNesting.SetFieldValue(StockPlateKeyHelper.PN_ORG_TYPE,
                                                ((int) originIDType).ToString().ToASCII(encoder));
                // Casting to char writes the category as the single character with that numeric
                // code, for example a value of 65 becomes "A".
                stockPlateNesting.SetFieldValue(StockPlateKeyHelper.PN_MAT_ID,
                                                ((char) profileCategory).ToString().ToASCII(encoder));
                // A zero value skips this write, so whatever the field already held is kept.
                if (endCapsIsSquared != 0)
                {
                    stockPlateNesting.SetFieldValue(StockPlateKeyHelper.PN_ORG_KEY_NAME,
                                                    endCapsIsSquared.ToString().ToASCII(encoder));
                }
                FillNestingPart(stockPlateNesting, stockPlate, encoder);
                // Only a stock plate with a non-empty file name gets a completed offcut file name.
                // A missing plate or an empty name stores the encoded empty string instead.
                if (stockPlate != null && !string.IsNullOrEmpty(stockPlate.FileName))
                {
                    stockPlateNesting.SetFieldValue(StockPlateKeyHelper.PN_BASETYPE_NAME,
                                                    DorviLiaWrapperHelper.CompleteOffcutFileName(
                                                        stockPlate.FileName).ToASCII(encoder));
                }
                else
                {
                    stockPlateNesting.SetFieldValue(StockPlateKeyHelper.PN_BASETYPE_NAME,
                                                    string.Empty.ToASCII(encoder));
                }
            }
            catch (Exception)
            {
                // Let the caller see the failure
                throw;
            }
        }

        /// <summary>
        /// Returns the nesting built on the first stock entity that matches the format identifier
        /// and for which the engine creates both a format and a nesting. Returns null when no stock
        /// entity gets that far.
        /// </summary>
        private INesting AddNestings(INestingEngine nestingEngine, MaterialData materialData,
                                             PlateNesting plateNesting, IEnumerable<IEntity> secondaryPartList, Color color)
        {
            var stockManager = new DorviLiaStockManager(ez);
            // Resolves the material's stock plates to references, then to entities, before they
            // are matched by GUID.
            var guidList = stockManager.GetDorviLiaStockPlateRefList(materialData.StockPlates);
            IEnumerable<IEntity> stockPlatesList = stockManager.GetEntityListFromGuid(guidList);

            foreach (var stock in stockPlatesList)
            {
                if (!stock.GetFieldValueAsString(StockPlateKeyHelper.ST_GUID).Equals(plateNesting.FormatIdentifier))
                {
                    continue;
                }
                // If the engine fails to create the format or the nesting, the loop moves on to
                // the next stock entity instead of returning.
                IFormat format = nestingEngine.AddFormat(stock);
                if (format == null)
                {
                    continue;
                }
                INesting nestingOnStockPlate = nestingEngine.CreateNesting(format);
                if (nestingOnStockPlate == null)
                {
                    continue;
                }

                nestingOnStockPlate.FrontWaste = plateNesting.FrontWaste;
                nestingOnStockPlate.LeftSideFrontLine = plateNesting.LeftSideFrontLine;
                nestingOnStockPlate.Name = plateNesting.Name;
                // The nesting is always created with a multiplicity of one, whatever the plate
                // nesting holds.
                nestingOnStockPlate.Multiplicity = 1;
                nestingOnStockPlate.Length = plateNesting.LengthUsed;
                nestingOnStockPlate.TotalWaste = plateNesting.TotalWaste;
                nestingOnStockPlate.NestingType = NestingCreationType.PARTAL_NESTING_ON_STOCK_PLATE;


                nestingOnStockPlate.UtilLength = plateNesting.UtilLength;
                nestingOnStockPlate.UtilWidth = plateNesting.UtilWidth;
                nestingOnStockPlate.Width = plateNesting.WidthUsed;

                if (plateNesting.Positions != null && plateNesting.Positions.Count > 0)
                {
                    IPart part = null;
                    string identifier = "";
                    // Sorting by the part set key, or by the part key when there is none, puts
                    // positions of the same part next to each other. The engine part is then added
                    // once per group. For example, keys B, A, B sort to A, B, B, and AddPart is
                    // called twice, not three times.
                    foreach (
                        var pnPosition in
                            plateNesting.Positions.OrderBy(position => position.PartSetKey ?? position.PartKey))
                    {
                        if (identifier != (pnPosition.PartSetKey ?? pnPosition.PartKey))
                        {
                            part = null;
                            identifier = pnPosition.PartSetKey ?? pnPosition.PartKey;
                            // The GUID is looked up with the PartKey of the group's first
                            // position, even when the group is keyed by PartSetKey.
                            string guid =
                                materialData.NestParts.FirstOrDefault(part1 => part1.PartKey == pnPosition.PartKey)?
                                            .Guid;
                            if (!string.IsNullOrEmpty(guid))
                            {
                                // The engine part comes from the secondary part whose GetPartGUID
                                // result equals the nest part GUID.
                                IEntity completePart = secondaryPartList.FirstOrDefault(part1 => GetPartGUID(part1) == guid);
                                if (completePart != null)
                                {
                                    part = nestingEngine.AddPart(completePart, false);
                                }
                                else
                                {
                                    // When no part is found or the GUID is empty, part stays null
                                    // and every position in this group is skipped.
                                    Log.WriteLog(LogEventType.DEBUG, "Cannot found part with KEY" + pnPosition.PartKey);
                                }
                            }
                        }
                        if (part != null)
                        {
                            // The two symmetry flags map to an extra rotation and a mirror flag.
                            // Both set gives 180 degrees with no mirror. SymX alone gives a mirror
                            // only. SymY alone gives 180 degrees plus a mirror. Neither leaves the
                            // position unchanged. For example, angle 90 with only SymY becomes 270
                            // mirrored.
                            double rotation = 0;
                            bool symetry = false;

                            // Resolve symetry 
                            if (pnPosition.SymX && pnPosition.SymY)
                            {
                                rotation = 180;
                            }
                            else if (pnPosition.SymX && !pnPosition.SymY)
                            {
                                symetry = true;
                            }
                            else if (!pnPosition.SymX && pnPosition.SymY)
                            {
                                rotation = 180;
                                symetry = true;
                            }

                            // Every placed position sets the same colour on its part set, so parts
                            // shared with other nestings take this colour too.
                            part.PartSet.Color = color;

                            nestingOnStockPlate.AddNestingItemPosition(part.PartSet, pnPosition.PosX, pnPosition.PosY,
                                                                       pnPosition.Angle + rotation, symetry,
                                                                       pnPosition.FlamesNb, pnPosition.FlamesGap);
                        }
                    }
                }
                if (plateNesting.AdvFrontLines != null && plateNesting.AdvFrontLines.Count > 0)
                {
                    // Keeping the front offcut is switched on as soon as any advanced front line
                    // exists.
                    nestingOnStockPlate.KeepFrontOffcut = true;
                    ICompleteFrontLine completeFrontLine = null;
                    IFrontLine frontLine = null;
                    foreach (var line in plateNesting.AdvFrontLines)
                    {
                        // Each advanced line creates a new complete line and a new front line. Its
                        // points are added to both only when the complete line was created.
                        completeFrontLine = nestingOnStockPlate.CreateCompleteFrontLine(true);
                        frontLine = nestingOnStockPlate.CreateFrontLine(true);

                        if (completeFrontLine != null)
                        {
                            foreach (AdvFrontLinePoint point in line.Points)
                            {
                                frontLine.AddPoint(point.X, point.Y, false);
                                completeFrontLine.AddPoint(point.X, point.Y);
                            }
                        }
                    }
                }
                if (plateNesting.Zones != null && plateNesting.Zones.Count > 0)
                {
                    foreach (PnZone zone in plateNesting.Zones)
                    {
                        // The zone spans the full stock plate width, starting at the zone
                        // position, with the zone length. Length and width are passed twice.
                        IZone newZone = nestingOnStockPlate.AddZone(false, zone.Position, zone.Length,
                                                                    plateNesting.StockPlate.Width, zone.Length,
                                                                    plateNesting.StockPlate.Width);
                        // Clamps are added only when the engine returns a zone and the zone has a
                        // clamp list.
                        if (zone.Clamps != null && newZone != null)
                        {
                            foreach (PnClamp clamp in zone.Clamps)
                            {
                                newZone.AddClamp(clamp.Position, clamp.IsActive);
                            }
                        }
                    }
                }
                // Returns right after the first stock entity that reaches this point, so any later
                // entities with the same GUID are ignored.
                return nestingOnStockPlate;
            }
            return null;
        }

        private static void AddAdditionalFields(IEntity stockPlate, IEntity stockPlateNesting)
        {
            // Each configured custom field is copied by key from the stock plate entity. The value
            // is passed through as returned, with no encoding.
            List<IDorviLiaCustomField> customFieldList = DorviLiaStockManager.GetCustomFields();
            foreach (IDorviLiaCustomField field in customFieldList)
            {
                stockPlateNesting.SetFieldValue(field.CustomFieldKey, stockPlate.GetFieldValue(field.CustomFieldKey));
            }
        }
    }
}
