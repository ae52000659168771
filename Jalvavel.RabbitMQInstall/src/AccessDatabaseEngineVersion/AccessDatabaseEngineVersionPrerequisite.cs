using System;

namespace Jalvavel.RabbitMQInstall.AccessDatabaseEngineVersion
{
    /// <summary>
    /// An Access Database Engine version pre-requisite
    /// </summary>
    internal class AccessDatabaseEngineVersionPrerequisite
    {
        private string label;
        private PrerequisitChecking check;

        /// <summary>
        /// Delegate uses to check if a pre-requisite is satisfied
        /// </summary>
        /// <returns><see cref="AccessDatabaseEngineVersionPrerequisiteState">PrerequisiteState</see> indicating if the pre-requestes is Erroned, Warninged or succeed.</returns>
        public delegate AccessDatabaseEngineVersionPrerequisiteState PrerequisitChecking();

        /// <summary>
        /// Gets the name of the pre-requisite
        /// </summary>
        public string Label
        {
            get
            {
                return this.label;
            }

            private set
            {
                this.label = value;
            }
        }

        /// <summary>
        /// Gets the check method use to see if a pre-requisite is satisfied
        /// </summary>
        public PrerequisitChecking Check
        {
            get
            {
                return this.check;
            }

            private set
            {
                this.check = value;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="label">Name of the pre-requisite</param>
        /// <param name="checking">Check method used to indicate if the pre-requisite is satisfied or not</param>
        public AccessDatabaseEngineVersionPrerequisite(string label, PrerequisitChecking checking)
        {
            // The check delegate is required because callers invoke Check without testing it for
            // null.
            if (checking == null)
            {
                throw new ArgumentNullException("checking");
            }

            // Both null and empty labels are rejected, and both are reported as
            // ArgumentNullException.
            if (string.IsNullOrEmpty(label))
            {
                throw new ArgumentNullException("label");
            }

            this.Label = label;
            this.Check = checking;
        }
    }
}
