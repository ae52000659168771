using System.Data.Common;
using System.Linq;

namespace NormeLin.Base.Material
{
    public static partial class Material_Factory
    {
        /// <summary>
        /// The material table's name, in which 082's ReplaceMaterialProcess replaces one material by another (another
        /// version's constant): the table's own description.
        /// </summary>
        public const string TABLE_NAME = Material_Table.Description.Name;

        /// <summary>
        /// Another version's overload taking the ids as an array (112's material-equality screen builds its first
        /// pickers with new int[] { 0 }): the list overload with the same ids; null as the list overload takes it.
        /// </summary>
        public static DbCommand GetCommandNotInIdList(int[] idList)
        {
            return GetCommandNotInIdList(idList?.ToList());
        }

        /// <summary>
        /// Another version's select query of the materials that 053's base nesting manager gives its cutting grid's
        /// material search column (FormNestingManager.BuildColumndgvOptimizeCutting, columns CMT_ID/CMT_CODE/CMT_FULLNAME); no piece shows it.
        /// </summary>
        public static string RequeteSelect(bool value) => throw new System.NotImplementedException("Material_Factory.RequeteSelect: another version's query; no piece shows it");
    }
}
