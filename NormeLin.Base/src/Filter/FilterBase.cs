/*
 * Keeps a set of filter criteria keyed by data type, at most one per FilterDataType, together with
 * the id given at construction. Subclasses register criteria through AddCriteria; callers read
 * them back as a list or test IsEmpty. FilterChanged fires only when a caller asks for it through
 * RaiseFilterChangedEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NormeLin.Base.Filter
{
    public class FilterBase
    {
        private int cpyId = -1;
        public int CpyId { get { return cpyId; } set { cpyId = value; } }
        private Dictionary<FilterDataType, FilterCriteria> criteriaList;
        public Dictionary<FilterDataType, FilterCriteria> CriteriaList { get { return criteriaList; } set { criteriaList = value; } }
        /// <summary>
        /// True when no criterion has Check set, which includes a dictionary holding no criteria at
        /// all.
        /// </summary>
        public bool IsEmpty { get { return !CriteriaList.Values.Any(c => c.Check); } }
        public event EventHandler FilterChanged;

        public FilterBase(int cpyId)
        {
            this.cpyId = cpyId;
            criteriaList = new Dictionary<FilterDataType, FilterCriteria>();
        }

        protected virtual void OnFilterChanged()
        {
            if (FilterChanged != null)
                FilterChanged(this, new EventArgs());
        }

        /// <summary>
        /// Dictionary.Add throws if a criterion with the same Type is already present.
        /// </summary>
        protected void AddCriteria(FilterCriteria filterCriteria)
        {
            CriteriaList.Add(filterCriteria.Type, filterCriteria);
        }

        public void RaiseFilterChangedEvent()
        {
            OnFilterChanged();
        }

        public List<FilterCriteria> GetCriteriaList()
        {
            List<FilterCriteria> result = new List<FilterCriteria>();
            foreach (KeyValuePair<FilterDataType, FilterCriteria> pair in CriteriaList)
            {
                result.Add(pair.Value);
            }
            return result;
        }
    }
}
