/*
 * Holds a filter for an analysis: one id per level, plus an optional set of several ids, with
 * Level choosing which id counts. Setting CntId, ComId, DwgId, AssId, PceId or MefId drops the id
 * set. AddRange creates the set and clears every single id, so the filter holds either single ids
 * or a set. CurrentId maps Level to its field and throws while a set is held. MultipleIds returns
 * the set, or CurrentId wrapped in a one-element array. The ResetFor methods clear the fields of
 * levels that the named level does not keep.
 */
using Newtonsoft.Json;
using NormeLin.Plm.Enums;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NormeLin.Plm.Analysis
{
    public class AnalysisFilterObject
    {
        /// <summary>
        /// Single ids use -1 for "not set"; readers treat any value at or below zero the same way.
        /// </summary>
        int cnt_id = -1;
        int com_id = -1;
        int dwg_id = -1;
        int ass_id = -1;
        int pce_id = -1;
        int mef_id = -1;
        int fas_id = -1;
        int job_id = -1;

        /// <summary>
        /// Null or empty means the filter is in single-id mode.
        /// </summary>
        HashSet<int> _multipleIds;

        public ProjectAnalysisFilter Level { get; set; }
        public int CntId { get => cnt_id; set { cnt_id = value; ResetMultipleIds(); } }
        public int ComId { get => com_id; set { com_id = value; ResetMultipleIds(); } }
        public int DwgId { get => dwg_id; set { dwg_id = value; ResetMultipleIds(); } }
        public int AssId { get => ass_id; set { ass_id = value; ResetMultipleIds(); } }
        public int PceId { get => pce_id; set { pce_id = value; ResetMultipleIds(); } }

        public int MefId
        {
            get => mef_id;
            set
            {
                // Assigning the current value again does nothing, so it keeps an existing id set.
                if (mef_id != value)
                {
                    // A positive fabjob id clears every other single id first. With CntId=5,
                    // setting MefId=3 leaves cnt_id at -1 and mef_id at 3.
                    if (value > 0)
                    {
                        ResetSimpleIds();
                    }

                    mef_id = value;
                    ResetMultipleIds();
                }
            }
        }

        /// <summary>
        /// Unlike the other setters, FasId and JobId leave the id set in place.
        /// </summary>
        public int FasId { get => fas_id; set => fas_id = value; }
        public int JobId { get => job_id; set => job_id = value; }

        /// <summary>
        /// With no set and no id for the level, this returns a one-element array holding -1.
        /// </summary>
        public int[] MultipleIds { get => (IsMultiple() ? _multipleIds.ToArray() : new int[] { CurrentId }); }
        public int CurrentId
        {
            get
            {
                int t = -1;
                if (IsMultiple()) throw new Exception(global::lm.iwe(1979176));

                switch (Level)
                {
                    case ProjectAnalysisFilter.Project:
                        t = com_id;
                        break;

                    case ProjectAnalysisFilter.Contract:
                        t = cnt_id;
                        break;

                    case ProjectAnalysisFilter.Drawing:
                        t = dwg_id;
                        break;

                    case ProjectAnalysisFilter.Assembly:
                        t = ass_id;
                        break;

                    case ProjectAnalysisFilter.Part:
                        t = pce_id;
                        break;

                    case ProjectAnalysisFilter.Fabjob:
                        t = mef_id;
                        break;

                    case ProjectAnalysisFilter.Job:
                        t = job_id;
                        break;

                    case ProjectAnalysisFilter.Phase:
                        t = fas_id;
                        break;
                }

                // A Level with no case here also yields -1.
                return (t <= 0 ? -1 : t);
            }
        }

        public AnalysisFilterObject()
        {
        }

        /// <summary>
        /// The id set is left as it is.
        /// </summary>
        public void ResetSimpleIds()
        {
            cnt_id = com_id = dwg_id = ass_id = pce_id = mef_id = fas_id = job_id = -1;
        }

        public void ResetForProject()
        {
            // These methods write fields directly, so an existing id set survives. The JobId
            // property does not reset the set either.
            dwg_id = ass_id = pce_id = mef_id = fas_id = JobId = -1;
        }

        public void ResetForFabjob()
        {
            cnt_id = com_id = dwg_id = ass_id = pce_id = fas_id = JobId = -1;
        }

        public void ResetForContract()
        {
            com_id = dwg_id = ass_id = pce_id = mef_id = fas_id = JobId = -1;
        }

        public void ResetForDrawing()
        {
            ass_id = pce_id = mef_id = fas_id = JobId = -1;
        }

        public void ResetForAssembly()
        {
            pce_id = mef_id = fas_id = JobId = -1;
        }

        public void ResetForPart()
        {
            mef_id = fas_id = JobId = -1;
        }

        public void ResetForPhase()
        {
            dwg_id = ass_id = pce_id = mef_id = JobId = -1;
        }

        public void ResetForJob()
        {
            dwg_id = ass_id = pce_id = mef_id = -1;
        }

        public void ResetMultipleIds()
        {
            _multipleIds = null;
        }

        public bool IsMultiple()
        {
            // A null set makes the comparison false, so null and empty both count as not multiple.
            return _multipleIds?.Count > 0;
        }

        public void AddRange(IEnumerable<int> collection)
        {
            // The single ids are cleared only when the set is first created. Later calls only add
            // to the set. An empty collection still clears them, yet IsMultiple stays false.
            if (_multipleIds == null)
            {
                _multipleIds = new HashSet<int>();
                ResetSimpleIds();
            }

            using (IEnumerator<int> enumerator = collection.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    int t = enumerator.Current;

                    // The HashSet drops duplicate ids.
                    _multipleIds.Add(t);
                }
            }
        }

        public bool LevelIsContractOrProject()
        {
            // This compares against the enum's zero value rather than a named member.
            return (Level == 0 || Level == ProjectAnalysisFilter.Contract);
        }

        public bool LevelIsContractOrFabjob()
        {
            return (Level == ProjectAnalysisFilter.Fabjob || Level == ProjectAnalysisFilter.Contract);
        }

        public bool LevelIsFabjobOrProject()
        {
            return (Level == ProjectAnalysisFilter.Fabjob || Level == ProjectAnalysisFilter.Project);
        }

        public bool LevelIsPhaseOrJob()
        {
            return (Level == ProjectAnalysisFilter.Phase || Level == ProjectAnalysisFilter.Job);
        }

        public bool IsUnset()
        {
            // The id set is not checked. A filter filled only through AddRange reports unset,
            // because AddRange cleared the single ids.
            if (CntId <= 0 && ComId <= 0 && DwgId <= 0 && AssId <= 0 && PceId <= 0 && FasId <= 0 && JobId <= 0 && MefId <= 0)
            {
                return true;
            }

            return false;
        }

        public override string ToString()
        {
            return string.Format(global::lm.iwe(1979078), CntId, ComId, DwgId, AssId, PceId, MefId, _multipleIds);
        }
    }
}
