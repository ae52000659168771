/*
 * Base type for the SAP transactions. Each transaction holds a parameter object, runs against a
 * SapHelper, can revert using the string that Run returned, and supplies display texts. Parameters
 * come either from deserialization or from a deferred function that GetParameters invokes.
 * SkipLines lets a conditional transaction give a count of following lines to skip.
 */
using System.Diagnostics;
using System.Xml.Serialization;
using System;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    /// <summary>
    /// A transaction is a method to call with its arguments
    /// </summary>
    [XmlInclude(typeof(SapDecQty))]
    [XmlInclude(typeof(SapSpawn))]
    [XmlInclude(typeof(SapTestOdpQty))]
    [XmlInclude(typeof(SapSetNest))]
    [XmlInclude(typeof(SapNestOdPs))]
    [XmlInclude(typeof(SapSetComp))]
    [XmlInclude(typeof(SapDecQtyParams))]
    [XmlInclude(typeof(SapSpawnParams))]
    [XmlInclude(typeof(SapTestOdpQtyParams))]
    [XmlInclude(typeof(SapSetNestParams))]
    [XmlInclude(typeof(SapNestOdPsParams))]
    [XmlInclude(typeof(SapSetCompParams))]
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    public abstract class SapTransaction
    {
        /// <summary>
        /// The field is typed object so that one serialized Parameters property can hold any
        /// parameter class. XmlSerializer resolves the concrete type through the XmlInclude list
        /// above, so every transaction and parameter class to be serialized must be named there.
        /// </summary>
        protected object parameters;
        protected Func<object> getParameterFunc;
        
        /// <summary>
        /// Number of lines to skip if the condition of current SapTransaction is not satisfied
        /// </summary>
        private int skipLines = 0; 

        [XmlIgnore]
        internal abstract string DebuggerDisplay { get; }

        [XmlIgnore]
        internal abstract string HumanReadableSummary { get; }

        [XmlIgnore]
        internal abstract string HumanReadableError { get; }

        [XmlIgnore]
        internal abstract string HumanReadableResult { get; }

        [XmlIgnore]
        internal abstract bool ResultExpected { get; }

        internal abstract string Run(SapHelper sapHelper);

        internal abstract bool Revert(SapHelper sapHelper, string result);

        public object Parameters { get => parameters; set => parameters = value; }

        public int SkipLines { get => skipLines; set => skipLines = value; }

        public SapTransaction()
        {
        }

        internal SapTransaction(Func<object> getParameterFunc)
        {
            this.getParameterFunc = getParameterFunc;
        }

        /// <summary>
        /// Replaces parameters with the func's result and returns true. Any exception returns false
        /// and keeps the previous parameters. That includes the NullReferenceException thrown when
        /// the parameterless constructor left getParameterFunc null.
        /// </summary>
        internal bool GetParameters()
        {
            try
            {
                parameters = getParameterFunc.Invoke();
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
