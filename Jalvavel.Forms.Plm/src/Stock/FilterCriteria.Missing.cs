// FilterCriteria: one criterion of a screen's filter tree (its control's name, the criterion, the category it is shown under and its label key); in no part (137's NormeLin.Base.Filter.FilterCriteria is another class, the query filter), written from its callers (the stock levels and movements screens).
namespace Jalvavel.Forms.Plm.Stock
{
    public class FilterCriteria
    {
        public FilterCriteria(string name, IFilterCriteriaType criteria, string category, string label)
        {
            Name = name;
            Criteria = criteria;
            Category = category;
            Label = label;
        }

        /// <summary>The name given to the criterion's control.</summary>
        public string Name { get; }

        public IFilterCriteriaType Criteria { get; }

        /// <summary>The translation key of the group the criterion is shown under.</summary>
        public string Category { get; }

        /// <summary>The translation key of the criterion's label.</summary>
        public string Label { get; }
    }
}
