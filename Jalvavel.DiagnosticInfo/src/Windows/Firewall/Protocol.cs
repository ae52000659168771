using System;

namespace Jalvavel.DiagnosticInfo.Windows.Firewall
{
    /// <summary>
    /// Represents a networking protocol.
    /// </summary>
    /// <remarks>
    /// For information on numeric values, see 
    /// <see href="http://www.iana.org/assignments/protocol-numbers"/>.
    /// </remarks>
    public class Protocol
    {
        /// <summary>
        /// UDP protocol
        /// </summary>
        public static readonly Protocol UDP = new Protocol(KnownProtocol.UDP);

        /// <summary>
        /// TCP protocol
        /// </summary>
        public static readonly Protocol TCP = new Protocol(KnownProtocol.TCP);

        /// <summary>
        /// Gets the numeric protocol number.
        /// </summary>
        public int Number
        {
            get
            {
                return number;
            }
        }

        /// <summary>
        /// Gets the protocol name.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
        }

        // Protocol name
        private string name;

        /// <summary>
        /// Creates a new protocol object
        /// using a protocol enum value.
        /// </summary>
        /// <param name="knownProtocol">The known protocol enumeration.</param>
        public Protocol(KnownProtocol knownProtocol)
            : this((int)knownProtocol)
        {
        }

        // Numeric protocol number
        private int number = -1;

        /// <summary>
        /// Creates a new protocol object
        /// using the specified number.
        /// </summary>
        /// <param name="number">The numeric protocol number.</param>
        public Protocol(int number)
        {
            // The number is stored as given, and the name is resolved from it.
            if (number < 0 && number > 255)
                throw new ArgumentOutOfRangeException("number");

            this.number = number;

            string protocolName = null;
            try
            {
                // Enum.GetName returns null for a value that has no member, so such numbers fall
                // through to the name "Other".
                protocolName = Enum.GetName(typeof(KnownProtocol), this.number);
            }

            catch
            {
                /* Ignore any exceptions here */
                protocolName = null;
            }

            // Any number without a known member, including a negative one, gets this name.
            if (protocolName == null)
                protocolName = "Other";

            name = protocolName;
        }

        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // The number alone is the hash, matching Equals, which compares only numbers.
            return number;
        }

        /// <summary>
        /// Gets whether or not two instances are equal.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            Protocol proto = obj as Protocol;
            if (proto == null) return false;

            // Two instances with the same number are equal even when constructed differently; the
            // name plays no part.
            return number == proto.number;
        }

        /// <summary>
        /// Gets whether or not two instances are equal.
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator ==(Protocol left, Protocol right)
        {
            // Reference checks avoid recursing into this operator, and two nulls compare equal.
            if (Object.ReferenceEquals(left, null) &&
                Object.ReferenceEquals(right, null)) return true;

            if (Object.ReferenceEquals(left, null) ||
                Object.ReferenceEquals(right, null)) return false;

            return left.Equals(right);
        }

        /// <summary>
        /// Gets whether or not two instances are not equal.
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        public static bool operator !=(Protocol left, Protocol right)
        {
            // Defined through == so the two operators can never disagree.
            return !(left == right);
        }
    }
}
