/*
 * Carries a flat row of feedback data for a production entity as settable properties with no
 * logic: processing and entity ids, the FeedbackEntityType, job number, cutting sheet, profile,
 * material, treatment and painting ids with their names, length, bar quantity, the next
 * workstation and a Sent flag.
 */
using Jalvavel.Logic.Objects.Feedback.Interfaces;
using ZalneBex.Enums.Feedback;
using System;

namespace Jalvavel.Logic.Objects.Feedback
{
    /// <summary>
    /// Represents a view feedback man.
    /// </summary>
    public class ViewFeedbackMan : IViewFeedbackMan
    {

        #region Properties

        public bool Sent { get; set; }

        public int ProcessingId { get; set; }

        public int ProductionEntityId { get; set; }

        public FeedbackEntityType Type { get; set; }

        public string JobNumber { get; set; }

        public string CuttingSheet { get; set; } 

        public int Number { get; set; }

        public int ProfileId { get; set; }

        public string ProfileName { get; set; }
 
        public int MaterialId { get; set; }

        public string MaterialName { get; set; } 

        /// <summary>
        /// TreatmentId is a plain int here, not nullable, so a row without a treatment holds the
        /// default 0 unless a caller sets another value.
        /// </summary>
        public int TreatmentId { get; set; }

        public string TreatmentName { get; set; }

        public int PaintingId { get; set; }

        public string PaintingName { get; set; } 

        public double Length { get; set; }
 
        public int BarQuantity { get; set; }

        public string NextWorkstation { get; set; }

        #endregion

    }
}
