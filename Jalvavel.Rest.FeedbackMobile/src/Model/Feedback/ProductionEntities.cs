/*
 * Base collection contract for production entities, with an optional total input time and a flag
 * for unitary quantity.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback
{
    [DataContract(Namespace = "FeedbackMobile")]
    public partial class ProductionEntities
    {
        [DataMember(Name = "ProductionEntities")]
        public virtual List<ProductionEntity> ProductionEntityList { get; set; }

        /// <summary>
        /// Nullable, so an unset time stays distinct from zero.
        /// </summary>
        [DataMember(Name = "InputTotalTime")]
        [Description("InputTotalTime")]
        public double? InputTotalTime { get; set; }

        [DataMember(Name = "UnitaryQuantity")]
        [Description("UnitaryQuantity")]
        public bool UnitaryQuantity { get; set; }

        /// <summary>
        /// Starting with an empty list means a new instance can be added to without a null check,
        /// but this does not apply to deserialized instances, whose constructor is not run.
        /// </summary>
        public ProductionEntities()
        {
            ProductionEntityList = new List<ProductionEntity>();
        }
    }
}
