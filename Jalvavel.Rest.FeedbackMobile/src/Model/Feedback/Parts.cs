/*
 * Parts wraps a list of Part objects so it can be serialized as one contract, and it exposes the
 * same items as the ProductionEntity list that its ProductionEntities base expects.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback
{
    [DataContract(Namespace = nameof(FeedbackMobile), Name = nameof(Parts))]
    [Description(nameof(Parts))]
    public partial class Parts : ProductionEntities
    {
        public Parts()
        {
        }

        /// <summary>
        /// This keeps the caller's list reference rather than a copy, so later changes to that list
        /// show here. Passing null replaces the field's empty default.
        /// </summary>
        public Parts(List<Part> parts)
        {
            this.parts = parts;
        }

        /// <summary>
        ///     Liste des pièces.
        /// </summary>
        [DataMember(Name = nameof(Parts))]
        [Description(nameof(Parts))]
        public virtual List<Part> PartsList { get => parts; set => parts = value; }

        /// <summary>
        /// Each read builds a new list by casting, so adding to the result does not change
        /// PartsList. If PartsList is null, Cast throws.
        /// </summary>
        [DataMember(Name = nameof(ProductionEntities))]
        public override List<ProductionEntity> ProductionEntityList => PartsList.Cast<ProductionEntity>().ToList();

        /// <summary>
        ///     Liste des pièces.
        /// </summary>
        private List<Part> parts = new List<Part>();
    }
}
