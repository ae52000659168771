using System.Collections.Generic;
using Actcut.ActcutModelManager;
using Jalvavel.Solrozo.Base;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    /// <summary>
    /// The name tables and lookups of this version's nesting manager that no piece holds. Where the engine or the file's own
    /// names hold the same record or field, the name is joined to it; the others are chosen after their names.
    /// </summary>
    public partial class SolrozoCamNestingManager
    {
        /// <summary>The captured plate id of the stock-plate lookup in GetStockPlate.</summary>
        private sealed partial class r
        {
            internal int formatId;
        }

        /// <summary>The field a nesting's AGI file is kept in (as UpdateListPlateName writes it).</summary>
        private const string AgiFileNameField = "AGI_FILENAME";

        /// <summary>The part references of the AGI file whose parent field (one per nesting stage) holds its name.</summary>
        private IEntityList FindParts(string parentField, string agiName)
        {
            IEntityList list = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(EntityReference, parentField, ConditionOperator.Equal, agiName);
            list.Fill(false);
            return list;
        }

        /// <summary>The records of one nesting table that belong to the AGI file.</summary>
        private IEnumerable<IEntity> GetEntitiesList(string tableName, string agiName)
        {
            return GetEntityList(tableName, AgiFileNameField, agiName);
        }

        /// <summary>The nestings whose field holds the value.</summary>
        private IEntityList GetNestingEntityList(string fieldName, string value)
        {
            return GetEntityList(EntityNestingTable, fieldName, value);
        }

        private IEntityList GetEntityList(string tableName, string fieldName, string value)
        {
            IEntityList list = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntityList(tableName, fieldName, ConditionOperator.Equal, value);
            list.Fill(false);
            return list;
        }

        /// <summary>The part references' parent fields, one per nesting stage, and the nesting fields AddNesting writes (chosen).</summary>
        private static class Constants
        {
            internal static class Nesting
            {
                internal const string PARENT_NESTING = "_PARENT_NESTING";
                internal const string PARENT_LASERCUTTING = "_PARENT_LASERCUTTING";
            }

            internal static class TheoricalNesting
            {
                internal const string PARENT_THEORICALNESTING = "_PARENT_THEORICALNESTING";
            }

            internal const string c_FIELD_NestingCode = AgiFileNameField;
            internal const string c_FIELD_NestingName = "NES_FILENAME";
            internal const string c_FIELD_Code = "_CODE";
        }

        /// <summary>The engine's plate records and their fields: DefaultValue is the record's name field (as the engine reads DefaultValue), the others chosen.</summary>
        private static class Already
        {
            internal static class DefaultEntity
            {
                internal static class defaultType
                {
                    internal const string MaterialPlate = "_MATERIAL_PLATE";
                }

                internal static class defaultPropertyName
                {
                    internal const string DefaultValue = "name";
                    internal const string MeasurementValue = "_MEASUREMENT_VALUE";
                }
            }

            internal static class InternalPropertyName
            {
                internal const string ParentReference = "_PARENT_REFERENCE";
            }
        }

        /// <summary>The nesting and preview list records the XML files are exported from (chosen).</summary>
        private static class ModelSchema
        {
            internal const string DXF_NESTING_LIST = "_DXF_NESTING_LIST";
            internal const string DXF_PREVIEW_LIST = "_DXF_PREVIEW_LIST";
            internal const string DXF_ID_PRODUCTION_ORDER = "_DXF_ID_PRODUCTION_ORDER";
            internal const string DXF_ITEM_NAME = "_DXF_ITEM_NAME";
            internal const string DXF_XML_NESTING = "_DXF_XML_NESTING";
            internal const string DXF_XML_PREVIEW = "_DXF_XML_PREVIEW";
        }

        /// <summary>The extensions of the AGI file (018's) and of the exported XML files.</summary>
        private static class GeneralExtensions
        {
            internal const string AGI = SolrozoConstants.Common.AgiExtension;
            internal const string XML = ".xml";
        }

        /// <summary>The end of an offcut's XML file name in the offcuts folder (chosen).</summary>
        private static class ModelFiles
        {
            internal const string XML_OFFCUT_EXT = "_Offcut.xml";
        }

        /// <summary>The sheet formats and the nesting each is linked to (chosen).</summary>
        private static class GeneralFieldSolrozoEntity
        {
            internal const string FORMAT = "_FORMAT";
            internal const string ID_NESTING = "_ID_NESTING";
        }

        /// <summary>The nesting definition the sequenced nestings of an AGI root are read from (chosen).</summary>
        private static class SolrozoCamInputDataKeys
        {
            internal const string AGI_ROOT_NAME = "_AGI_ROOT_NAME";
        }

        /// <summary>The guid fields of the stock plates and part sets (the engine's guid field).</summary>
        private static class Entities
        {
            internal static class ArsoStockplate
            {
                internal static class Fields { internal const string GUID = ComponentCommon._FLD_GUID; }
            }

            internal static class ArsoPartset
            {
                internal static class Fields { internal const string GUID = ComponentCommon._FLD_GUID; }
            }
        }
    }
}
