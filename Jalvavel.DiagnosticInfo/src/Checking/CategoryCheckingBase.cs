using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Jalvavel.DiagnosticInfo.Checking
{
    /// <summary>
    /// A group of checking items shown under one category name. Derived classes add their items in
    /// their constructor.
    /// </summary>
    public abstract class CategoryCheckingBase
    {
        private readonly List<CheckingItem> items = new List<CheckingItem>();

        public abstract string CategoryName { get; }

        /// <summary>
        /// The items in the order they were added, which is the order they are run and shown.
        /// </summary>
        public ReadOnlyCollection<CheckingItem> Items { get { return items.AsReadOnly(); } }

        protected void AddCheckingItem(CheckingItem item)
        {
            items.Add(item);
        }
    }
}
