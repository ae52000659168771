/*
 * Copies production feedback records from the deserialized _Cam3D buffer into cam3D.Production,
 * field by field and in buffer order. ReadProductionFeedbacks throws ArgumentNullException when
 * buffer.Production is null.
 */
using ValvoNia.Cad.Cam3D.Production;
using System;

namespace ValvoNia.Cad.Cam3D.File.Default.Production
{
    internal static class DomainReader
    {
        internal static void ReadProductionFeedbacks(_Cam3D buffer, Cam3D cam3D)
        {
            if (buffer.Production == null) { throw (new ArgumentNullException("buffer.Production")); }
            // Only a non-null, non-empty list replaces cam3D.Production.ProductionFeedbacks.
            // Otherwise the existing domain collection is kept, so a file with no feedback items
            // does not clear it.
            if (buffer.Production.ProductionFeedbacks != null && buffer.Production.ProductionFeedbacks.Count > 0)
            {
                cam3D.Production.ProductionFeedbacks = new ProductionFeedbacks();
                foreach (_ProductionFeedback productionFeedback in buffer.Production.ProductionFeedbacks)
                {
                    ProductionFeedback item = new ProductionFeedback();
                    item.Id = productionFeedback.Id;
                    item.DrawingId = productionFeedback.DrawingId;
                    item.AssemblyId = productionFeedback.AssemblyId;
                    item.PartId = productionFeedback.PartId;
                    item.Quantity = productionFeedback.Quantity;
                    item.FeedbackTypeId = productionFeedback.FeedbackTypeId;
                    item.StartDateTime = productionFeedback.StartDateTime;
                    item.EndDateTime = productionFeedback.EndDateTime;
                    cam3D.Production.ProductionFeedbacks.Add(item);
                }
            }
        }
    }
}
