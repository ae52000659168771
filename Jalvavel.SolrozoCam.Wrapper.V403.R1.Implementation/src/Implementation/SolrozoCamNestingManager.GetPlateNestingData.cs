using Actcut.ActcutRemoteControl;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using static Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    /// <summary>
    /// Utilisé pour lancer le Nesting d'ALMAACM. Permet le calcul des données de nesting.
    /// </summary>
    public partial class SolrozoCamNestingManager : SolrozoCamBase, ISolrozoCamNestingManager
    {
        #region PNESTING

        /// <summary>
        /// Calcul les données des résultats de Nesting
        /// </summary>
        /// <param name="plateNesting"></param>
        /// <param name="materialData"></param>
        /// <param name="stockTypeList"></param>
        /// <returns></returns>
        private PlateNesting GetPlateNestingData(INesting plateNesting, MaterialData materialData, StockTypeCollection stockTypeList)
        {
            // Non utilisé Fix_v4.0.8 l'instanciation de toute les propriété de PlateNesting sont initiaisé à leurs valeurs par défaut, cela évite les erreurs. Juste Key. n'est jamais null :
            // Key, Name,( Index), Stage,( Version), Algorithm, UtilLength, ConveyorLength, BeamTable, Multiplicity, EliminatedByPosMin, DimX,DimY,FrontWaste,TotalWaste, Infos
            var nest = plateNesting.GetType().GetProperty("Nest").GetValue(plateNesting);

            // The engine object is read late bound, so a renamed or missing member fails only at
            // run time.
            string name = ((dynamic)nest).Name;
            string key = name;
            int index = 0;
            // Failed parses leave zero, so a missing or non-numeric engine value reads as 0 rather
            // than throwing. The two waste values are scaled by 100 below, so 0.125 is stored as
            // 12.5.
            double.TryParse(((dynamic)nest).FrontWaste.ToString(), out double frontWaste);
            double.TryParse(((dynamic)nest).TotalWaste.ToString(), out double totalWaste);
            int.TryParse(((dynamic)nest).NestNumber.ToString(), out int multiplicity);
            var planData = ((dynamic)nest).Plan;
            double.TryParse(((dynamic)planData).UtilMaxLength.ToString(), out double lengthCutting);

            PlateNesting result = new PlateNesting
            {
                Key = key,
                Name = name,
                Multiplicity = multiplicity,
                FrontWaste = frontWaste * 100,
                TotalWaste = totalWaste * 100,
                UtilLength = lengthCutting,
                Index = index,
                Version = 0,
            };

            // Fix_v4.0.8 utilisation de int.TryParse
            var pbTableVersion = ((dynamic)planData).PlanNumber;
            // Version stays 0 when the plan number is null or not an integer.
            if (pbTableVersion != null)
            {
                if (int.TryParse(pbTableVersion.ToString(), out int version))
                {
                    result.Version = version;
                }
            }

            string stage = ((dynamic)nest).StageName;
            // Processing and Processed both map to Processed. Any unrecognised stage name becomes
            // Unknown.
            switch (stage)
            {
                case SolrozoConstants.Nesting.Forced: result.Stage = NestingStage.Forced; break;
                case SolrozoConstants.Nesting.Finished: result.Stage = NestingStage.Finished; break;
                case SolrozoConstants.Nesting.Processing:
                case SolrozoConstants.Nesting.Processed: result.Stage = NestingStage.Processed; break;
                default: result.Stage = NestingStage.Unknown; break;
            }
            // Plan infos are converted only for stages ordered at or after Finished in the enum.
            if (result.Stage >= NestingStage.Finished)
            {
                SolrozoCamWrapperHelper.ConvertPlateNestingInfos(((dynamic)planData).Info, result);
            }

            // Part results, positions and the stock plate are filled only when stock plates are
            // known. Positions also need NestParts, because they are matched against them.
            if (materialData?.StockPlates != null)
            {
                result.NestResults = GetPnNestResults(nest.GetType().GetProperty("Parts").GetValue(nest), key, materialData);
                if (materialData.NestParts != null)
                {
                    result.Positions = GetPnPositions(nest.GetType().GetProperty("PartSetCutLists").GetValue(nest), materialData);
                }
                result.StockPlate = GetStockPlate(nest.GetType().GetProperty("PlateFormat").GetValue(nest), materialData.StockPlates, stockTypeList);
                // This relies on GetStockPlate returning a non-null plate.
                result.FormatIdentifier = $"{result.StockPlate.Id}";
            }
            //  Parcours la donnée avancée du nesting contenant les informations d'une jointure
            result.AdvFrontLines = GetAdvFrontline(nest.GetType().GetProperty("StarLines").GetValue(nest));

            // Fix_v3.43 Ajout des zones de jointure.
            //  Parcours la donnée avancée du nesting contenant les informations des zones de jointure
            result.Zones = GetPnZones(nest.GetType().GetProperty("Zones").GetValue(nest));
            return result;
        }

        private List<PnNestResult> GetPnNestResults(dynamic data, string nestingKey, MaterialData materialData)
        {
            List<PnNestResult> results = new List<PnNestResult>();
            if (data != null)
            {
                // Anything that is not an enumerable of reference objects is ignored, and the list
                // comes back empty.
                if (data is IEnumerable<object>)
                {
                    foreach (var value in (data as IEnumerable<object>))
                    {
                        var partResult = GetPnNestResult(value, nestingKey, materialData);
                        if (partResult != null)
                            results.Add(partResult);
                    }
                }
            }
            return results;
        }

        private PnNestResult GetPnNestResult(dynamic data, string nestingKey, MaterialData materialData)
        {
            string key = data.Heading.ToString();
            string partKey = null;
            var partLine = data.PartLine;

            // A numeric heading is normalised through int, so "007" becomes "7". Any other heading
            // is resolved to a NestdetId by reference, and an empty key results when nothing
            // matches.
            if (int.TryParse(data.Heading.ToString(), out int headingAsInt))
            {
                partKey = headingAsInt.ToString();
            }
            else
            {
                partKey = materialData.NestParts?.FirstOrDefault(part => part.PartName.Equals(key))?.NestdetId.ToString() ?? string.Empty;
            }

            int.TryParse(data.NestNumber.ToString(), out int qty);
            int.TryParse(data.LeftNbrOfParts.ToString(), out int leftQty);
            int.TryParse(data.RightNbrOfParts.ToString(), out int rightQty);
            int.TryParse(partLine.NbLines.ToString(), out int partlineValue);
            // A part line count other than 1, including 0 when parsing fails, flags the result as
            // a part set.
            bool isPartSet = partlineValue != 1;
            return new PnNestResult()
            {
                Key = key,
                NestingKey = nestingKey,
                PartKey = partKey,
                Qty = qty,
                LeftQty = leftQty,
                RightQty = rightQty,
                IsPartSet = isPartSet
            };
        }

        private List<PnPosition> GetPnPositions(dynamic data, MaterialData materialData)
        {
            List<PnPosition> positions = new List<PnPosition>();
            if (data != null)
            {
                if (data is IEnumerable<object>)
                {
                    // fix elimine les duplications de key des partsets
                    var positionsGroup = materialData.NestParts.GroupBy(part => part.NestdetId).ToDictionary(key => key.Key, value => value.Sum(part => part.Quantity));
                    foreach (var value in (data as IEnumerable<object>))
                    {
                        var partPosition = GetPnPosition(value, materialData, positionsGroup);
                        if (partPosition != null)
                        {
                            if (partPosition.Count > 0)
                                positions.AddRange(partPosition);
                        }
                    }
                }
            }
            return positions;
        }

        private List<PnPosition> GetPnPosition(dynamic data, MaterialData materialData, Dictionary<int, int> nestDetIds)
        {
            var @part = data.PartCut;
            string partKeyName = @part.PartKeyName.ToString();
            dynamic nestPart = materialData.NestParts?.FirstOrDefault(item => item.PartName.Equals(partKeyName));
            string partKey = nestPart?.NestdetId.ToString() ?? string.Empty;

            double.TryParse(data.Angle.ToString(), out double angle);
            double.TryParse(data.FlamesGap.ToString(), out double flamesGap);
            int.TryParse(data.FlamesNumber.ToString(), out int flamesNb);
            double.TryParse(data.CutPosition.X.ToString(), out double x);
            double.TryParse(data.CutPosition.Y.ToString(), out double y);
            bool.TryParse(data.Symetric.ToString(), out bool sym);
            int.TryParse(((dynamic)@part).CreationListNumber.ToString(), out int creationListNumber);
            // A CreationListNumber other than 1 marks the part as part of a set, so its key is
            // also stored as PartSetKey below.
            bool realSym = !(creationListNumber == 1);
            List<PnPosition> pos = new List<PnPosition>();
            PnPosition p = new PnPosition
            {
                Key = partKeyName,
                PartKey = partKey,
                Angle = angle,
                FlamesGap = flamesGap,
                FlamesNb = flamesNb,
                PosX = ValvoNia.Base.Tools.Math.Round(x, 0.01, false),
                PosY = ValvoNia.Base.Tools.Math.Round(y, 0.01, false)
            };
            pos.Add(p);
            if (realSym)
                p.PartSetKey = partKeyName;
            // An angle of 180 or more in absolute value is shifted back by 180 and the half turn
            // is expressed as mirroring instead. For example 270 becomes 90, and -200 becomes -20,
            // since % keeps the sign of the dividend.
            if (System.Math.Abs(angle) >= 180.0)
            {
                p.Angle = (p.Angle - 180) % 360;
                if (sym)
                    p.SymY = true;
                else
                    p.SymY = p.SymX = true; //Comme SOLROZO ACTCUT on met SymY = true, si ce n'est pas une symetrie réelle on met quand même SymX = true
            }
            else if (sym)
            {
                p.SymX = true;
            }


            // nestDetIds is the shared per-NestdetId quantity budget built by GetPnPositions, so
            // each position consumes from what earlier positions left. A position whose
            // partKeyName matches no NestParts entry is returned without consuming any budget.
            if (nestPart == null)
                return pos;
            var dictionary = nestDetIds;
            dictionary[nestPart.NestdetId] = dictionary[nestPart.NestdetId] - p.FlamesNb;
            if (dictionary[nestPart.NestdetId] < 0)
            {
                // Flames beyond the remaining budget are split off: with 3 left and FlamesNb 5,
                // the budget goes to 0, p keeps 3 flames and savedFlamesNb is 2.
                int savedFlamesNb = -dictionary[nestPart.NestdetId];
                dictionary[nestPart.NestdetId] = 0;
                p.FlamesNb -= savedFlamesNb;

                // CONTOURING: the split-off flames go to another line of the same part that still
                // has quantity left; with none, they are dropped.
                nestPart = materialData.NestParts?.FirstOrDefault(item => item.PartName.Equals(partKeyName) && dictionary[item.NestdetId] > 0);
                if (nestPart != null)
                {
                    //Fix : on enlève "savedFlamesNb" au nb de flammes du contour. Solution temporaire valide sur les cas courants, à revoir si on a une solution au niveau plus élevé
                    dictionary[nestPart.NestdetId] = dictionary[nestPart.NestdetId] - savedFlamesNb;

                    // The split-off flames become a second position that copies p's placement and
                    // mirroring, so the counts of both positions add up to the original FlamesNb.
                    var pos2 = new PnPosition()
                    {
                        Key = p.Key,
                        PartKey = nestPart.NestdetId.ToString(),
                        Angle = p.Angle,
                        BoxDimX = p.BoxDimX,
                        BoxDimY = p.BoxDimY, 
                        BoxX = p.BoxX, 
                        BoxY = p.BoxY,
                        FlamesGap = p.FlamesGap,
                        FlamesNb = savedFlamesNb,
                        IsNormal = p.IsNormal,
                        PartSetKey = p.PartSetKey,
                        PivotX = p.PivotX,
                        PivotY = p.PivotY,
                        PosX = p.PosX,
                        PosY = p.PosY,
                        SymX = p.SymX,
                        SymY = p.SymY
                    };
                    pos.Add(pos2);
                }
            }
            return pos;
        }
        #endregion
    }
}
