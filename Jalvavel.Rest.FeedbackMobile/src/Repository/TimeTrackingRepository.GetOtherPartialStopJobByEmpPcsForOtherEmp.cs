/*
 * Looks up active production records and breaks for time tracking, using the repository's shared
 * sqlConnection. The two private lookups search a table the caller has already loaded, or query a
 * factory when no usable table is given, and return the first matching row or null. A call counts
 * as a partial stop when both keyriId and keydiId are above zero, and that choice decides which
 * columns must match. The public method turns every row of the active breaks table into a
 * TimeTrackingBreak.
 */
using NormeLin;
using System.Collections.Generic;
using System.Linq;
using NormeLin.Plm.Feedback;
using Jalvavel.Rest.FeedbackMobile.Ancillary;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback.TimeTracking;
using ValvoNia.Base.Extensions;


namespace Jalvavel.Rest.FeedbackMobile.Repository
{
    public partial class TimeTrackingRepository : BaseRepository
    {
        private CheckingProduction_Row GetOtherPartialStopJobByEmpPcsForOtherEmp(int pcsId, int keyriId, int keydiId, int preAssiId, CheckingProduction_Table activesProdsPcsAdded)
        {
            CheckingProduction_Row result = null;

            // With no table passed, the rows from GetActivesByPcsId are not filtered any further
            // and the first one is taken; a passed table for which HasData is false leaves the
            // result null without querying.
            if (activesProdsPcsAdded == null)
            {
                activesProdsPcsAdded = CheckingProduction_Factory.GetActivesByPcsId(pcsId, keyriId, keydiId, preAssiId, sqlConnection);
                result = activesProdsPcsAdded.FirstOrDefault();
            }
            else if (activesProdsPcsAdded.HasData())
            {
                // A partial stop must match all three keys; for example keyriId 4 with keydiId 0
                // is not a partial stop and falls back to matching on pcsId alone.
                if (keyriId > 0 && keydiId > 0)
                {
                    result = activesProdsPcsAdded.FirstOrDefault(e => e.KEYRI_ID.ToInt32() == keyriId && e.KEYDI_ID.ToInt32() == keydiId && e.PREASSI_ID.ToInt32() == preAssiId);
                }
                else
                {
                    result = activesProdsPcsAdded.FirstOrDefault(e => e.PCS_ID.ToInt32() == pcsId);
                }
            }

            return result;
        }

        private CheckingProductionDetail_Row GetTrackingDetail(int jobId, int pcsId, int keyriId, int keydiId, int preAssiId, CheckingProductionDetail_Table activesDetailsByEmp = null)
        {
            // Both ids must be positive; a zero or negative value in either one means the row is
            // matched by preAssiId instead.
            bool isAPartialStop = keyriId > 0 && keydiId > 0;
            CheckingProductionDetail_Row result = null;
            CheckingProductionDetail_Table allJobDetails = null;


            // An empty cached table is treated like a missing one and falls through to the
            // database query, unlike the production lookup above.
            if (activesDetailsByEmp != null && activesDetailsByEmp.Count > 0)
            {
                if (isAPartialStop)
                {
                    // Cached rows are matched without checking End_datetime, while rows loaded by
                    // job below must also still be open.
                    result = activesDetailsByEmp.FirstOrDefault(e => e.KEYDI_ID.ToInt32() == keydiId
                                                                            && e.KEYRI_ID.ToInt32() == keyriId
                                                                            && e.PCS_ID.ToInt32() == pcsId);
                }
                else
                {
                    result = activesDetailsByEmp.FirstOrDefault(e => e.PREASSI_ID.ToInt32() == preAssiId);
                }
            }
            else
            {
                // This loads every detail of the job, including finished ones, so the filters
                // require End_datetime to be unset.
                allJobDetails = CheckingProductionDetail_Factory.GetByJobId(jobId, sqlConnection);

                if (allJobDetails.HasData())
                {
                    if (isAPartialStop)
                    {
                        result = allJobDetails.FirstOrDefault(e => !e.End_datetime.HasValue
                                                                    && e.KEYRI_ID.ToInt32() == keyriId
                                                                    && e.KEYDI_ID.ToInt32() == keydiId
                                                                    && e.PCS_ID.ToInt32() == pcsId);
                    }
                    else
                    {
                        result = allJobDetails.FirstOrDefault(e => !e.End_datetime.HasValue && e.PREASSI_ID.ToInt32() == preAssiId);
                    }
                }

            }
            return result;
        }

        public List<TimeTrackingBreak> GetTimeTrackingBreaks()
        {
            var breaksTable = FeedbackBreak_Factory.GetAllActive(sqlConnection);
            var result = new List<TimeTrackingBreak>();

            // The list keeps the order of the factory table.
            foreach (var breaksRow in breaksTable)
            {
                result.Add(breaksRow.BreakRowToTimeTrackingBreak());
            }

            return result;
        }
    }
}
