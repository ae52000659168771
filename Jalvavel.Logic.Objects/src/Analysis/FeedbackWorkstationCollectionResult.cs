/*
 * Tracks one analysis status for each workstation, keyed by the pair of workstation id and name.
 * Every lookup by id goes through GetWorkstation, a linear scan that returns the first key with
 * that id, or an id of -1 when none matches. Update takes out the old entry and adds a new one,
 * because a key's name cannot change in place. Upsert, the indexer and Contains all build on that
 * scan. Id -1 is the not-found marker, so Add and TryAdd reject it.
 */
using ZalneBex.Enums.Analysis;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Analysis
{
    public class FeedbackWorkstationCollectionResult : IFeedbackWorkstationCollectionResult
    {
        /// <summary>
        /// The name is part of the key, so Dictionary.Add rejects only a repeated id-and-name pair;
        /// callers that need one entry per id use TryAdd or Upsert.
        /// </summary>
        private Dictionary<(int Id, string Name), FeedbackAnalysisQueryResultStatus> dict;

        public FeedbackWorkstationCollectionResult()
        {
            this.dict = new Dictionary<(int Id, string Name), FeedbackAnalysisQueryResultStatus>();
        }

        /// <summary>
        /// A null query object gives an empty collection. Otherwise every id in its WorkstationIds
        /// gets an empty name and the same global status.
        /// </summary>
        public FeedbackWorkstationCollectionResult(IFeedbackCslAlarmMessageQueryObject feedbackCslAlarmMessageQueryObject, FeedbackAnalysisQueryResultStatus globalResultStatus = default)
        {
            this.dict = new Dictionary<(int Id, string Name), FeedbackAnalysisQueryResultStatus>();

            if (feedbackCslAlarmMessageQueryObject != null)
            {
                var workstationIds = feedbackCslAlarmMessageQueryObject.WorkstationIds;
                this.Add(workstationIds, globalResultStatus);
            }
        }

        public void Add(int workstationId, string workstationName = "", FeedbackAnalysisQueryResultStatus feedbackAnalysisQueryResultType = default)
        {
            // -1 is rejected because GetWorkstation returns -1 to mean not found.
            if (workstationId == -1) throw new ArgumentException(nameof(workstationId));

            dict.Add((workstationId, workstationName), feedbackAnalysisQueryResultType);
        }

        public void Add(IEnumerable<int> workstationIds, FeedbackAnalysisQueryResultStatus resultStatus = default)
        {
            if (workstationIds is null) throw new ArgumentNullException(nameof(workstationIds));

            foreach (var workstationId in workstationIds)
            {
                // Each id is paired with an empty name. If an id repeats, Dictionary.Add throws
                // partway through, and the ids added before it stay in the collection.
                dict.Add((workstationId, ""), resultStatus);
            }
        }

        public bool TryAdd(int workstationId, string workstationName = "", FeedbackAnalysisQueryResultStatus feedbackAnalysisQueryResultType = default)
        {
            if (workstationId == -1) throw new ArgumentException(nameof(workstationId));

            // Try add if not already added
            foreach (var (id, name) in dict.Keys)
            {
                if (id == workstationId) return false;
            }

            dict.Add((workstationId, workstationName), feedbackAnalysisQueryResultType);
            return true;
        }

        public bool Update(int workstationId, string newWorkstationName = default, FeedbackAnalysisQueryResultStatus newQueryResultType = default)
        {
            var (foundWorkstationId, foundWorkstationName, _) = GetWorkstation(workstationId);
            if (foundWorkstationId == -1) return false;

            dict.Remove((workstationId, foundWorkstationName));

            // A null name keeps the stored name. Because a string parameter defaults to null,
            // leaving out newWorkstationName only changes the status.
            if (newWorkstationName == null)
            {
                dict.Add((workstationId, foundWorkstationName), newQueryResultType);
            }
            else
            {
                dict.Add((workstationId, newWorkstationName), newQueryResultType);
            }

            return true;
        }

        /// <summary>
        /// This is true only when the scan finds a key with this id.
        /// </summary>
        public bool Contains(int workstationId)
        {
            var foundWorkstation = GetWorkstation(workstationId);
            return foundWorkstation.Id == workstationId;
        }

        /// <summary>
        /// For an existing id, the entry's name and status are both replaced through Update.
        /// </summary>
        public void Upsert(int workstationId, string workstationName, FeedbackAnalysisQueryResultStatus feedbackAnalysisQueryResultType)
        {
            if (!Contains(workstationId))
            {
                dict.Add((workstationId, workstationName), feedbackAnalysisQueryResultType);
            }
            else
            {
                Update(workstationId, workstationName, feedbackAnalysisQueryResultType);
            }
        }

        public IEnumerator<(int workstationId, string workstationName, FeedbackAnalysisQueryResultStatus resultStatus)> GetEnumerator()
        {
            foreach (var (id, name) in dict.Keys)
            {
                yield return (id, name, dict[(id, name)]);
            }
        }

        /// <summary>
        /// The getter throws KeyNotFoundException when no key has this id. The setter goes through
        /// Update with a null name, so it keeps the stored name and does nothing when the id is
        /// absent.
        /// </summary>
        public FeedbackAnalysisQueryResultStatus this[int workstationId]
        {
            get
            {
                var (foundWorkstationId, foundWorkstationName, _) = GetWorkstation(workstationId);

                if (workstationId != -1 && foundWorkstationId == workstationId)
                {
                    return dict[(workstationId, foundWorkstationName)];
                }
                else
                {
                    throw new KeyNotFoundException(nameof(workstationId));
                }
            }
            set
            {
                Update(workstationId, null, value);
            }
        }

        /// <summary>
        /// The scan follows the dictionary's key order and stops at the first key whose Item1
        /// matches. When none does, it returns (-1, null, default status).
        /// </summary>
        private (int Id, string Name, FeedbackAnalysisQueryResultStatus Result) GetWorkstation(int workstationId, int fallbackWsId = -1)
        {
            foreach (var key in dict.Keys)
            {
                if (key.Item1 == workstationId)
                {
                    return (key.Item1, key.Item2, dict[key]);
                }
            }

            return (-1, null, default);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class KpiCountCompareValue : IKpiCountCompareValue
    {
        private readonly int value;
        private readonly double percent;
        private readonly ZalneBex.Enums.Analysis.Kpi.KpiImpact kpiImpact;

        public int Value => value;

        public ZalneBex.Enums.Analysis.Kpi.KpiImpact KpiImpact => kpiImpact;

        public double Percent => percent;

        /// <summary>
        /// Percent is the change from comparedValue to displayedValue. For example, 150 against 120
        /// gives 150/120*100-100 = 25, and 90 against 120 gives -25. A comparedValue of 0 would
        /// divide by zero, so it is set to 100, even when displayedValue is also 0.
        /// </summary>
        public KpiCountCompareValue(int displayedValue, int comparedValue, ZalneBex.Enums.Analysis.Kpi.KpiImpact kpiImpact)
        {
            this.value = displayedValue;
            if (comparedValue != 0)
            {
                this.percent = (((double)displayedValue / (double)comparedValue) * 100d) - 100d;
            }
            else
            {
                this.percent = 100;
            }
            this.kpiImpact = kpiImpact;
        }
    }


    public class KpiCountValue : IKpiCountValue
    {
        private readonly int value;

        public int Value => value;

        public KpiCountValue(int value)
        {
            this.value = value;
        }
    }
}
