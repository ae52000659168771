#region

using System.Text.Json.Serialization;

#endregion

namespace GarteVia.Core
{
    /// <summary>
    ///     Apply the <see cref="BackendJsonConverter" /> to classes that implement the
    ///     <see cref="IBackendBase" /> derived class or to the interface.
    /// </summary>
    /// <seealso cref="BackendJsonConverter" />
    /// <seealso cref="JsonConverterAttribute" />
    public class BackendJsonConverterAttribute : JsonConverterAttribute
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Class constructor.
        /// </summary>
        /// <see cref="BackendJsonConverter" />
        public BackendJsonConverterAttribute() : base(typeof(BackendJsonConverter))
        {
        }
        #endregion
    }
}
