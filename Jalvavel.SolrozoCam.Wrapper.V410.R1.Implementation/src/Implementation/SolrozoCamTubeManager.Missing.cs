using System;
using System.Collections.Generic;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    /// <summary>
    /// The pieces of this version's tube manager that no piece holds: the name tables of the tube classes and fields
    /// (values chosen after the callers' and the engine's names), the reference the part filter matches, and the two
    /// nesting-result readers.
    /// </summary>
    public partial class SolrozoCamTubeManager
    {
        /// <summary>The engine classes the batch, custom-field and reference routines read.</summary>
        private static class CutConstant
        {
            internal const string CLASS_NESTPLATE = "_NESTING_TUBE";
            internal const string CLASS_NESTPARTTUBE = "_TO_PRODUCE_REF_TUBE";
            internal const string CLASS_REFERENCETUBE = EntityToProduceRefTable;
        }

        /// <summary>The fields of those classes: a to-produce tube's workshop, a reference tube's part id and cut cell.</summary>
        private static class CutConstantField
        {
            internal const string FIELD_WORKSHOP = "_WORKSHOP";
            internal const string FIELD_IDJOINTURE = "nestId";
            internal const string FIELD_IDCELLCUT = "_CUT_CELL";
        }

        /// <summary>The tube entity types the workshop and reference routines look up.</summary>
        private static class EntityType
        {
            internal const string TubeEntity = EntityToProduceRefTable;
            internal const string RemainingTubeEntity = "_REMAINING_TUBE";
            internal const string RemainingTubeWorkingEntity = "_REMAINING_TUBE_WORKING";
        }

        private sealed partial class at
        {
            /// <summary>The tube reference (a part's Guid) the part filter keeps.</summary>
            public string refTube;
        }

        /// <summary>
        /// The stock plate of a nesting result's material. Nothing in this version shows the engine's material object
        /// layout, so it is not read.
        /// </summary>
        private StockPlate ParseStockPlate(object material, List<StockPlate> stockPlates)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// A top-level position of a nesting result. Nothing in this version shows the engine's drafter object layout,
        /// so it is not read.
        /// </summary>
        private PnPosition ParseBasePosition(object drafter, MaterialData prefix)
        {
            throw new NotSupportedException();
        }
    }
}
