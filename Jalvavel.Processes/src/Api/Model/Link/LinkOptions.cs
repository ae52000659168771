using System;
using System.Xml.Serialization;

namespace Jalvavel.Processes.Api.Model.Link
{
    /// <summary>
    /// Defines an abstract base class to store load and save type spcific options for the job.
    /// </summary>
    [Serializable]
    public abstract class LinkOptions : ICloneable
    {
        private bool saveAfterRun;

        /// <summary>
        /// Gets or sets an indication if options should be stored after the validation run.
        /// </summary>
        [XmlIgnore]
        public bool SaveAfterRun
        {
            get => this.saveAfterRun;
            set => this.saveAfterRun = value;
        }

        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
