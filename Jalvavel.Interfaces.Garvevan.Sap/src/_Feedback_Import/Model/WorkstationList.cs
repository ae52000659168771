/*
 * Holds Workstation objects keyed by name string with the default comparer. Lookups are
 * case-sensitive, and adding a duplicate name throws.
 */
namespace Jalvavel.Interfaces.Garvevan.Sap._Feedback_Import.Model
{
    using System;
    using System.Collections.ObjectModel;

    public class WorkstationList : KeyedCollection<String, Workstation>
    {
        #region CONSTRUCTORS
        public WorkstationList()
            : base()
        { }
        #endregion

        #region PROTECTED METHODS
        /// <summary>
        /// Null items are rejected before their name is read.
        /// </summary>
        protected override string GetKeyForItem(Workstation item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            return item.Name;
        }
        #endregion
    }
}
