/*
 * Bars wraps a list of Bar records for data contract serialization and exposes it in two ways:
 * BarsList, serialized under the name "Bars", and ProductionEntityList, which on each read casts
 * every Bar to ProductionEntity into a new list. The default constructor keeps the empty list from
 * the field initializer, while the other constructor swaps it for the caller's list.
 */
namespace Jalvavel.Rest.FeedbackMobile.Model.Feedback
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// Bars
    /// </summary>
    [DataContract(Namespace = "FeedbackMobile", Name = nameof(Bars))]
    [Description(nameof(Bars))]
    public class Bars : ProductionEntities
    {
		#region Fields
		/// <summary>
		/// Fields
		/// </summary>
        private List<Bar> bars = new List<Bar>();
		#endregion
        #region Constructors

        /// <summary>
        /// Default Constructor
        /// </summary>
         public Bars()
        { 
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="bars"></param>
        public Bars(List<Bar> bars)
        {
            // The caller's list is kept by reference, so later edits to it show through BarsList;
            // passing null makes reading ProductionEntityList throw in Cast.
            this.BarsList = bars;
        }
        #endregion
        /// <summary>
        /// Bar Entities
        /// </summary>
        [DataMember(Name = nameof(Bars))]
        [Description(nameof(Bars))]
        public virtual List<Bar> BarsList
        {
            get
            {
                return this.bars;
            }

            set
            {
                // Replacing the list here also changes what ProductionEntityList returns on its
                // next read.
                this.bars = value;
            }
        }

        /// <summary>
        /// Entities
        /// </summary>
        [DataMember(Name = nameof(ProductionEntities))]
        public override List<ProductionEntity> ProductionEntityList => this.BarsList.Cast<ProductionEntity>().ToList();
    }
}
