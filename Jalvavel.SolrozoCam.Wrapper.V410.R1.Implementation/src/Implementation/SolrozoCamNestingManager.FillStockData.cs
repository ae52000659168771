/*
 * Writes stock-plate and plate-header values into an entity's fields, passing every string through
 * ToASCII with the given encoder, and builds a nesting from stored plate nesting data. AddNests
 * looks for the stock entity whose ID equals the plate's format identifier and registers it as a
 * format. It then creates a nesting and copies into it the dimensions, waste values, part
 * positions, front lines and zones. Positions are grouped by part set key, so each part is added
 * to the engine once per group. CopyDrawerFields copies each custom field listed by the stock
 * manager from one entity to another.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Actcut.NestingManager;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Extensions;
using Wpm.Implement.Manager;
using ValvoNia.Base.Enums;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using IEntity = Wpm.Implement.Manager.IEntity;
using Actcut.SolrozoCAMConstants;
using NestingType = Actcut.SolrozoCAMConstants.NestingCreationType;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {

        #region Private Methods
        /// <summary>
        /// Writes five fields, mapping Casting to the lot code, MaterialName to the grade, and
        /// Comment1, Comment2 and Comment3 to the comment, code name and stock material code. When
        /// stockPlate is null, the same five fields get the encoded empty string, so values from an
        /// earlier plate are overwritten rather than kept.
        /// </summary>
        private static void FillStockData(IEntity entity, StockPlate stockPlate, Encoder enco)
        {
            if (stockPlate != null)
            {
                entity.SetFieldValue(Fields.CustomLotCode, stockPlate.Casting.ToASCII(enco));
                entity.SetFieldValue(Fields.CustomProfileGrade, stockPlate.MaterialName.ToASCII(enco));
                entity.SetFieldValue(Fields.CustomComment, stockPlate.Comment1.ToASCII(enco));
                entity.SetFieldValue(Fields.Codename, stockPlate.Comment2.ToASCII(enco));
                entity.SetFieldValue(Fields.CustomStockMatCode, stockPlate.Comment3.ToASCII(enco));
            }
            else
            {
                entity.SetFieldValue(Fields.CustomLotCode, string.Empty.ToASCII(enco));
                entity.SetFieldValue(Fields.Codename, string.Empty.ToASCII(enco));
                entity.SetFieldValue(Fields.CustomStockMatCode, string.Empty.ToASCII(enco));
                entity.SetFieldValue(Fields.CustomProfileGrade, string.Empty.ToASCII(enco));
                entity.SetFieldValue(Fields.CustomComment, string.Empty.ToASCII(enco));
            }
        }

        private static void FillGeneralField(IEntity entity, string ID, Encoder enco)
        {
            // A plate with no casting production leaves the ID as it is. Any exception thrown
            // while setting the ID is passed on to the caller.
            if (ID == null)
                return;
            // Calling ToString on a string returns that same string, so the ID is encoded as
            // given.
            entity.SetFieldValue(Fields.ID, ID.ToString().ToASCII(enco));
        }

        /// <summary>
        /// Writes the plate header fields and then the stock data. An exception thrown partway is
        /// passed on to the caller, and some fields may be left unwritten.
        /// </summary>
        private static void FillPlateFieldsFromPlate(IEntity entity, StockPlate stockPlate, int multiplicity, MaterialCodeType materialCodeType, Profile_Category profileType, int idx, Encoder enco)
        {
            string offcutFileName;
            entity.SetFieldValue(Fields.Multiplicity, multiplicity.ToString().ToASCII(enco));
            // Writes the enum's integer value as decimal text, so a value of 3 becomes "3".
            entity.SetFieldValue(Fields.PlateMatCode, ((int)materialCodeType).ToString().ToASCII(enco));
            // Casting the enum to char writes its numeric value as a single character rather than
            // as digits, so a value of 65 becomes "A".
            entity.SetFieldValue(Fields.MachineStockMatCode, ((char)profileType).ToString().ToASCII(enco));

            // An index of 0 means no remnant number, and the field is left with whatever value it
            // already held.
            if (idx != 0)
            {
                entity.SetFieldValue(Fields.CustomRemnantNumber, idx.ToString().ToASCII(enco));
            }

            FillStockData(entity, stockPlate, enco);
            {
                // The offcut program name is written in every case; a null plate or an empty
                // FileName writes the encoded empty string, which clears any earlier name.
                if ((stockPlate != null) && (!string.IsNullOrEmpty(stockPlate.FileName)))
                {
                    offcutFileName = SolrozoCamWrapperHelper.CompleteOffcutFileName(stockPlate.FileName);
                }
                else
                {
                    offcutFileName = String.Empty;
                }

                entity.SetFieldValue(Fields.SI_MMI_OffcutProgram, offcutFileName.ToASCII(enco));
            }
        }

        /// <summary>
        /// Stock entities are tried in order. If AddFormat or CreateNesting returns null for a
        /// matching entity, the loop moves on to the next entity with the same ID. The first
        /// nesting built is returned, and null is returned when no entity gets that far.
        /// </summary>
        private INesting AddNests(INestingEngine nestingEngine, MaterialData materialData, PlateNesting plateNesting, IEnumerable<IEntity> entities, Color currentColor)
        {
            SolrozoCamStockManager manager = new SolrozoCamStockManager(_solrozoCamContext);
            var list = manager.GetSolrozoCamStockPlateRefList(materialData.StockPlates);
            foreach (var onEntity in manager.GetEntityListFromGuid(list))
            {
                if (onEntity.GetFieldValueAsString(Fields.ID).Equals(plateNesting.FormatIdentifier))
                {
                    var format = nestingEngine.AddFormat(onEntity);
                    if (format != null)
                    {
                        INesting currentNesting = nestingEngine.CreateNesting(format);
                        if (currentNesting != null)
                        {
                            currentNesting.FrontWaste = plateNesting.FrontWaste;
                            currentNesting.Name = plateNesting.Name;
                            currentNesting.NestingType = (NestingCreationType)NestingType.OptimizedParts;
                            // Multiplicity is fixed at 1 here, whatever the plate nesting data
                            // holds.
                            currentNesting.Multiplicity = 1;
                            currentNesting.TotalWaste = plateNesting.TotalWaste;
                            currentNesting.LeftSideFrontLine = plateNesting.LeftSideFrontLine;
                            currentNesting.UtilWidth = plateNesting.UtilWidth;
                            currentNesting.UtilLength = plateNesting.UtilLength;
                            // Length and Width take the used dimensions of the nesting, not the
                            // stock plate's dimensions.
                            currentNesting.Length = plateNesting.LengthUsed;
                            currentNesting.Width = plateNesting.WidthUsed;
                            
                            // Positions
                            if ((plateNesting.Positions != null) && (plateNesting.Positions.Count > 0))
                            {
                                IPart currentPart = null;
                                string currentPartId = string.Empty;

                                //sort the positions so that sets of flames are added consecutively in the nesting
                                foreach (var pnPosition in plateNesting.Positions.OrderBy(position => position.PartSetKey ?? position.PartKey))
                                {
                                    // Because the positions are sorted, a change of key marks the
                                    // start of a new group, and only then are the lookup and
                                    // AddPart run. Keys A, A, B cause two AddPart calls. Positions
                                    // with no PartSetKey are grouped by their PartKey.
                                    if (currentPartId != (pnPosition.PartSetKey ?? pnPosition.PartKey))
                                    {
                                        // Resetting to null means a group whose part cannot be
                                        // found skips all of its positions, not only the first
                                        // one.
                                        currentPart = null;
                                        currentPartId = pnPosition.PartSetKey ?? pnPosition.PartKey;
                                        // Find reference to IEntity
                                        string guid = materialData.NestParts.FirstOrDefault(info => info.PartKey == currentPartId)?.Guid;
                                        // The position key is matched against PartKey in
                                        // NestParts, and the Guid found there is compared with
                                        // each entity's Reference field; an unknown key yields no
                                        // part and writes no log entry.
                                        if (!string.IsNullOrEmpty(guid))
                                        {
                                            // The first entity whose Reference equals the Guid is
                                            // used.
                                            var partEntity = entities.FirstOrDefault(entityB => entityB.GetFieldValueAsString(Fields.Reference) == guid);
                                            if (partEntity != null)
                                            {
                                                currentPart = nestingEngine.AddPart(partEntity, false);
                                            }
                                            else
                                            {
                                                // This is logged only when a Guid was found but no
                                                // entity carries it. The message shows the
                                                // position's PartKey even when the group key was its
                                                // PartSetKey.
                                                ValvoNia.Base.Log.WriteLog(LogEventType.Error, "PartEntity not found: " + pnPosition.PartKey);
                                            }
                                        }
                                    }
                                    if (currentPart != null)
                                    {
                                        var sym = 0;
                                        var mirroring = false;
                                        // Symmetry flags map to rotation and mirroring as follows:
                                        // both X and Y give a 180-degree turn without mirroring; X
                                        // alone gives mirroring without turning; Y alone gives
                                        // mirroring plus 180 degrees; neither flag leaves the
                                        // position unchanged. For example, Angle 90 with SymY only
                                        // is passed as 270 and mirrored. The sum is not reduced,
                                        // so 270 with both flags is passed as 450.
                                        if (pnPosition.SymX && pnPosition.SymY)
                                        {
                                            sym = 180;
                                        }
                                        else if (pnPosition.SymX && !pnPosition.SymY)
                                        {
                                            mirroring = true;
                                        }
                                        else if (!pnPosition.SymX && pnPosition.SymY)
                                        {
                                            sym = 180;
                                            mirroring = true;
                                        }

                                        // Every part set placed in this nesting gets the same
                                        // color, reassigned at each position.
                                        currentPart.PartSet.Color = currentColor;
                                        currentNesting.AddNestingItemPosition(currentPart.PartSet, pnPosition.PosX, pnPosition.PosY, pnPosition.Angle + sym, mirroring, pnPosition.FlamesNb, pnPosition.FlamesGap);
                                    }
                                }
                            }

                            // Add Front Lines
                            if (plateNesting.AdvFrontLines?.Count > 0)
                            {
                                // KeepFrontOffcut is set once for the nesting as soon as any
                                // advanced front line exists.
                                currentNesting.KeepFrontOffcut = true;
                                IFrontLine fl = null;
                                ICompleteFrontLine cfl = null;
                                foreach (var advFrontLine in plateNesting.AdvFrontLines)
                                {
                                    // A complete front line and a plain front line are created for
                                    // each advanced front line. The points are copied into both
                                    // only when the complete front line was created; otherwise
                                    // that line's points are skipped.
                                    cfl = currentNesting.CreateCompleteFrontLine(true);
                                    fl = currentNesting.CreateFrontLine(true);

                                    if (cfl != null)
                                    {
                                        foreach (var pt in advFrontLine.Points)
                                        {
                                            fl.AddPoint(pt.X, pt.Y, false);
                                            cfl.AddPoint(pt.X, pt.Y);
                                        }
                                    }
                                }
                            }

                            // Add Zones
                            if (plateNesting.Zones?.Count > 0)
                            {
                                foreach (var zone in plateNesting.Zones)
                                {
                                    // Each zone spans the full width of the stock plate, starting
                                    // at zone.Position, and zone.Length is passed as both length
                                    // arguments.
                                    var newZone = currentNesting.AddZone(false, zone.Position, zone.Length, plateNesting.StockPlate.Width, zone.Length, plateNesting.StockPlate.Width);
                                    if (zone.Clamps != null)
                                    {
                                        // A zone the nesting does not return gets no clamps, and
                                        // the loop continues with the next zone.
                                        if (newZone != null)
                                        {
                                            foreach (var clamp in zone.Clamps)
                                            {
                                                newZone.AddClamp(clamp.Position, clamp.IsActive);
                                            }
                                        }
                                    }
                                }
                            }

                            return currentNesting;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Values are copied raw with GetFieldValue and are not passed through the encoder. Each
        /// listed field on the destination is overwritten, even when the source holds no value for
        /// it.
        /// </summary>
        private static void CopyDrawerFields(IEntity source, IEntity destination)
        {
            foreach (ISolrozoCamCustomField field in SolrozoCamStockManager.GetCustomFields())
            {
                destination.SetFieldValue(field.CustomFieldKey, source.GetFieldValue(field.CustomFieldKey));
            }
        }


        #endregion
    }
}
