/*
 * Turns nesting-result objects, read by property name through reflection, into the wrapper's
 * PnNestResult, PnPosition and StockPlate models. Positions flow from CollectPositions to
 * ReadPosition, then FindPosition, then CreatePosition, and each step skips items that yield null.
 * Part keys are resolved against MaterialData.NestParts, either by PartHashedText or by NestdetId.
 * No instance state is touched; a property missing from a reflected type makes GetProperty return
 * null, so the chained GetValue call throws.
 */
using Solrozo.NetKernel;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.Model;
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Serialization;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase,ISolrozoCamTubeManager
    {
        #region Private methods
        /// <summary>
        /// PnNestResult 생성
        /// </summary>
        private PnNestResult BuildNestResult(dynamic input, string nestingKey, MaterialData resultData)
        {
            // The model element supplies the result key (its Name), the part set and the layout,
            // so every later lookup hangs off this object.
            dynamic modelElement = input.GetType().GetProperty("ModelElementId").GetValue(input);
            string key = modelElement.GetType().GetProperty("Name").GetValue(modelElement).ToString();
            dynamic pnSet = modelElement.GetType().GetProperty("ObjectPartSet").GetValue(modelElement);
            object partNumberObject = pnSet.GetType().GetMethod("GetPartSet", new[] { typeof(string) }).Invoke(pnSet, new object[] { "CutPart" });

            string partSetKey;
            // A numeric "CutPart" part set is used as the key directly; otherwise the element name
            // is matched against PartHashedText and the key is empty when nothing matches.
            if (partNumberObject != null && int.TryParse(partNumberObject.ToString(), out int input_PartSetNo))
            {
                partSetKey = input_PartSetNo.ToString();
            }
            else // Key가 문자열 그대로 들어있는 경우 ex.PX120-PL2000*8000_444
            {
                var foundNestd = resultData.NestParts?.FirstOrDefault(n => n.PartHashedText == key);
                partSetKey = foundNestd?.NestdetId.ToString();

                partSetKey = string.IsNullOrEmpty(partSetKey) ? string.Empty : partSetKey;
            }

            // The quantity is read from the "Thread" property; a value that does not parse leaves
            // Qty at 0.
            int.TryParse(input.GetType().GetProperty("Thread").GetValue(input).ToString(), out int input_Amount);

            dynamic layoutPos = modelElement.GetType().GetProperty("Layout").GetValue(modelElement);
            // A Layout.Type that fails to parse becomes 0, which counts as not 1 and so gives
            // IsPartSet true.
            int.TryParse(layoutPos.GetType().GetProperty("Type").GetValue(layoutPos).ToString(), out int layoutType);

            // Only layout type 1 gives IsPartSet false; for example, types 0 and 2 both give true.
            bool isFullCut = layoutType == 1 ? false : true;
            return new PnNestResult()
            {
                Key = key,
                NestingKey = nestingKey,
                PartKey = partSetKey,
                Qty = input_Amount,
                IsPartSet = isFullCut,
            };
        }

        /// <summary>
        /// Returns an empty list, not null, when the enumeration is null or is not an
        /// IEnumerable&lt;object&gt;, so callers can iterate the result without checks.
        /// </summary>
        private List<PnPosition> CollectPositions(dynamic enumeration, MaterialData resultData)
        {
            List<PnPosition> nestPartList = new();

            if (enumeration != null)
            {
                if (enumeration is IEnumerable<object> pnPosList)
                {
                    foreach (var item in pnPosList)
                    {
                        PnPosition nestpart = ReadPosition(item, resultData);
                        // ReadPosition and FindPosition signal a skipped item with null, so such
                        // items are dropped here.
                        if (nestpart != null)
                        {
                            nestPartList.Add(nestpart);
                        }
                    }
                }
            }

            return nestPartList;
        }

        /// <summary>
        /// Only checks whether the element's type declares a "Section" property, not its value: any
        /// element type with that property yields null and is left out of the list.
        /// </summary>
        private PnPosition ReadPosition(dynamic input, MaterialData resultData)
        {
            return input.GetType().GetProperty("ModelElementId").GetValue(input).GetType().GetProperty("Section") == null ? FindPosition(input, resultData) : null;
        }

        /// <summary>
        /// Walks the element's Parts and builds the position from the first non-null part; because
        /// CreatePosition either returns an object or throws, the loop ends at that first part.
        /// </summary>
        private PnPosition FindPosition(dynamic input, MaterialData resultData)
        {
            dynamic modelElement = input.GetType().GetProperty("ModelElementId").GetValue(input);
            object objectId = modelElement.GetType().GetProperty("Parts").GetValue(modelElement);
            PnPosition objectSet = null;

            // Null Parts, or Parts that is not an IEnumerable<object>, give a null result, which
            // CollectPositions then drops.
            if (objectId != null)
            {
                if (objectId is IEnumerable<object> items)
                {
                    foreach (var item in items)
                    {
                        if (item != null)
                        {
                            objectSet = CreatePosition(input, item, resultData);
                            if (objectSet != null)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return objectSet;
        }

        private PnPosition CreatePosition(dynamic input, dynamic partDef, MaterialData resultData)
        {
            dynamic partInfo = partDef.GetType().GetProperty("PartDefinition").GetValue(partDef);
            dynamic profile = partDef.GetType().GetProperty("ProfileDefinition").GetValue(partDef);

            // Looks first for a Name declared on the profile's runtime type itself, searching
            // public and non-public members. A plain GetProperty("Name") can throw
            // AmbiguousMatchException when a derived type hides a base Name.
            PropertyInfo refTubeInfo = profile.GetType().GetProperty("Name", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly);
            if (refTubeInfo == null)
            {
                // Falls back to the public Name from any level of the hierarchy when the runtime
                // type does not declare one itself.
                refTubeInfo = profile.GetType().GetProperty("Name");
            }
            string refTube = refTubeInfo.GetValue((object)profile).ToString();

            string key = partInfo.GetType().GetProperty("Name").GetValue(partInfo).ToString();

            // The profile name, not the part name, is the text matched against PartHashedText; Key
            // below still comes from the part definition.
            var nestPart = resultData.NestParts?.FirstOrDefault(n => n.PartHashedText == refTube);

            string nestPartSetKey = nestPart?.NestdetId.ToString();
            // Normalises a missing match (null) to an empty string so the fallback test below
            // treats both the same.
            nestPartSetKey = string.IsNullOrEmpty(nestPartSetKey) ? string.Empty : nestPartSetKey;

            // Fallback when the profile name matches no nest part's PartHashedText: use the numeric
            // "CutPart" part set, but only if a nest part with that NestdetId exists, else PartKey
            // stays empty.
            if (string.IsNullOrEmpty(nestPartSetKey))
            {
                dynamic obPartSet = partDef.GetType().GetProperty("ObjectPartSet").GetValue(partDef);
                object nestPartSet = obPartSet.GetType().GetMethod("GetPartSet", new[] { typeof(string) }).Invoke(obPartSet, new object[] { "CutPart" });

                if (nestPartSet != null && int.TryParse(nestPartSet.ToString(), out int nestPartSetNo))
                {
                    var nestPartData = resultData.NestParts?.FirstOrDefault(n => n.NestdetId == nestPartSetNo);

                    nestPartSetKey = nestPartData?.NestdetId.ToString();
                    nestPartSetKey = string.IsNullOrEmpty(nestPartSetKey) ? string.Empty : nestPartSetKey;
                }
            }

            // Each TryParse below leaves its default (0, 0.0 or false) when the text does not
            // parse, so a bad value gives a zero coordinate, zero angle or unmirrored flag rather
            // than an error.
            double.TryParse(
                input.GetType().GetProperty("Position_X").GetValue(input).ToString(),
                out double x_pos);

            double.TryParse(
                input.GetType().GetProperty("RotationAround_X").GetValue(input).ToString(),
                out double input_Angle);

            bool.TryParse(input.GetType().GetProperty("IsMirroredA").GetValue(input).ToString(),
                out bool input_IsMirroredA);

            bool.TryParse(input.GetType().GetProperty("IsMirroredZ").GetValue(input).ToString(),
                out bool input_IsMirroredZ);

            int.TryParse(
                partInfo.GetType().GetProperty("PieceQuantity").GetValue(partInfo).ToString(),
                out int input_Thread);

            // SymY is taken from IsMirroredA and SymZ from IsMirroredZ. PosX goes through the
            // ValvoNia rounding helper with step argument 0.01.
            PnPosition returnData = new PnPosition()
            {
                Key = key,
                PartKey = nestPartSetKey,
                Angle = input_Angle,
                PosX = ValvoNia.Base.Tools.Math.Round(x_pos, 0.01, false),
                SymZ = input_IsMirroredZ,
                SymY = input_IsMirroredA
            };

            // Any piece quantity other than 1, including 0 from a failed parse, marks the position
            // as belonging to a part set keyed by the part name.
            if (input_Thread != 1)
                returnData.PartSetKey = key;

            // Angles at or beyond ±180 are shifted by 180; C# % keeps the sign of the dividend.
            // Examples: 270 gives 90, 180 gives 0, and -270 gives -450 % 360 = -90.
            if (Math.Abs(input_Angle) >= 180)
            {
                returnData.Angle = (returnData.Angle - 180) % 360;
            }

            return returnData;
        }

        /// <summary>
        /// CuttingPlan의 Form에 들어가기 위한 형식으로 반환
        /// </summary>
        /// <param name="input">입력받은 데이터</param>
        /// <param name="allStockPlates">기준이 될 StockPlate 리스트</param>
        /// <returns>StockPlate</returns>
        private StockPlate BuildStockPlate(dynamic input, List<StockPlate> allStockPlates = null)
        {
            StockPlate stockData = null;

            int formatID = 0;
            double length = 0;
            int usedQty = 0;
            int qty = 0;

            // Length, format id, placed quantity and remaining quantity each fall back to 0 when
            // the reflected value does not parse.
            double.TryParse(input.GetType().GetProperty("FromdelComponentRawMaterialNetLength").GetValue(input).ToString(), out length);
            int.TryParse(input.GetType().GetProperty("FsdelComponentReceivingStockFormatDefinitionObjectId").GetValue(input).ToString(), out formatID);
            int.TryParse(input.GetType().GetProperty("NestedcomponentPlacedPiecesQuantity").GetValue(input).ToString(), out usedQty);
            int.TryParse(input.GetType().GetProperty("FromdelComponentRawMaterialRemainingQuantity").GetValue(input).ToString(), out qty);

            dynamic profile = input.GetType().GetProperty("FromdelComponentReceivingStockProfileType").GetValue(input);
            // The null-conditional chain tolerates a missing Properties or Name, so profileName
            // can be null. int.TryParse then fails and ProfileId stays 0.
            dynamic profileObj = profile.GetType().GetProperty("Properties")?.GetValue(profile);
            string profileName = profileObj?.GetType().GetProperty("Name")?.GetValue(profileObj)?.ToString();

            int.TryParse(profileName, out int profileId);

            stockData = new StockPlate()
            {
                Id = formatID,
                Length = length,
                UsedQuantity = usedQty,
                Quantity = qty,
                ProfileId = profileId,
            };

            // The format id links the result to a known stock plate; with a null list or no plate
            // of that Id, the material fields keep their defaults.
            StockPlate designateStock = allStockPlates?.Where(plate => plate.Id == formatID).FirstOrDefault();

            if (designateStock != null)
            {
                stockData.MaterialCode = designateStock.MaterialCode;
                stockData.MaterialId = designateStock.MaterialId;
                // The stock plate's ProfileId overwrites the one parsed from the profile name, so
                // the name only matters when no plate matches.
                stockData.ProfileId = designateStock.ProfileId;
                stockData.Thickness = designateStock.Thickness;
                stockData.Commande = designateStock.Commande;
            }

            return stockData;
        }

        #endregion
    }
}
