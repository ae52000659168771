/*
 * Fills nesting-engine entities and builds an engine nesting from a computed plate nesting. The
 * Set* helpers write offcut, bundle and item values into an entity's custom fields, each turned
 * into an ASCII string through the given encoder. WriteNesting finds the stock entity whose
 * OffcutIndex field equals the nesting's format identifier, adds it as a format, creates a nesting
 * on it and copies in the sizes, part positions, front lines and zones with clamps.
 * CopyCustomFields copies the stock manager's custom fields from one entity to another.
 */
using System;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Tools;
using Jalvavel.SolrozoCam.Wrapper.V402.R1.Drafter;
using System.Drawing;
using System.Linq;
using ValvoNia.Base.Enums;
using Wpm.Implement.Manager;
using Actcut.NestingManager;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        #region methods

        #region private and static methods

        /// <summary>
        /// Writes five offcut fields as a group: Casting, MaterialName, Comment2, Comment3 and
        /// Comment1 go to SourceMaterial, CasSteel, OF_NSerie, CasConvArt and OF_NBultNorma. With a
        /// null offcut, each field gets the encoded empty string, so values left by an earlier
        /// offcut are cleared rather than kept.
        /// </summary>
        private static void SetOffcutData(IEntity nestItem, StockPlate spOffcut, Encoder mEncoder)
        {
            if (spOffcut != null)
            {
                nestItem.SetFieldValue(
                    ValdevikSolrozoCamCustomFields.SourceMaterial,
                    spOffcut.Casting.ToASCII(mEncoder));

                nestItem.SetFieldValue(
                    ValdevikSolrozoCamCustomFields.CasSteel,
                    spOffcut.MaterialName.ToASCII(mEncoder));

                nestItem.SetFieldValue(
                    ValdevikSolrozoCamCustomFields.OF_NSerie,
                    spOffcut.Comment2.ToASCII(mEncoder));

                nestItem.SetFieldValue(
                    ValdevikSolrozoCamCustomFields.CasConvArt,
                    spOffcut.Comment3.ToASCII(mEncoder));

                nestItem.SetFieldValue(
                    ValdevikSolrozoCamCustomFields.OF_NBultNorma,
                    spOffcut.Comment1.ToASCII(mEncoder));
            }
            else
            {
                nestItem.SetFieldValue(
                    ValdevikSolrozoCamCustomFields.SourceMaterial,
                    string.Empty.ToASCII(mEncoder));

                nestItem.SetFieldValue(
                    ValdevikSolrozoCamCustomFields.CasSteel,
                    string.Empty.ToASCII(mEncoder));

                nestItem.SetFieldValue(
                    ValdevikSolrozoCamCustomFields.OF_NSerie,
                    string.Empty.ToASCII(mEncoder));

                nestItem.SetFieldValue(
                    ValdevikSolrozoCamCustomFields.CasConvArt,
                    string.Empty.ToASCII(mEncoder));

                nestItem.SetFieldValue(
                    ValdevikSolrozoCamCustomFields.OF_NBultNorma,
                    string.Empty.ToASCII(mEncoder));
            }
        }

        private static void SetSolrozoBundle(IEntity nestItem, string solrozoBundle, Encoder mEncoder)
        {
            // A null bundle clears the field; any failure while writing it is passed on to the
            // caller.
            nestItem.SetFieldValue(ValdevikSolrozoCamCustomFields.OF_NPaqSolrozo, (solrozoBundle ?? string.Empty).ToASCII(mEncoder));
        }

        /// <summary> set all item modified data in wpm entity</summary>
        private static void SetItemData(
            IEntity nestItem,
            StockPlate spOffcut,
            int offcutIndex,
            MaterialCodeType materialCodeType,
            Profile_Category category,
            int qty,
            Encoder mEncoder)
        {
            // The whole write is inside one catch-all, which passes any exception that stops the
            // remaining fields on to the caller.
            try
            {
                // The index is written as a decimal string, for example 3 becomes "3".
                // WriteNesting later compares this exact string with the nesting's
                // FormatIdentifier, so the two must be formatted the same way for the plate to be
                // found.
                nestItem.SetFieldValue(ValdevikSolrozoCamCustomFields.OffcutIndex, offcutIndex.ToString().ToASCII(mEncoder));

                // The enum's numeric value is cast to a char, so the field holds that single
                // character rather than the member name or number; a member whose value is 65
                // would be written as "A".
                nestItem.SetFieldValue(ValdevikSolrozoCamCustomFields.MaterialCode, ((char)category).ToString().ToASCII(mEncoder));

                // Unlike the category, the code type is stored as its integer value in text, not
                // as a character.
                nestItem.SetFieldValue(ValdevikSolrozoCamCustomFields.MaterialCodeType, ((int)materialCodeType).ToString().ToASCII(mEncoder));

                // A zero or negative quantity writes nothing, so UtilQty keeps whatever value the
                // entity already had.
                if (qty > 0)
                {
                    nestItem.SetFieldValue(ValdevikSolrozoCamCustomFields.UtilQty, qty.ToString().ToASCII(mEncoder));
                }

                // A null offcut still reaches SetOffcutData, which blanks the five offcut fields.
                SetOffcutData(nestItem, spOffcut, mEncoder);

                // The file name is written only for an offcut with a non-empty name, after it
                // passes through CompleteOffcutFileName. In every other case the field is cleared,
                // so a stale name never stays behind.
                if ((spOffcut != null)
                    && (!string.IsNullOrEmpty(spOffcut.FileName)))
                {
                    nestItem.SetFieldValue(
                        ValdevikSolrozoCamCustomFields.OF_FileName,
                        SolrozoCamWrapperHelper.CompleteOffcutFileName(spOffcut.FileName).ToASCII(mEncoder));
                }
                else
                {
                    nestItem.SetFieldValue(
                        ValdevikSolrozoCamCustomFields.OF_FileName,
                        string.Empty.ToASCII(mEncoder));
                }


            }
            catch (Exception)
            { throw; }
        }

        /// <summary>
        /// write nesting in SolrozoCAM
        /// </summary>
        private INesting WriteNesting(
            INestingEngine nestingEngine,
            MaterialData materialData,
            PlateNesting nesting,
            IEnumerable<IEntity> nestParts,
            Color iColor)
        {
            // A new stock manager is built on the current context for each call.
            SolrozoCamStockManager mStockManager = new Implementation.SolrozoCamStockManager(SolrozoCamContext);

            List<long> refOfCollection = mStockManager.GetSolrozoCamStockPlateRefList(materialData.StockPlates);

            // The using block disposes the enumerator even when the loop leaves through the return
            // inside it.
            using (var nestItems = mStockManager.GetEntityListFromGuid(refOfCollection).GetEnumerator())
            {
                while (nestItems.MoveNext() == true)
                {
                    var nestItem = nestItems.Current;

                    // Only an entity whose OffcutIndex text equals the format identifier is used.
                    // If AddFormat or CreateNesting then returns null, the loop moves on to the
                    // next matching entity instead of giving up.
                    if (nestItem.GetFieldValueAsString(ValdevikSolrozoCamCustomFields.OffcutIndex).Equals(nesting.FormatIdentifier))
                    {
                        IFormat newFormat = nestingEngine.AddFormat(nestItem);

                        if (newFormat != null)
                        {
                            INesting nestingToFill = nestingEngine.CreateNesting(newFormat);

                            if (nestingToFill != null)
                            {
                                nestingToFill.FrontWaste = nesting.FrontWaste;

                                nestingToFill.LeftSideFrontLine = nesting.LeftSideFrontLine;

                                nestingToFill.UtilLength = nesting.UtilLength;
                                nestingToFill.UtilWidth = nesting.UtilWidth;
                                nestingToFill.TotalWaste = nesting.TotalWaste;

                                // The creation type is set by casting the literal 1 to the
                                // engine's enum.
                                nestingToFill.NestingType = (Actcut.SolrozoCAMConstants.NestingCreationType)1;

                                // The nesting takes the used width and length, not the stock
                                // plate's full size.
                                nestingToFill.Width = nesting.WidthUsed;
                                nestingToFill.Length = nesting.LengthUsed;

                                nestingToFill.Multiplicity = 1;

                                nestingToFill.Name = nesting.Name;

                                if ((nesting.Positions != null) &&
                                    (nesting.Positions.Count > 0))
                                {
                                    IPart part = null;
                                    string partKey = "";

                                    // Sorting by PartSetKey, falling back to PartKey, puts the
                                    // positions of one part next to each other. That way AddPart
                                    // runs once per group and the result is reused; for example,
                                    // keys B, A, B become A, B, B and give two AddPart calls.
                                    foreach (var pnPosition in nesting.Positions.OrderBy(position => position.PartSetKey ?? position.PartKey))
                                    {
                                        // A new key resets part to null first, so a group whose
                                        // part cannot be resolved places none of its positions
                                        // instead of reusing the previous part.
                                        if (partKey != (pnPosition.PartSetKey ?? pnPosition.PartKey))
                                        {
                                            part = null;
                                            partKey = pnPosition.PartSetKey ?? pnPosition.PartKey;

                                            // The Guid is looked up by PartKey even when the group
                                            // key came from PartSetKey. If no nest part matches,
                                            // the group is skipped without a log entry.
                                            var partGuid = materialData.NestParts.FirstOrDefault(n => n.PartKey.Equals(pnPosition.PartKey))?.Guid;

                                            if (!string.IsNullOrEmpty(partGuid))
                                            {
                                                var nestPart = nestParts.FirstOrDefault(p => p.Guid.Equals(partGuid));

                                                if (nestPart != null)
                                                {
                                                    part = nestingEngine.AddPart(nestPart, false);
                                                }
                                                else
                                                {
                                                    // This is logged only when the Guid exists but no
                                                    // entity in nestParts carries it. All positions of
                                                    // that group are then dropped.
                                                    Log.WriteLog(LogEventType.Error, Msg.NestPartNotFound + pnPosition.PartKey, "", "");
                                                }
                                            }
                                        }

                                        if (part != null)
                                        {
                                            int angleToRotate = 0;
                                            bool isMirrored = false;

                                            // The symmetry flags are turned into rotation and
                                            // mirroring. Both flags give a 180 degree turn without
                                            // mirroring, X alone gives mirroring only, Y alone
                                            // gives mirroring plus 180, and neither leaves the
                                            // position unchanged. For example, Angle 90 with only
                                            // SymY becomes 270, mirrored.
                                            if (pnPosition.SymX && pnPosition.SymY)
                                            {
                                                angleToRotate = 180;
                                                isMirrored = false;
                                            }
                                            else if (pnPosition.SymX && !pnPosition.SymY)
                                            {
                                                isMirrored = true;
                                            }
                                            else if (!pnPosition.SymX && pnPosition.SymY)
                                            {
                                                angleToRotate = 180;
                                                isMirrored = true;
                                            }

                                            // The colour is set on the part set for every
                                            // position, so all parts placed in this nesting share
                                            // iColor.
                                            part.PartSet.Color = iColor;
                                            nestingToFill.AddNestingItemPosition(part.PartSet, pnPosition.PosX, pnPosition.PosY, pnPosition.Angle + angleToRotate, isMirrored, pnPosition.FlamesNb, pnPosition.FlamesGap);
                                        }
                                    }
                                }

                                if ((nesting.AdvFrontLines != null) &&
                                    (nesting.AdvFrontLines.Count > 0))
                                {
                                    // Any advanced front line makes the nesting keep its front
                                    // offcut.
                                    nestingToFill.KeepFrontOffcut = true;

                                    foreach (var advFrontLine in nesting.AdvFrontLines)
                                    {
                                        ICompleteFrontLine completeFrontLine = null;
                                        IFrontLine frontLine = null;

                                        if (completeFrontLine == null)
                                        {
                                            // Each advanced line gets its own complete front line
                                            // and plain front line, and both receive the same
                                            // points in the same order.
                                            completeFrontLine = nestingToFill.CreateCompleteFrontLine(true);
                                            frontLine = nestingToFill.CreateFrontLine(true);
                                        }

                                        if (completeFrontLine != null)
                                        {
                                            foreach (var pnPoint in advFrontLine.Points)
                                            {
                                                frontLine.AddPoint(pnPoint.X, pnPoint.Y, false);
                                                completeFrontLine.AddPoint(pnPoint.X, pnPoint.Y);
                                            }
                                        }
                                    }
                                }

                                if ((nesting.Zones != null) &&
                                    (nesting.Zones.Count > 0))
                                {
                                    foreach (var zn in nesting.Zones)
                                    {
                                        // Each zone spans the stock plate's full width. The zone
                                        // length and the plate width are each passed twice.
                                        var nestZn = nestingToFill.AddZone(false, zn.Position, zn.Length, nesting.StockPlate.Width, zn.Length, nesting.StockPlate.Width);
                                        if (zn.Clamps != null)
                                        {
                                            // Clamps are added only when the zone has a clamp list
                                            // and the engine actually returned a zone.
                                            if (nestZn != null)
                                            {
                                                foreach (var cl in zn.Clamps)
                                                {
                                                    nestZn.AddClamp(cl.Position, cl.IsActive);
                                                }
                                            }
                                        }
                                    }
                                }

                                // The first entity that yields a format and a nesting ends the
                                // search.
                                return nestingToFill;
                            }
                        }
                    }
                }
            }

            // Null means no stock entity matched the format identifier, or the engine created no
            // format or nesting for any entity that did.
            return null;
        }

        /// <summary>
        /// copy offcut's custom data between two WPM entities
        /// </summary>
        private static void CopyCustomFields(IEntity sourceEntity, IEntity destEntity)
        {
            // Each custom field listed by the stock manager is copied as a raw value with no ASCII
            // conversion, and the destination value is overwritten even when the source value is
            // empty.
            foreach (var cf in SolrozoCamStockManager.GetCustomFields())
            {
                destEntity.SetFieldValue(cf.CustomFieldKey, sourceEntity.GetFieldValue(cf.CustomFieldKey));
            }
        }

        #endregion /private and static methods

        #endregion /methods
    }
}
