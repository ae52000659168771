using ValvoNia.Base;
using System;
using System.Linq;

namespace VelviLor
{
    /// <summary>
    /// Exception thrown when license processing on module fails.
    /// </summary>
    public class ProtectException : Exception
    {
        /// <summary>
        /// Null unless the exception was built from a feature.
        /// </summary>
        private Feature _featureToBlame;
        /// <summary>
        /// If exception is related to a feature, return that feature name.
        /// </summary>
        /// <returns>Can retrun null</returns>
        public Feature Feature
        {
            get {
                return _featureToBlame;
            }
        }
        /// <summary>
        /// Default Ctor
        /// </summary>
        public ProtectException(string mess = null) : base(mess)
        {
        }

        /// <summary>
        /// Build a ProtectException from a feature
        /// </summary>
        /// <param name="feature">Feature</param>
        public ProtectException(Feature feature) : this()
        {
            _featureToBlame = feature;
        }
    }

    public class ProtectExceptionUnknownLicenseModel : ProtectException
    {
        /// <summary>
        /// The model name becomes the exception message.
        /// </summary>
        public ProtectExceptionUnknownLicenseModel(string model) : base(model)
        {

        }
    }

}
