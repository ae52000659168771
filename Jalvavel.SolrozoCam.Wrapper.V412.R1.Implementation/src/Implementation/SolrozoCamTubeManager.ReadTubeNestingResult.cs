/*
 * Turns a tube nesting result into a PlateNesting holding its part results and placed positions,
 * reading every value by property name through reflection. ReadTubeNestingResult takes the header
 * figures from the result's NestingInput and derives the stage and schema version from its solid
 * input. When the material has stock plates, or the result is a cutting result, it hands the part
 * and hole collections to ReadNestResult and ReadNestResultPositions. Those walk each enumerable,
 * build one item per entry and drop nulls. Part ids on both paths are resolved against
 * MaterialData.NestParts by PartHashedText or by NestdetId.
 */
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Jalvavel.SolrozoCam.Wrapper.Interface;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    public partial class SolrozoCamTubeManager : SolrozoCamBase, ISolrozoCamTubeManager
    {
        #region 튜브 네스팅 관련

        private PlateNesting ReadTubeNestingResult(object result, MaterialData mat, bool isCuttingResult)
        {
            object nestInput = result.GetType().GetProperty("NestingInput").GetValue(result);
            string name = nestInput.GetType().GetProperty("Name").GetValue(nestInput).ToString();
            // The nesting name doubles as its key, and that key is passed to ReadNestResult as the
            // mapping key, so each part result points back to this nesting.
            string key = name;
            int mul = 0;
            double frontWaste = 0.0;
            double totalWaste = 0.0;
            double utilLength = 0.0;
            double lengthUsed = 0.0;
            // Nothing below changes index, so every nesting read here gets Index 0.
            int index = 0;

            if (nestInput != null)
            {
                // Each value is turned to text and then parsed, so the property can be of any type
                // whose text is a number. A failed parse leaves 0; for example, a FrontWaste whose
                // text is "abc" gives 0.0.
                int.TryParse(nestInput.GetType().GetProperty("Multiplicity").GetValue(nestInput).ToString(), out mul);
                double.TryParse(nestInput.GetType().GetProperty("FrontWaste").GetValue(nestInput).ToString(), out frontWaste);
                double.TryParse(nestInput.GetType().GetProperty("TotalWaste").GetValue(nestInput).ToString(), out totalWaste);
                double.TryParse(nestInput.GetType().GetProperty("UtilLength").GetValue(nestInput).ToString(), out utilLength);
                double.TryParse(nestInput.GetType().GetProperty("LengthUsed").GetValue(nestInput).ToString(), out lengthUsed);
            }

            PlateNesting nestResult = new PlateNesting()
            {
                Key = key,
                Name = name,
                Multiplicity = mul,
                FrontWaste = frontWaste,
                TotalWaste = totalWaste,
                UtilLength = utilLength,
                LengthUsed = lengthUsed,
                Index = index,
            };
            // Amperage keeps its default unless the result reports a stop current, and the value
            // is stored as text.
            var currAmperage = result.GetType().GetProperty("CuttingStopCurrent").GetValue(result);
            if (currAmperage != null)
                nestResult.Amperage = currAmperage.ToString();
            var solidInput = nestInput.GetType().GetProperty("SolidInput").GetValue(nestInput);

            var activity = solidInput.GetType().GetProperty("Activity").GetValue(solidInput);
            var activityCode = activity.GetType().GetProperty("Code").GetValue(activity).ToString();
            // The comparison is exact and case-sensitive. The cutting-by-points code maps to End,
            // the two codes below map to Begin, and any other code maps to Interrupted.
            if (activityCode == "ACTCUTCUTTINGBYPOINTS")
            {
                nestResult.Stage = Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.End;
            }
            else if (activityCode == "ACTIVITY_CODE_A" || activityCode == "ACTIVITY_CODE_B")
            {
                nestResult.Stage = Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.Begin;
            }
            else
            {
                nestResult.Stage = Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.Interrupted;
            }

            // The null-conditional chain lets a missing property or a null value fall through, as
            // does unparsable text, and in those cases Version keeps its default.
            var headerSection = solidInput.GetType().GetProperty("HeaderSection")?.GetValue(solidInput);
            var _schemaVersion = headerSection?.GetType().GetProperty("_schemaVersion")?.GetValue(headerSection);
            if (_schemaVersion != null)
            {
                if (int.TryParse(_schemaVersion.ToString(), out var schemaVersion))
                {
                    nestResult.Version = schemaVersion;
                }
            }

            // Without stock plates and outside a cutting result, the returned nesting carries only
            // header values. FormatIdentifier is the Id of whatever plate GetFormat returns.
            if (mat.StockPlates != null || isCuttingResult)
            {
                nestResult.NestResults = ReadNestResult(nestInput.GetType().GetProperty("NestResultCollection").GetValue(nestInput), key, mat);
                nestResult.StockPlate = GetFormat(nestInput.GetType().GetProperty("StockPlate").GetValue(nestInput), mat.StockPlates);
                nestResult.Positions = ReadNestResultPositions(nestInput.GetType().GetProperty("NestResultHoleCollection").GetValue(nestInput), mat);
                nestResult.FormatIdentifier = nestResult.StockPlate.Id.ToString();
            }
            return nestResult;
        }

        /// <summary>
        /// A null collection, or one that is not an IEnumerable&lt;object&gt;, gives an empty list
        /// rather than null. A collection of value types never matches that covariant check, so it
        /// also gives an empty list.
        /// </summary>
        private List<PnNestResult> ReadNestResult(dynamic nestResultCollection, string mappingKey, MaterialData mat)
        {
            List<PnNestResult> result = new List<PnNestResult>();
            if (nestResultCollection != null)
            {
                if (nestResultCollection is IEnumerable<object>)
                {
                    foreach (var nestResult in (nestResultCollection as IEnumerable<object>))
                    {
                        var pnNestResult = ReadNestResultItem(nestResult, mappingKey, mat);
                        // Null items are skipped, so the list can be shorter than the source
                        // collection.
                        if (pnNestResult != null)
                        {
                            result.Add(pnNestResult);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The key comes from NestPart.Key. The id is read by invoking the item's
        /// GetPropertyValue(string) method by reflection with "Id", not through a property getter.
        /// </summary>
        private PnNestResult ReadNestResultItem(object nestResult, string mappingKey, MaterialData mat)
        {
            object nestPart = nestResult.GetType().GetProperty("NestPart").GetValue(nestResult);
            string key = nestPart.GetType().GetProperty("Key").GetValue(nestPart).ToString();
            // The part id is taken from the result's own "Id" property only when it parses as an
            // integer. Otherwise it falls back to the material part whose PartHashedText
            // matches the nest part key, and then to an empty string.
            object partId = nestResult.GetType().GetMethod("GetPropertyValue", new Type[] { typeof(string) }).Invoke(nestResult, new object[] { "Id" });
            string id = null;
            if (partId != null)
            {
                int IdOut;
                if (int.TryParse(partId.ToString(), out IdOut))
                {
                    id = IdOut.ToString();
                }
            }
            if (id == null)
            {
                var matNestPart = mat.NestParts?.FirstOrDefault(item => item.PartHashedText == key);

                if (matNestPart != null)
                {
                    id = matNestPart.NestdetId.ToString();
                }
                else
                {
                    id = string.Empty;
                }
            }
            int qty;
            // If Multiplicity does not parse, qty stays 0.
            int.TryParse(nestResult.GetType().GetProperty("Multiplicity").GetValue(nestResult).ToString(), out qty);
            var transitionState = nestResult.GetType().GetProperty("TransitionState").GetValue(nestResult);
            int.TryParse(transitionState?.ToString(), out var transitionValue);
            // Example: a null TransitionState gives false, and "1" gives false. "2" gives true,
            // and so does non-numeric text, because it parses to 0.
            bool isPartSet = transitionState != null && transitionValue != 1;
            return new PnNestResult()
            {
                Key = key,
                NestingKey = mappingKey,
                PartKey = id,
                Qty = qty,
                IsPartSet = isPartSet
            };
        }

        /// <summary>
        /// The same walk as ReadNestResult, applied to holes. Entries for which
        /// ReadNestResultPosition returns null are left out of the list.
        /// </summary>
        private List<PnPosition> ReadNestResultPositions(dynamic nestResultCollection, MaterialData mat)
        {
            List<PnPosition> result = new List<PnPosition>();
            if (nestResultCollection != null)
            {
                if (nestResultCollection is IEnumerable<object>)
                {
                    foreach (var nestResultHole in (nestResultCollection as IEnumerable<object>))
                    {
                        var pnPosition = ReadNestResultPosition(nestResultHole, mat);
                        if (pnPosition != null)
                        { result.Add(pnPosition); }
                    }
                }
            }
            
            return result;
        }

        private PnPosition ReadNestResultPosition(dynamic nestResultHole, MaterialData mat)
        {
            // This checks whether the position's type declares a Pitch property, not what that
            // property holds. Positions whose type has Pitch give null, and only those without it
            // are read as tube positions.
            if (nestResultHole.GetType().GetProperty("Position").GetValue(nestResultHole).GetType().GetProperty("Pitch") == null)
            {
                return ReadTubeNestResultPosition(nestResultHole, mat);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the position built from the first non-null hole. It returns null when holes is
        /// missing, not enumerable, empty or all null. MakeTubeResultPosition always returns an
        /// object, so the loop breaks on the first non-null hole and later holes are ignored.
        /// </summary>
        private PnPosition ReadTubeNestResultPosition(dynamic nestResultHole, MaterialData mat)
        {
            dynamic position = nestResultHole.GetType().GetProperty("Position").GetValue(nestResultHole);
            dynamic holes = position.GetType().GetProperty("Holes").GetValue(position);
            dynamic hole = null;
            if (holes != null)
            {
                if (holes is IEnumerable<object>)
                {
                    foreach (var h in (holes as IEnumerable<object>))
                    {
                        if (h != null)
                        {
                            hole = MakeTubeResultPosition(nestResultHole, h, mat);
                            if (hole != null)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            return hole;
        }

        /// <summary>
        /// The key comes from the hole. Angle, PosX and the symmetry flags come from the outer nest
        /// result hole, and only Index is read from the hole itself.
        /// </summary>
        private PnPosition MakeTubeResultPosition(object nestResultHole, object h, MaterialData mat)
        {
            var position = nestResultHole.GetType().GetProperty("Position").GetValue(nestResultHole);
            var hole = h;
            var mapHole = position.GetType().GetProperty("SolidHole").GetValue(position);
            var mapSolid = mapHole.GetType().GetProperty("Solid").GetValue(mapHole);
            var key = hole.GetType().GetProperty("Key").GetValue(hole).ToString();
            var refTube = mapSolid.GetType().GetProperty("Key").GetValue(mapSolid).ToString();
            var id = string.Empty;
            // The part id is matched first by the referenced solid key against
            // PartHashedText. If that fails, the hole key is parsed as a NestdetId. If
            // neither matches, PartKey stays empty.
            var nestPart = mat.NestParts?.FirstOrDefault(item => item.PartHashedText == refTube);
            if (nestPart != null)
            {
                var nestdetID = nestPart.NestdetId;
                id = nestdetID.ToString();
            }
            if (string.IsNullOrEmpty(id))
            {
                int plmNestdetId;
                var plmId = hole.GetType().GetProperty("Key").GetValue(hole);
                if (plmId != null)
                {
                    if (int.TryParse(plmId.ToString(), out plmNestdetId))
                    {
                        var nestPartPlm = mat.NestParts?.FirstOrDefault(item => item.NestdetId == plmNestdetId);
                        if (nestPartPlm != null)
                        {
                            var nestdetID = nestPartPlm.NestdetId;
                            id = nestdetID.ToString();
                        }
                    }
                }
            }
            // Each failed parse leaves its default: 0 for the numbers and false for SymZ and SymY.
            double.TryParse(nestResultHole.GetType().GetProperty("Angle").GetValue(nestResultHole).ToString(), out var angle);
            double.TryParse(nestResultHole.GetType().GetProperty("PosX").GetValue(nestResultHole).ToString(), out var posX);
            int.TryParse(hole.GetType().GetProperty("Index").GetValue(hole).ToString(), out var index);
            bool.TryParse(nestResultHole.GetType().GetProperty("SymZ").GetValue(nestResultHole).ToString(), out var symZ);
            bool.TryParse(nestResultHole.GetType().GetProperty("SymY").GetValue(nestResultHole).ToString(), out var symY);

            var nestPos = new PnPosition()
            {
                Key = key,
                PartKey = id,
                Angle = angle,
                PosX = ValvoNia.Base.Tools.Math.Round(posX, 0.01),
                SymZ = symZ,
                SymY = symY
            };
            // An index other than 1 marks the position as belonging to a part set, keyed by the
            // hole key. An unparsable index parses to 0, so it also sets PartSetKey.
            if (index != 1)
            {
                nestPos.PartSetKey = key;
            }
            // Angles with a magnitude below 180 are left unchanged. For example, 270 gives 90, 180
            // gives 0 and 360 gives 180. An angle of -200 gives -380 % 360 = -20, because the C#
            // remainder keeps the sign of the dividend.
            if (System.Math.Abs(angle) >= 180)
            {
                nestPos.Angle = (nestPos.Angle - 180) % 360;
            }
            return nestPos;
        }
        #endregion
    }
}
