using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.Base.Interfaces
{
    public interface ITubeApplication : IActcutBaseApplication, IDisposable
    {
        /// <summary>
        /// Final step of the STEP 3D file importation process and set preliminary batch parameters.
        /// </summary>
        /// <param name="materialData">Data source on which the operation is performed </param>
        /// <returns>Returns references to the manipulated data.</returns>
        MaterialData ImportStepFileList(MaterialData materialData);

        /// <summary>
        /// Fills the MachinableCalcul table for future calculations.
        /// </summary>
        /// <param name="materialData">Data source on which the operation is performed</param>
        /// <returns>Returns true if the process was successful</returns>
        bool CreateMachinableTubeList(MaterialData materialData);

        /// <summary>
        /// Create nesting for tube batch creation.
        /// </summary>
        /// <param name="materialData">Data source on which the operation is performed</param>
        /// <returns>Returns the list of plates nested.</returns>
        List<PlateNesting> CreateNestingTubeBatchOrder(MaterialData materialData);

        /// <summary>
        /// Deletes the selected rows from a tube batch operation.
        /// </summary>
        /// <param name="removedBarList">List of Guid to be deleted.</param>
        /// <returns>Returns true if the process was successful</returns>
        bool DeleteBarList(List<string> removedBarList);

        /// <summary>
        /// Deletes the selected 3D parts for a 3D tube batch operation.
        /// </summary>
        /// <param name="removedPartList">List of Identifier to be deleted.</param>
        /// <returns>Returns true if the process was successful</returns>
        bool Delete3DPartList(List<int> removedPartList);

        List<PlateNesting> ReadNestingTube(MaterialData materialData);

        /// <summary>
        /// Gets the amperage list of a selected list of the materialsdata.
        /// </summary>
        /// <param name="materialDataList">Data source on which the operation is performed</param>
        /// <returns>Returns the amperage list</returns>
        Dictionary<MaterialData, List<Tuple<int, string>>> GetMaterialDataAmperage(List<MaterialData> materialDataList);

        /// <summary>
        /// Extracts the workshop sheet list.
        /// </summary>
        /// <param name="barGuidList">Bar guidlist of the selected bars on interface.</param>
        /// <returns>Returns a list of file paths</returns>
        List<string> ExportWorkshopSheet(List<string> barGuidList);

        /// <summary>
        /// Updates the job file with external software part file.
        /// </summary>
        /// <param name="partReferenceList">List containing the part references to update</param>
        bool UpdatePartReference(Dictionary<int, int> partReferenceList);
    }
}
