using System;
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Analysis.Employee {
    /// <summary>
    /// The event arguments carrying the data sources loaded by a task and the errors it detected
    /// </summary>
    public class LoadDataAutoCompletedExEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the dictionary passed to the constructor as is, so handlers see the same instance
        /// the task filled; it may be null if the task passed null.
        /// </summary>
        private Dictionary<string, Object> dataSources;

        /// <summary>
        /// The data sources returned by the task. Many datasources can be returned
        /// </summary>
        public Dictionary<string, Object> DataSources
        {
            get {
                return dataSources;
            }
        }
        
        /// <summary>
        /// The detected errors
        /// </summary>
        public List<Exception> Errors {get;set;}
        
        /// <summary>
        /// Creates a new instance of <see cref="LoadDataAutoCompletedExEventArgs"/>
        /// </summary>
        /// <param name="dataSources">The returned data sources</param>
        /// <param name="errors">The collected errors</param>
        public LoadDataAutoCompletedExEventArgs(Dictionary <string, Object> dataSources, List<Exception> errors)
        {
            // No copy is made and null is not replaced, so handlers must check both values before
            // use.
            this.dataSources = dataSources;
            this.Errors = errors;
        }
        }
}
