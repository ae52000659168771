/*
 * Records one production feedback entry: the drawing, assembly and part it refers to, a feedback
 * type id, a quantity, and start and end times. The parameterless constructor marks each id as
 * unset with -1, sets the quantity to 0 and sets both times to DateTime.MinValue.
 * ProductionFeedbacks.FindByIds uses the -1 convention to tell drawing-level, assembly-level and
 * part-level entries apart. Clone goes through the copy constructor, and GetFeedbackType turns
 * feedbackTypeId into a FeedbackType through the company data of ItemCam3D.
 */
using ValvoNia.Cad.Cam3D.CompanyData;
using System;
using System.Diagnostics;

namespace ValvoNia.Cad.Cam3D.Production
{
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, FeedbackTypeId={this.FeedbackTypeId}, DrawingId={this.drawingId}, AssemblyId={this.assemblyId}, PartId={this.partId}, Quantity={this.quantity}]")]
    public sealed class ProductionFeedback : Cam3DList<ICam3DItem>
    {
        #region Properties
        #region DrawingId
        /// <summary>
        /// -1 when no drawing is referenced; assemblyId and partId below use the same -1 marker.
        /// </summary>
        private int drawingId;
        public int DrawingId
        {
            get { return drawingId; }
            set { drawingId = value; }
        }
        #endregion

        #region AssemblyId
        private int assemblyId;
        public int AssemblyId
        {
            get { return assemblyId; }
            set { assemblyId = value; }
        }
        #endregion

        #region PartId
        private int partId;
        public int PartId
        {
            get { return partId; }
            set { partId = value; }
        }
        #endregion

        #region FeedbackTypeId
        /// <summary>
        /// -1 means no type, and GetFeedbackType skips the lookup for any negative value.
        /// </summary>
        private int feedbackTypeId;
        public int FeedbackTypeId
        {
            get { return feedbackTypeId; }
            set { feedbackTypeId = value; }
        }
        #endregion

        #region Quantity
        private int quantity;
        public int Quantity
        {
            get { return quantity; }
            set { quantity = value; }
        }
        #endregion

        #region StartDateTime
        private DateTime startDateTime;
        public DateTime StartDateTime
        {
            get { return startDateTime; }
            set { startDateTime = value; }
        }
        #endregion

        #region EndDateTime
        private DateTime endDateTime;
        public DateTime EndDateTime
        {
            get { return endDateTime; }
            set { endDateTime = value; }
        }
        #endregion
        #endregion


        #region Constructors
        public ProductionFeedback()
            : base(ItemType.ProductionFeedback)
        {
            quantity = 0;
            drawingId = -1;
            assemblyId = -1;
            partId = -1;
            feedbackTypeId = -1;
            // MinValue stands for "no time" at both ends of the interval.
            startDateTime = DateTime.MinValue;
            endDateTime = DateTime.MinValue;
        }

        /// <summary>
        /// Every field is a value type, DateTime included, so plain assignment gives the copy its
        /// own values.
        /// </summary>
        public ProductionFeedback(ProductionFeedback clone)
            : base(clone)
        {
            drawingId = clone.DrawingId;
            assemblyId = clone.AssemblyId;
            partId = clone.PartId;
            quantity = clone.Quantity;
            feedbackTypeId = clone.FeedbackTypeId;
            startDateTime = clone.StartDateTime;
            endDateTime = clone.EndDateTime;
        }
        #endregion


        #region Methods

        #region Override Object Clone
        public override object Clone()
        {
            return new ProductionFeedback(this);
        }
        #endregion

        /// <summary>
        /// Returns null when ItemCam3D is null, feedbackTypeId is negative, or the company's
        /// FeedbackTypes list is null or empty. Only otherwise is GetItemById called, and its
        /// result is returned as is.
        /// </summary>
        public FeedbackType GetFeedbackType()
        {
            FeedbackType type = null;
            if (ItemCam3D != null && feedbackTypeId > -1)
            {
                if (ItemCam3D.CompanyData.FeedbackTypes != null)
                {
                    if (ItemCam3D.CompanyData.FeedbackTypes.Count > 0)
                    {
                        type = ItemCam3D.CompanyData.FeedbackTypes.GetItemById(feedbackTypeId);
                    }
                }
            }

            return type;
        }
        #endregion
    }
}
