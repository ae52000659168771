/*
 * Writes nesting-partition data onto CAD block fields and rebuilds an imported plate nesting
 * inside a nesting engine. SetPartitionFields writes the cut count, material type, category and an
 * optional default plate length, hands the plate-derived fields to SetBlockPartitionFields, then
 * writes the offcut file name; every value goes through ToASCII with the caller's encoder.
 * AddNestingToFormat finds the stock entity whose Casting field equals the nesting's format
 * identifier, adds it as a format, creates a nesting, then copies dimensions, part positions,
 * front lines, and zones with their clamps. CopyCustomFields copies each custom field from a
 * format entity onto a block.
 */
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        #region Configuration

        /// <summary>
        /// Set Block Field on parition Module or Machine3d object
        /// </summary>
        /// <param name="CadBlock">Block on which fields must be added</param>
        /// <param name="stockPlate">Stock plate iof the plate nesting</param>
        private static void SetBlockPartitionFields(Wpm.Implement.Manager.IEntity CadBlock, StockPlate stockPlate, Encoder encoder)
        {
            // With no plate, the same five fields are written as empty strings, so the block
            // always carries them whether or not a plate exists.
            if (stockPlate != null)
            {
                // Field names do not match the source properties one to one: Casting goes to
                // Reference, Comment2 to Shift and Comment1 to PlateLot.
                CadBlock.SetFieldValue(EnumManager.MFField.Reference, stockPlate.Casting.ToASCII(encoder));
                CadBlock.SetFieldValue(EnumManager.MFField.Shift, stockPlate.Comment2.ToASCII(encoder));
                CadBlock.SetFieldValue(EnumManager.MFField.PlateLot, stockPlate.Comment1.ToASCII(encoder));
                CadBlock.SetFieldValue(EnumManager.MFField.Alloy, stockPlate.MaterialName.ToASCII(encoder));
                CadBlock.SetFieldValue(EnumManager.MFField.Comment3, stockPlate.Comment3.ToASCII(encoder));
            }
            else
            {
                CadBlock.SetFieldValue(EnumManager.MFField.Reference, string.Empty.ToASCII(encoder));
                CadBlock.SetFieldValue(EnumManager.MFField.PlateLot, string.Empty.ToASCII(encoder));
                CadBlock.SetFieldValue(EnumManager.MFField.Shift, string.Empty.ToASCII(encoder));
                CadBlock.SetFieldValue(EnumManager.MFField.Comment3, string.Empty.ToASCII(encoder));
                CadBlock.SetFieldValue(EnumManager.MFField.Alloy, string.Empty.ToASCII(encoder));
            }
        }

        /// <summary>
        /// Set Block Field Index on parition Module or Machine3d object
        /// </summary>
        /// <param name="CadBlock">Block on which fields must be added</param>
        /// <param name="i">index of the plate</param>
        private static void SetPartitionIndex(Wpm.Implement.Manager.IEntity CadBlock, string i, Encoder encoder)
        {
            // Any exception from the write is swallowed, so a failing index write never interrupts
            // the caller.
            try
            {
                // This is the same Index field that SetPartitionFields fills with the category
                // character, so whichever of the two methods runs later leaves its value in that
                // field.
                CadBlock.SetFieldValue(EnumManager.MFField.Index, i.ToString().ToASCII(encoder));
            }
            catch (Exception)
            {
                // We do not manage it
            }
        }

        /// <summary>
        /// Sets the partition fields of the passed block
        /// </summary>
        /// <param name="CadBlock"></param>
        private static void SetPartitionFields(Wpm.Implement.Manager.IEntity CadBlock, StockPlate plate, int nbOfCuts, MaterialCodeType materialCodeType, Profile_Category category, int defaultPlateLength, Encoder encoder)
        {
            // Stays empty unless the plate has a file name, so the Offcut field is still written,
            // as an empty string, for a null plate or a plate without a file.
            string fileName = string.Empty;
            // One try block covers every write, so an exception stops the remaining writes while
            // the fields already set stay as written.
            try
            {
                CadBlock.SetFieldValue(EnumManager.MFField.NbCuts, nbOfCuts.ToString().ToASCII(encoder));
                CadBlock.SetFieldValue(EnumManager.MFField.Type, ((int)materialCodeType).ToString().ToASCII(encoder));
                // The category enum is cast to char, so its underlying numeric value becomes a
                // single character code rather than its decimal digits.
                CadBlock.SetFieldValue(EnumManager.MFField.Index, ((char)category).ToString().ToASCII(encoder));

                // Zero means no default length; the field is then left untouched. A non-zero
                // length is stored in the DefaultPlateWidth field.
                if (defaultPlateLength != 0)
                {
                    CadBlock.SetFieldValue(EnumManager.MFField.DefaultPlateWidth, defaultPlateLength.ToString().ToASCII(encoder));
                }

                SetBlockPartitionFields(CadBlock, plate, encoder);

                if (plate != null && !string.IsNullOrEmpty(plate.FileName))
                {
                    fileName = SolrozoCamWrapperHelper.CompleteOffcutFileName(plate.FileName);
                }

                CadBlock.SetFieldValue(EnumManager.MFField.Offcut, fileName.ToASCII(encoder));
            }
            catch (Exception)
            {
                // We do not manage it
            }
        }

        /// <summary>
        /// Add a nesting to an CadEntityFormat
        /// </summary>
        /// <param name="engine"></param>
        /// <param name="materialData"></param>
        /// <param name="plateNesting"></param>
        /// <param name="genericBlocks"></param>
        /// <param name="realPartColor"></param>
        /// <returns></returns>
        private Actcut.NestingManager.INesting AddNestingToFormat(Actcut.NestingManager.INestingEngine engine, MaterialData materialData, PlateNesting plateNesting, IEnumerable<Wpm.Implement.Manager.IEntity> genericBlocks, Color realPartColor)
        {
            Actcut.NestingManager.IFrontLine FrontLine = null;
            Actcut.NestingManager.ICompleteFrontLine CompleteFrontLine = null;
            // The nesting's stock plates are first mapped to references, and those references are
            // then resolved to engine entities.
            var entityManager = new SolrozoCamStockManager(SolrozoCamContext);
            var pnListRef = entityManager.GetSolrozoCamStockPlateRefList(materialData.StockPlates);
            var stockList = entityManager.GetEntityListFromGuid(pnListRef);
            // The first stock whose Casting matches and yields both a format and a nesting is used
            // and returned. If AddFormat or CreateNesting returns null, the search continues with
            // the next matching stock. The method returns null when nothing succeeds.
            foreach (var stock in stockList)
            {
                //Search stock plate referenced in nesting list
                if (stock.GetFieldValueAsString(EnumManager.MFField.Casting).Equals(plateNesting.FormatIdentifier))
                {
                    var format = engine.AddFormat(stock);
                    if (format != null)
                    {
                        //Create nesting with stockPlate
                        var nest = engine.CreateNesting(format);
                        if (nest != null)
                        {
                            nest.FrontWaste = plateNesting.FrontWaste;

                            nest.Name = plateNesting.Name;
                            nest.Length = plateNesting.LengthUsed;
                            nest.LeftSideFrontLine = plateNesting.LeftSideFrontLine;
                            nest.UtilWidth = plateNesting.UtilWidth;
                            nest.UtilLength = plateNesting.UtilLength;
                            // Multiplicity is always fixed at 1 and the type is marked as
                            // imported, whatever the source nesting holds.
                            nest.Multiplicity = 1;
                            nest.NestingType = Actcut.SolrozoCAMConstants.NestingCreationType.IMPORTED;
                            nest.TotalWaste = plateNesting.TotalWaste;
                            nest.Width = plateNesting.WidthUsed;

                            // Positions are sorted by PartSetKey, falling back to PartKey, so
                            // positions sharing a key are adjacent and the engine part is added
                            // once per group. For keys A, A, B, AddPart is called twice.
                            if (plateNesting.Positions?.Count > 0)
                            {
                                Actcut.NestingManager.IPart cadPart = null;
                                string guidUsed = "";
                                //Add entity positions
                                foreach (var pnPosition in plateNesting.Positions.OrderBy(position => position.PartSetKey ?? position.PartKey))
                                {

                                    // A new group resets cadPart. The part is then looked up by
                                    // the first position's PartKey, not by the set key. If that
                                    // key is absent from NestParts or has no matching block,
                                    // cadPart stays null and every position of the group is
                                    // skipped.
                                    if (guidUsed != (pnPosition.PartSetKey ?? pnPosition.PartKey))
                                    {
                                        cadPart = null;
                                        guidUsed = pnPosition.PartSetKey ?? pnPosition.PartKey;
                                        // The lookup only confirms that a nest part with this
                                        // PartKey exists; the guid it returns is the PartKey
                                        // itself.
                                        var guid = materialData.NestParts.FirstOrDefault(part => part.Guid == pnPosition.PartKey)?.Guid;
                                        if (!string.IsNullOrEmpty(guid))
                                        {
                                            var block = genericBlocks.FirstOrDefault(entity => entity.GetFieldValueAsString(EnumManager.MFField.Reference) == guid);
                                            if (block != null)
                                            {
                                                cadPart = engine.AddPart(block, false);
                                            }
                                            else
                                            {
                                                Log.WriteLog(LogEventType.WARNING, "Failed to obtain CadEntity with PartKey: " + pnPosition.PartKey);
                                            }
                                        }
                                    }

                                    if (cadPart != null)
                                    {
                                        int angleDecalX = 0;
                                        var mirrored = false;
                                        // Symmetry flags are turned into rotation and mirroring.
                                        // Both flags give a 180 degree turn without mirroring, X
                                        // alone gives a mirror, Y alone gives a 180 degree turn
                                        // plus a mirror, and neither leaves the position
                                        // unchanged. For example, Angle 90 with only SymY set is
                                        // added as 270, mirrored.
                                        if (pnPosition.SymX && pnPosition.SymY)
                                        {
                                            angleDecalX = 180;
                                        }
                                        else if (pnPosition.SymX && !pnPosition.SymY)
                                        {
                                            mirrored = true;
                                        }
                                        else if (!pnPosition.SymX && pnPosition.SymY)
                                        {
                                            angleDecalX = 180;
                                            mirrored = true;
                                        }

                                        // The colour is set on the shared part set for every
                                        // position, so all placements of a part show
                                        // realPartColor.
                                        cadPart.PartSet.Color = realPartColor;

                                        nest.AddNestingItemPosition(cadPart.PartSet, pnPosition.PosX, pnPosition.PosY, pnPosition.Angle + angleDecalX, mirrored, pnPosition.FlamesNb, pnPosition.FlamesGap);
                                    }
                                }
                            }

                            //Add all front lines
                            if (plateNesting.AdvFrontLines?.Count > 0)
                            {
                                // Any advanced front line makes the nesting keep its front offcut.
                                nest.KeepFrontOffcut = true;
                                CompleteFrontLine = null;
                                FrontLine = null;
                                foreach (var frontLine in plateNesting.AdvFrontLines)
                                {
                                    // Each source front line creates a new front line and a new
                                    // complete front line, and the same points are fed to both.
                                    // Points are added only when the complete front line was
                                    // created.
                                    CompleteFrontLine = nest.CreateCompleteFrontLine(true);
                                    FrontLine = nest.CreateFrontLine(true);
                                    if (CompleteFrontLine != null)
                                    {
                                        foreach (var frontLinePoint in frontLine.Points)
                                        {
                                            FrontLine.AddPoint(frontLinePoint.X, frontLinePoint.Y, false);
                                            CompleteFrontLine.AddPoint(frontLinePoint.X, frontLinePoint.Y);
                                        }
                                    }
                                }
                            }

                            //Add all zones and clamps
                            if (plateNesting.Zones?.Count > 0)
                            {
                                foreach (var pnZone in plateNesting.Zones)
                                {
                                    // Each zone spans the full stock plate width, and its length
                                    // and width are both passed twice.
                                    var zone = nest.AddZone(false, pnZone.Position, pnZone.Length, plateNesting.StockPlate.Width, pnZone.Length, plateNesting.StockPlate.Width);
                                    // Clamps are added only when the zone has a clamp list and the
                                    // engine actually returned a zone.
                                    if (pnZone.Clamps != null)
                                    {
                                        if (zone != null)
                                        {
                                            foreach (var clamp in pnZone.Clamps)
                                            {
                                                zone.AddClamp(clamp.Position, clamp.IsActive);
                                            }
                                        }
                                    }
                                }
                            }
                            return nest;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Add custom fields
        /// </summary>
        /// <param name="formatEntity"></param>
        /// <param name="cadBlock"></param>
        private static void CopyCustomFields(Wpm.Implement.Manager.IEntity formatEntity, Wpm.Implement.Manager.IEntity cadBlock)
        {
            // Every custom field key is copied from the format entity onto the block, replacing
            // the block's value; unlike the partition fields, these values get no ASCII
            // conversion.
            foreach (var field in SolrozoCamStockManager.GetCustomFields())
            {
                cadBlock.SetFieldValue(field.CustomFieldKey, formatEntity.GetFieldValue(field.CustomFieldKey));
            }
        }

        #endregion Configuration
    }
}
