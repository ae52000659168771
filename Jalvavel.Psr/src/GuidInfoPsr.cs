#region Using Directives

using System;
using System.Diagnostics;
using System.Xml.Serialization;

#endregion

namespace Jalvavel.Psr
{
    /// <summary>
    /// Wraps a Guid written as element text; equality and hashing use only the Guid value.
    /// </summary>
    [Serializable()]
    [DebuggerDisplay("Guid={this.Guid}")]
    public class GuidInfoPsr : IEquatable<GuidInfoPsr>
    {
        // e.g. "0CCC7DF1-C53E-44DF-A1E1-7AB5E32C5823";
        private Guid _guid;

        [XmlText()]
        public Guid Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }

        #region Ctor

        public GuidInfoPsr()
        {

        }

        public GuidInfoPsr(string guidString)
            : this()
        {
            // Throws on null or text that is not a valid Guid format.
            Guid = new Guid(guidString);
        }

        #endregion // Ctor

        #region Methods

        /// <summary>
        ///     Checks if the guid is either empty-guid (Guid.Empty) or contains a bit empty string
        /// </summary>
        /// <returns></returns>
        public bool IsEmpty()
        {
            // Guid.ToString never returns blank text, so in practice only Guid.Empty counts as
            // empty.
            return (Guid == Guid.Empty || string.IsNullOrWhiteSpace(Guid.ToString()));
        }

        #endregion // Methods

        #region IEquatable

        public bool Equals(GuidInfoPsr other)
        {
            return (this == other);
        }

        public override bool Equals(object other)
        {
            if (!(other is GuidInfoPsr)) return false; // object == null or not GuidInfo
            return (this == (GuidInfoPsr)other);
        }

        #endregion

        #region Operator==()/Operator!=()

        public override int GetHashCode()
        {
            return Guid.GetHashCode();
        }

        /// <summary>
        /// Casting to object avoids calling this operator recursively when checking for null.
        /// </summary>
        public static bool operator ==(GuidInfoPsr left, GuidInfoPsr right)
        {
            // If both are null, or both are same instance, return true.
            if ((object)left == null && (object)right == null) return true;
            if ((object)left == null) return false; // right object is not null so must be not equal
            if ((object)right == null) return false; // left object is not null so must be not equal
            if (left.Guid == right.Guid) return true; // equal data

            return false;
        }

        public static bool operator !=(GuidInfoPsr left, GuidInfoPsr right)
        {
            return !(left == right);
        }

        #endregion Operator==()/Operator!=()
    }
}
