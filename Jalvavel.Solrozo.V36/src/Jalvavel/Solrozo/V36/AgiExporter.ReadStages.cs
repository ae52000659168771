/*
 * Reads the nesting results stored in an XML file under the output folder and turns each main
 * entry into a PlateNesting. The file is loaded through LoadAgiRin, and its entries are then read
 * back from the shared connection field. Stage, lead cut number, turret tools and nesting infos
 * are copied from each entry. The finished list is stored on the material data before SaveAgiRin
 * runs.
 */
using static Jalvavel.Solrozo.Base.SolrozoConstants.PlateNesting;
using Jalvavel.Solrozo.Base.Model;
using System.Collections.Generic;

namespace Jalvavel.Solrozo.V36
{
    internal partial class AgiExporter : Jalvavel.Solrozo.Base.Applications.AgiApplication
    {
        /// <summary>
        /// Returns an empty list, without saving, when the file is missing or has no main entries.
        /// </summary>
        public override List<Jalvavel.Solrozo.Base.Model.PlateNesting> ReadStages(MaterialData materialData, string agiOutputPath)
        {

            List<Jalvavel.Solrozo.Base.Model.PlateNesting> mainItems = new List<Jalvavel.Solrozo.Base.Model.PlateNesting>();
            try
            {
                #region
                string autofaceMainXmlPath = System.IO.Path.Combine(agiOutputPath, materialData.GetFileName());
                if (!System.IO.File.Exists(autofaceMainXmlPath))
                    return mainItems;
                // This must run before the check below, which reads connection.AutofaceMainInfo.
                LoadAgiRin(autofaceMainXmlPath);
                if (!(connection != null && connection.AutofaceMainInfo != null && connection.AutofaceMainInfo.Count > 0))
                    return mainItems;
                #endregion
                foreach (var mainData in connection.AutofaceMainInfo)
                {
                    PlateNesting nesting = new PlateNesting();
                    nesting.Key = mainData.Key;
                    nesting.Name = mainData.Name;

                    nesting.Stage = GetNestingStageFromStage(mainData);

                    if (mainData.EndOfCutNumber != null)
                    {
                        // When the "Value" lookup gives null, the lead cut number falls back to 0.
                        nesting.LeadCutNumber = mainData.EndOfCutNumber.GetValue("Value") ?? 0;
                    }

                    //########## read tool list
                    List<Jalvavel.Solrozo.Base.Model.GenericTool> toolList = GetToolList(mainData);
                    // When no tools are found, TurretToolList stays unset rather than becoming an
                    // empty list.
                    if (toolList != null && toolList.Count > 0)
                    {
                        nesting.TurretToolList = new GenericToolList();
                        nesting.TurretToolList.AddRange(toolList);
                    }

                    List<PlateNestingInfos> plateNestingInfos = GetPlateNestingInfos(mainData);
                    if (plateNestingInfos != null && plateNestingInfos.Count > 0)
                        nesting.PlateNestingInfos = plateNestingInfos;
                    mainItems.Add(nesting);
                }

                #region Save Response
                // Only list-building that completes without an exception reaches this assignment
                // and the save.
                materialData.PlateNestings = mainItems;
                SaveAgiRin(false, null);
                #endregion
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return mainItems;
        }
    }
}
