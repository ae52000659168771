/*
 * Does the reverse of the production reader. It copies each domain ProductionFeedback into a new
 * _ProductionFeedback on buffer.Production, with the same eight fields, so the records can be
 * serialized.
 */
using ValvoNia.Cad.Cam3D.Production;
using System;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.File.Default.Production
{
    internal static class DomainWriter
    {
        internal static void WriteProductionFeedbacks(Cam3D cam3D, _Cam3D buffer)
        {
            if (buffer.Production == null) { throw (new ArgumentNullException("buffer.Production")); }
            // The buffer list is replaced before the check. When the domain has no feedbacks, the
            // buffer therefore holds an empty list, not null and not items left over from an
            // earlier write.
            buffer.Production.ProductionFeedbacks = new List<_ProductionFeedback>();
            if (cam3D.Production.ProductionFeedbacks != null && cam3D.Production.ProductionFeedbacks.Count > 0)
            {
                foreach (ProductionFeedback productionFeedback in cam3D.Production.ProductionFeedbacks)
                {
                    _ProductionFeedback item = new _ProductionFeedback();
                    item.Id = productionFeedback.Id;
                    item.DrawingId = productionFeedback.DrawingId;
                    item.AssemblyId = productionFeedback.AssemblyId;
                    item.PartId = productionFeedback.PartId;
                    item.Quantity = productionFeedback.Quantity;
                    item.FeedbackTypeId = productionFeedback.FeedbackTypeId;
                    item.StartDateTime = productionFeedback.StartDateTime;
                    item.EndDateTime = productionFeedback.EndDateTime;
                    buffer.Production.ProductionFeedbacks.Add(item);
                }
            }
        }
    }
}
