/*
 * Represents a lock target as five trimmed string parts that are compared by value. Instances come
 * only from the static Key overloads. These pass their arguments down a chain of private
 * constructors that fill each omitted trailing part with an empty string, so Key("A") and Key(" A
 * ", "") are equal. Equals, GetHashCode and both operators use all five parts, so keys can be
 * matched in lists and used as hash keys.
 */
using System;

namespace NormeLin.Base.Lock
{
    public partial class LockKey
    {
        #region Path Properties

        private string m_Key1;
        public string Key1
        {
            get { return m_Key1; }
        }

        private string m_Key2;
        public string Key2
        {
            get { return m_Key2; }
        }

        private string m_Key3;
        public string Key3
        {
            get { return m_Key3; }
        }

        private string m_Key4;
        public string Key4
        {
            get { return m_Key4; }
        }

        private string m_Key5;
        public string Key5
        {
            get { return m_Key5; }
        }

        #endregion

        /// <summary>
        /// Each shorter constructor appends one empty part and delegates, so every path ends in the
        /// five-argument constructor and all five fields are always set.
        /// </summary>
        private LockKey() : this("")
        { }
        private LockKey(string key1)
            : this(key1, "")
        { }
        private LockKey(string key1, string key2)
            : this(key1, key2, "")
        { }
        private LockKey(string key1, string key2, string key3)
            : this(key1, key2, key3, "")
        { }
        private LockKey(string key1, string key2, string key3, string key4)
            : this(key1, key2, key3, key4, "")
        { }
        /// <summary>
        /// Every part is trimmed here, so stored values never carry leading or trailing white
        /// space. A null argument throws NullReferenceException at Trim.
        /// </summary>
        private LockKey(string key1, string key2, string key3, string key4, string key5)
        {
            m_Key1 = key1.Trim();
            m_Key2 = key2.Trim();
            m_Key5 = key5.Trim();
            m_Key4 = key4.Trim();
            m_Key3 = key3.Trim();
        }
        /// <summary>
        /// Copies the parts, which are already trimmed, without trimming again. The new key equals
        /// the source but is a separate instance.
        /// </summary>
        private LockKey(LockKey key)
        {
            m_Key1 = key.Key1;
            m_Key2 = key.Key2;
            m_Key5 = key.Key5;
            m_Key4 = key.Key4;
            m_Key3 = key.Key3;
        }

        public static LockKey Key(string key1, string key2, string key3, string key4, string key5)
        {
            return new LockKey(key1, key2, key3, key4, key5);
        }
        public static LockKey Key(string key1, string key2, string key3, string key4)
        {
            return new LockKey(key1, key2, key3, key4);
        }
        public static LockKey Key(string key1, string key2, string key3)
        {
            return new LockKey(key1, key2, key3);
        }
        public static LockKey Key(string key1, string key2)
        {
            return new LockKey(key1, key2);
        }
        public static LockKey Key(string key1)
        {
            return new LockKey(key1);
        }
        public static LockKey Key()
        {
            return new LockKey();
        }
        /// <summary>
        /// Unlike the string overloads, this one neither trims nor defaults parts; it copies an
        /// existing key as is.
        /// </summary>
        public static LockKey Key(LockKey key)
        {
            return new LockKey(key);
        }

        /// <summary>
        /// Returns a distinct object that compares equal to this one, so == is true while
        /// ReferenceEquals is false.
        /// </summary>
        public LockKey Clone()
        {
            return new LockKey(this);
        }

        /// <summary>
        /// Combines the five part hashes with the 17/31 multiply-and-add scheme. Unchecked lets the
        /// running value wrap on overflow instead of throwing. Keys that are equal have equal parts
        /// and so equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 17;
                hash = hash * 31 + Key1.GetHashCode();
                hash = hash * 31 + Key2.GetHashCode();
                hash = hash * 31 + Key3.GetHashCode();
                hash = hash * 31 + Key4.GetHashCode();
                hash = hash * 31 + Key5.GetHashCode();
                return hash;
            }
        }
        /// <summary>
        /// Returns false for null or any object that is not a LockKey. Otherwise it compares the
        /// five parts in order with the string operators, which are ordinal and case-sensitive, and
        /// stops at the first difference.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            LockKey key = obj as LockKey;
            // The cast to object avoids the overloaded == operator, which would call back into
            // Equals.
            if ((object)key == null)
                return false;

            if (key.Key1 != Key1)
                return false;

            if (key.Key2 != Key2)
                return false;

            if (key.Key3 != Key3)
                return false;

            if (key.Key4 != Key4)
                return false;

            if (key.Key5 != Key5)
                return false;

            return true;
        }
        /// <summary>
        /// Two null references are equal, and a null is never equal to a key; otherwise value
        /// equality through Equals decides.
        /// </summary>
        public static bool operator ==(LockKey cmp1, LockKey cmp2)
        {
            if ((object)cmp1 == null)
            {
                return ((object)cmp2 == null);
            }

            return cmp1.Equals(cmp2);
        }
        /// <summary>
        /// Exact negation of ==: null against null gives false, and null against a key gives true.
        /// </summary>
        public static bool operator !=(LockKey cmp1, LockKey cmp2)
        {
            if ((object)cmp1 == null)
            {
                return ((object)cmp2 != null);
            }

            return !cmp1.Equals(cmp2);
        }

    }
}
