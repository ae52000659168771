using Jalvavel.SolrozoCam.Wrapper.Model;
using IEntity = Wpm.Implement.Manager.IEntity;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    /// <summary>
    /// The pieces of this version's tube manager that no piece holds: the hidden-string lookup, the message texts, the
    /// cutting-cell filter and the name tables the pieces read (values chosen).
    /// </summary>
    public partial class SolrozoCamTubeManager
    {
        /// <summary>The program's hidden strings, looked up by id (hands the id on to the hidden-string runtime).</summary>
        private static class UserMessage
        {
            internal static string ToString(int id) => ResourceStrings.Get(id);
        }

        /// <summary>The tube manager's message texts; the texts did not come with the commit (empty).</summary>
        private static class Resources
        {
            internal static string ErrorCreatingBatchOrder => "";
            internal static string ErrorNestingFilterNotFound => "";
            internal static string ErrorWhileTryingToFindTheTube => "";
            internal static string FailedWithError => "";
            internal static string MissingNestingElement => "";
            internal static string SolrozoCamCannotFindTheMachine => "";
            internal static string SolrozoCamCannotFindTheTubeSheetDefinition => "";
            internal static string SolrozoCamErrorCannotRemoveTube => "";
            internal static string SolrozoCreateBatchOrderError => "";
            internal static string SolrozoCreatedBatchRow => "";
            internal static string SolrozoFinishingBatchPreparation => "";
            internal static string SolrozoNoFileGenerated => "";
            internal static string SolrozoStartingGcodeGeneration => "";
            internal static string UnableToFindOrCreateTheCuttingMachine => "";
            internal static string UnableToFindStockSheet => "";
            internal static string UnableToFindTheMatiere => "";
        }

        /// <summary>Keeps the cutting cell whose id is the machine's (as the pieces match cells to a machine).</summary>
        private sealed class CuttingMachineFilter
        {
            public SolrozoCamCuttingMachine cuttingMachine;

            public bool MatchesCuttingMachineId(IEntity cut3DCell) => cut3DCell.Id == cuttingMachine.Id;
        }

        /// <summary>The marks and messages of the tube nesting lookup.</summary>
        private static class Constant
        {
            /// <summary>What follows a machine's code in the name of an automatic nesting.</summary>
            internal const string NESTING_AUTO = "_AUTO";
            internal const string FIND_NESTING_TUBE = "";
            internal const string NOT_NESTING_TUBE = "";
        }

        /// <summary>The storage units the tube parts are looked up in.</summary>
        internal enum SolrozoEntityType
        {
            CUTTING_PART_STORAGEUNIT_BAR,
            NESTING_1D_STORAGEUNIT
        }

        /// <summary>The inventory's tables.</summary>
        private static class CommonConstants
        {
            internal const string InventoryItemTableName = "_INVENTORY_ITEM";
        }

        /// <summary>The fields of an inventory item.</summary>
        private static class InventoryItemConstants
        {
            internal const string FIELD_INVENTORYREF_ID = "_INVENTORY";
            internal const string FIELD_ITEM_QUANTITY = "_QUANTITY";
            internal const string FIELD_USED_QUANTITY = "_USED_QUANTITY";
            internal const string FIELD_LAYOUTUSAGEREFNUMBER = "_LAYOUT_USAGE_REF_NUMBER";
        }

        /// <summary>The tubes to produce (the engine's type and its reference field, as the tube stand-in keeps them).</summary>
        private static class PlanningConstants
        {
            internal const string PLANNING_PRODUCEDREFERENCESOLID_TABLE_NAME = Actcut.TubeModelManager.EntityCreationHelper.ToProduceReferenceTubeEntityType;
            internal const string FIELD_PLANNING_PRODELEMENT_ID = "_PRODUCTION_ELEMENT";
        }

        /// <summary>The reference tubes (pieces) a tube to produce points to.</summary>
        private static class PieceConstants
        {
            internal static readonly string PIECE_TABLE_NAME = Actcut.TubeModelManager.ActcutReferenceTubeManager.TubeEntityType;
            internal const string FIELD_PIECE_ID = "_REFERENCE";
        }

        /// <summary>The bars.</summary>
        private static class ResourceConstants
        {
            internal const string BARINSTANCE_TABLE_NAME = "_BAR_INSTANCE";
        }

        /// <summary>The fields of a bar.</summary>
        private static class BarInstanceDescription
        {
            internal static class Attribute
            {
                internal static class USESREFERENCETUBE
                {
                    internal const string Name = "_USES_REFERENCE_TUBE";
                }
            }
        }
    }

    /// <summary>The entity names of the storage units.</summary>
    internal static class SolrozoEntityTypeExtensions
    {
        internal static string ToEntityName(this SolrozoCamTubeManager.SolrozoEntityType type) => "_" + type;
    }
}
