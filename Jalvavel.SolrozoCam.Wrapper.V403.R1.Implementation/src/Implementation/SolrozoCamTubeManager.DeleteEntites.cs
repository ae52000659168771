/*
 * Clears the exported xml files and stored entities of one entity group, and turns tube nesting
 * results into PlateNesting models. The nesting objects are read only through reflection, by
 * property name, so their types are never referenced. PopulateNestings sends each nesting to
 * GetNestingMaterialData. That method reads the Output values and maps the status text to a stage.
 * When stock plates exist or results are requested, it also fills nest results through
 * GetNestResults and GetNestResult, and positions through GetPositions and GetPositionNest.
 * PopulateNestings then splits a repeated nesting into one entry per repetition; DeleteEntites
 * works on its own.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Jalvavel.Solrozo.Base;
    using Jalvavel.Solrozo.Base.Model;
    using ValvoNia.Base;
    using ValvoNia.Cad;
    using ValvoNia.Cad.Geometry;
    using Wpm.Schema.Kernel;
    using Directory = System.IO.Directory;

    public partial class SolrozoCamTubeManager : SolrozoCamBase, Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamTubeManager
    {
        
        #region Implementation Members

        /// <summary>
        /// Makes sure the folder exists and removes its matching xml files, then deletes the
        /// pp_kernel_entity rows whose EntityGroupId equals iEntityGroupId. A newly created folder
        /// has no files, so the file loop runs only for a folder that was already there.
        /// </summary>
        private void DeleteEntites(Wpm.Implement.Manager.IContext oContext, int iEntityGroupId, string sPath, string sFilter)
        {
            if (!Directory.Exists(sPath))
            {
                Directory.CreateDirectory(sPath);
            }
            else
            {
                // The pattern is sFilter followed by *.xml, so sFilter "Tube" matches "Tube.xml"
                // and "Tube_7.xml".
                foreach (var file in Directory.EnumerateFiles(sPath, sFilter + "*.xml"))
                {
                    try
                    {
                        // A file that cannot be deleted is silently left in place, so one locked
                        // file does not stop the entity deletion.
                        File.Delete(file);
                    }
                    catch { }
                }
            }

            var _entities = oContext.EntityManager.GetEntityList("pp_kernel_entity", "EntityGroupId", ConditionOperator.Equal, iEntityGroupId);
            _entities.Fill(false);
            // One failed delete stops the loop, so the entities after it stay in the store; the
            // error is logged and raised as an SolrozoCAM error.
            try
            {
                foreach (var _e in _entities)
                {
                    _e.Delete();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Error while deleting...", "", false);
                RaiseSolrozoCAMError("Error while connecting SolrozoCAM: " + ex.Message);
            }
        }

        /// <summary>
        /// Builds one PlateNesting per tube nesting, plus extra copies for repeated nestings.
        /// oSolrozoJobProgramNames is keyed by nesting name. Null or empty oTubeNestings gives an
        /// empty list, not null.
        /// </summary>
        private System.Collections.Generic.List<Jalvavel.Solrozo.Base.Model.PlateNesting> PopulateNestings(Jalvavel.Solrozo.Base.Model.MaterialData oProfileData, System.Collections.Generic.List<InterfaceSolrozoCam.INestingTube> oTubeNestings, bool isGetResult, Dictionary<string, string> oSolrozoJobProgramNames)
        {
            List<PnNestResult> oNestResults = null;
            PlateNesting _nesting = null;
            int index = 0;
            List<PnPosition> _newPositions = null;

            var _nestings = new List<PlateNesting>();
            if (oTubeNestings != null && oTubeNestings.Any())
            {
                foreach (var item in oTubeNestings)
                {
                    var oNesting = this.GetNestingMaterialData(item, oProfileData, isGetResult);
                    if (oNesting != null)
                    {

                        // The SolrozoCAM program name replaces MefName only when the option is on and
                        // the lookup by nesting name finds a non-empty value.
                        if (oProfileData.KeepSolrozoProgramName && oSolrozoJobProgramNames != null)
                        {
                            string mefName;
                            if (oSolrozoJobProgramNames.TryGetValue(oNesting.Name, out mefName))
                            {
                                if (!string.IsNullOrEmpty(mefName))
                                {
                                    oNesting.MefName = mefName;
                                }
                            }
                        }

                        _nestings.Add(oNesting);
                        // Splitting happens only when Multiplicity is above 1, NestResults is not
                        // null and at least one result has Qty above 1. Otherwise the nesting
                        // stays a single entry that carries its Multiplicity.
                        if (oNesting.Multiplicity > 1)
                        {
                            if (oNesting.NestResults != null)
                            {
                                if(oNesting.NestResults.Any(res => { return res.Qty > 1; }))
								{
                                    // Example: Multiplicity 3 makes the original Index 0 with
                                    // Multiplicity 1, TotalUsedQuantity 3 and UsedQuantity 1, and
                                    // the loop adds copies with Index 1 and 2, giving three
                                    // entries.
                                    var qty = oNesting.Multiplicity;

                                    oNesting.Multiplicity = 1;
                                    // The original results are saved before NestResults is rebuilt
                                    // from the positions, because CopyPositions is given these
                                    // saved results for the original and for every copy.
                                    oNestResults = oNesting.NestResults.ToList();
                                    oNesting.NestResults = Jalvavel.Solrozo.Base.Helpers.SolrozoHelper.PositionsToNestResults(oNesting.Positions);
                                    oNesting.Positions = CopyPositions(oNesting.Positions, oNestResults);
                                    // This path needs StockPlate, which GetNestingMaterialData
                                    // assigns only when stock plates exist or results were
                                    // requested.
                                    oNesting.StockPlate.TotalUsedQuantity = qty;
                                    oNesting.StockPlate.UsedQuantity = 1;

                                    for (index = 1; index < qty; index++)
                                    {
                                        _newPositions = CopyPositions(oNesting.Positions, oNestResults);
                                        // A copy with no positions is not added, so a nesting can
                                        // yield fewer than qty entries and its Index values can
                                        // have gaps.
                                        if (_newPositions != null && _newPositions.Count > 0)
                                        {
                                            // Each copy is built from oNesting and gets its own
                                            // positions, results rebuilt from those positions, and
                                            // its repetition number as Index.
                                            _nesting = new PlateNesting(oNesting)
                                            {
                                                Positions = _newPositions,
                                                NestResults = Jalvavel.Solrozo.Base.Helpers.SolrozoHelper.PositionsToNestResults(_newPositions),
                                                Index = index,
                                            };
                                            _nestings.Add(_nesting);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return _nestings;
        }



        /// <summary>
        /// Reads every value by property name through reflection. A missing property makes
        /// GetProperty return null, so the following GetValue throws, and a null property value
        /// throws on ToString.
        /// </summary>
        private PlateNesting GetNestingMaterialData(object oTubeNesting, MaterialData oProfileData, bool isGetResult)
        {
            string name = "";
            string key = "";
            int multiplicity = 0;

            var output = oTubeNesting.GetType().GetProperty("Output").GetValue(oTubeNesting);

            name = output.GetType().GetProperty("Name").GetValue(output).ToString();
            key = name;
            // A text that does not parse leaves the value at 0: "2" gives 2, "abc" gives 0. The
            // same holds for the four length values below.
            int.TryParse(output.GetType().GetProperty("Multiplicity").GetValue(output).ToString(), out multiplicity);

            double frontWaste = 0;
            double.TryParse(output.GetType().GetProperty("LenghtFPre").GetValue(output).ToString(), out frontWaste);
            double totalWaste = 0;
            double.TryParse(output.GetType().GetProperty("LenghtFPost").GetValue(output).ToString(), out totalWaste);
            double utilLength = 0;
            double.TryParse(output.GetType().GetProperty("UtilLength").GetValue(output).ToString(), out utilLength);
            double lengthUsed = 0;
            double.TryParse(output.GetType().GetProperty("LengthUsed").GetValue(output).ToString(), out lengthUsed);

            // Key and Name both hold the output name, and Index 0 marks the original nesting
            // before any splitting.
            var oNestDone = new PlateNesting
            {
                Key = key,
                Name = name,
                Multiplicity = multiplicity,
                FrontWaste = frontWaste,
                TotalWaste = totalWaste,
                UtilLength = utilLength,
                LengthUsed = lengthUsed,
                Index = 0,
            };

            var obj2 = oTubeNesting.GetType().GetProperty("FComponent").GetValue(oTubeNesting);
            if (obj2 != null)
            {
                oNestDone.Amperage = obj2.ToString();
            }


            var item = output.GetType().GetProperty("PartitioningData").GetValue(output);
            var _status = item.GetType().GetProperty("Status").GetValue(item);
            // The stage comes from the text in the _Value property of the Status object.
            var _statusString = _status.GetType().GetProperty("_Value").GetValue(_status).ToString();

            // "VALUE_REQUIRED" maps to Planned, "VALUE_PONIBIL" and "VALUE_POSIBIL" map to
            // Possible, and any other text maps to None.
            if (_statusString == "VALUE_REQUIRED")
            {
                oNestDone.Stage = Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.Planned;
            }
            else if (_statusString == "VALUE_PONIBIL" || _statusString == "VALUE_POSIBIL")
            {
                oNestDone.Stage = Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.Possible;
            }
            else
            {
                oNestDone.Stage = Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting.NestingStage.None;
            }

            var oVersion = item.GetType().GetProperty("AppVersion").GetValue(item);

            var _versionString = oVersion.GetType().GetProperty("Build").GetValue(oVersion).ToString();
            int _versionInt;
            // A Build text that is not a whole number leaves Version at 0.
            int.TryParse(_versionString, out _versionInt);
            oNestDone.Version = _versionInt;

            // The single | evaluates both operands, and the block runs when StockPlates is not
            // null or isGetResult is true. With isGetResult true and StockPlates null, getPsp
            // receives null.
            if (oProfileData.StockPlates != null | isGetResult)
            {
                oNestDone.NestResults = GetNestResults(output.GetType().GetProperty("Parties").GetValue(output), key, oProfileData);
                oNestDone.Positions = GetPositions(output.GetType().GetProperty("Placements").GetValue(output), oProfileData);
                oNestDone.StockPlate = getPsp(output.GetType().GetProperty("StockApply").GetValue(output), oProfileData.StockPlates);

                // FormatIdentifier is the text of the chosen stock plate's Id.
                oNestDone.FormatIdentifier = oNestDone.StockPlate.Id.ToString();
            }
            return oNestDone;
        }

        /// <summary>
        /// Returns an empty list for null Parties or for anything that is not an
        /// IEnumerable&lt;object&gt;. Covariance covers only reference types, so a list of value
        /// types also yields nothing.
        /// </summary>
        private List<PnNestResult> GetNestResults(object parties, string nestingKey, MaterialData oProfileData)
        {
            var _list = new System.Collections.Generic.List<PnNestResult>();
            if (parties == null)
            {
                return _list;
            }

            if (parties is System.Collections.Generic.IEnumerable<object>)
            {
                foreach (var item in (parties as System.Collections.Generic.IEnumerable<object>))
                {
                    var _result = GetNestResult(item, nestingKey, oProfileData);
                    if (_result != null)
                    {
                        _list.Add(_result);
                    }
                }
            }
            return _list;
        }

        private PnNestResult GetNestResult(object item, string nestingKey, MaterialData oProfileData)
        {
            var profileDataKey = item.GetType().GetProperty("ComponenteID").GetValue(item);
            string key = profileDataKey.ToString();

            string partKey = "";
            int parsedKey;

            // A numeric ComponenteID is rewritten in plain form, so "007" becomes "7". Any other
            // ID is looked up by Guid in NestParts and its NestdetId is used as text. No match, or
            // null NestParts, gives an empty PartKey.
            if (int.TryParse(key, out parsedKey))
            {
                partKey = parsedKey.ToString();
            }
            else
            {
                var obj2 = oProfileData.NestParts?.FirstOrDefault(x => x.Guid == key)?.NestdetId;
                partKey = (obj2)?.ToString() ?? string.Empty;
            }

            int qty = 0;
            int.TryParse(item.GetType().GetProperty("NestM").GetValue(item).ToString(), out qty);

            var materialInfo = item.GetType().GetProperty("MaterialInfo").GetValue(item);

            int _isSet;
            // Only an IsSet text that parses to 1 makes IsPartSet true. Key keeps the raw
            // ComponenteID text, not the normalized PartKey.
            int.TryParse((materialInfo).GetType().GetProperty("IsSet").GetValue(materialInfo).ToString(), out _isSet);


            return new PnNestResult
            {
                Key = profileDataKey.ToString(),
                NestingKey = nestingKey,
                PartKey = partKey,
                Qty = qty,
                IsPartSet = _isSet == 1 ? true : false,
            };

        }

        /// <summary>
        /// Returns an empty list for null Placements or for anything that is not an
        /// IEnumerable&lt;object&gt;, and drops placements for which GetPositionNest returns null.
        /// </summary>
        private List<PnPosition> GetPositions(object placements, MaterialData oProfileData)
        {
            List<PnPosition> result = new System.Collections.Generic.List<PnPosition>();

            if (placements != null)
            {
                if (placements is System.Collections.Generic.IEnumerable<object>)
                {
                    foreach (var item in (placements as System.Collections.Generic.IEnumerable<object>))
                    {
                        var posItem = GetPositionNest(item, oProfileData);
                        if (posItem != null)
                        {
                            result.Add(posItem);
                        }
                    }
                }
            }

            return result;
        }

        private PnPosition GetPositionNest(object item, MaterialData oProfileData)
        {
            // Checks whether the Element's type has a PIECE_NAME property. Only when that type
            // lacks the property is the placement converted by getPpn; otherwise null is returned
            // and GetPositions skips the placement.
            var pieceName = item.GetType().GetProperty("Element").GetValue(item).GetType().GetProperty("PIECE_NAME");
            if (pieceName == null)
            {
                return getPpn(item, oProfileData);
            }

            return null;
        }
        #endregion
    }
}
