namespace VelviLor.ITF
{
    using System;
    using ValvoNia.Base;

    /// <summary>
    /// The <see cref="DecipherException"/> is thrown when
    /// there is an error deciphering a value.
    /// </summary>
    public class DecipherException : System.Exception
    {
        /// <summary>
        /// Gets or sets the deciphering status.
        /// </summary>
        /// <value>
        /// The <see cref="DecipherStatus"/> value.
        /// </value>
        public DecipherStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the deciphered value.
        /// </summary>
        /// <value>
        /// The deciphered value.
        /// </value>
        public string DecipheredValue { get; set; }
    }
}
