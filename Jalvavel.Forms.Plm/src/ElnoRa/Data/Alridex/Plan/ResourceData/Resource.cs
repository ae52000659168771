/*
 * Wraps one data row, plus an optional resource row, as a plan resource. Subclasses supply Name
 * and may override Id and Description. The data row must not be null, while the resource row may
 * be null.
 */
using System;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.WorkResource.Resource;
namespace ElnoRa.Data.Alridex.Plan.ResourceData
{
    public abstract class Resource<T> : IResource where T : Row
    {
        //Row data
        private T _row;

        //Row resource
        private Resource_Row _resourceRow;

        private readonly int _id;
        private readonly string _description;

        public abstract string Name { get; }

        public Resource_Row ResourceRow { get { return _resourceRow; } }
        protected T Row { get { return _row; } }
        /// <summary>
        /// Callers that only see IResource get the row as the base Row type, while subclasses use
        /// the typed T.
        /// </summary>
        Row IResource.Row { get { return _row; } }

        public virtual int Id { get { return _id; } }
        public virtual string Description { get { return _description; } }

        public Resource(Resource_Row resourceRow, T row)
        {
            // Only the data row is checked; a null resource row is stored as given.
            if (row == null) throw new ArgumentNullException(nameof(row));
            {
                _row = row;
                _resourceRow = resourceRow;
            }
        }
    }
}
