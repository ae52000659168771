/*
 * Wraps a single unsigned number, limited to 0 through 0x7FFF, as an identifier that can be
 * compared, ordered, parsed and formatted. Every instance except default(ProjectGuid) is built by
 * the private constructor, through the static fields, Parse or TryParse, so the range check runs
 * on each value they produce; default holds 0, the same as Null. ToString sends non-zero values to
 * FormatGUID, which picks hexadecimal, decimal or letter output from the GuidType read from Param
 * on each call, while zero always goes through ToHexa. Serialization stores the single number
 * under the name "Value".
 */
using ValvoNia.Base.Enums;
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace ValvoNia.Base
{
    [Serializable]
    public struct ProjectGuid : IComparable, IComparable<ProjectGuid>, IEquatable<ProjectGuid>, ISerializable
    {
        #region Constants

        /// <summary>
        /// Zero, which ToString renders through ToHexa instead of the Param-driven format.
        /// </summary>
        private const uint GUID_TYPE_NULL = 0x00;
        /// <summary>
        /// Inclusive upper bound, 32767, enforced by the constructor.
        /// </summary>
        private const uint GUID_TYPE_MAX_VALUE = 0x7FFF;

        
        #endregion

        #region Private Attributes
        /// <summary>
        /// The only state; equality, hashing, ordering and formatting all read this number.
        /// </summary>
        private uint _guid;
        #endregion

        #region Public Attributes
        /// <summary>
        /// Guid numérique
        /// </summary>
        public uint Value
        {
            get
            {
                return _guid;
            }
        }


        /// <summary>
        /// Valeur nulle d'un guid
        /// </summary>
        public static readonly ProjectGuid Null;

        /// <summary>
        /// Valeur maximale d'un guid
        /// </summary>
        public static readonly ProjectGuid MaxValue;

        /// <summary>
        /// Valeur minimale d'un guid
        /// </summary>
        public static readonly ProjectGuid MinValue;

        /// <summary>
        /// Builds the three named values through the checking constructor; MinValue is 1, so Null
        /// (0) sorts below MinValue.
        /// </summary>
        static ProjectGuid()
        {
            ProjectGuid.Null = new ProjectGuid(0x00);
            ProjectGuid.MaxValue = new ProjectGuid(0x7FFF);
            ProjectGuid.MinValue = new ProjectGuid(0x01);

        }
        #endregion

        #region Constructors
        /// <summary>
        /// Accepts any value from 0 to 32767, including 0; for example 0x8000 throws
        /// ArgumentOutOfRangeException with a message key as its parameter name.
        /// </summary>
        private ProjectGuid(uint guid)
        {
            if (guid > ProjectGuid.GUID_TYPE_MAX_VALUE)
            {
                if ((guid > 0x7FFF))
                {
                    throw new ArgumentOutOfRangeException("ERROR_PROJECTGUID_LOW");
                }
            }
            this._guid = guid;
        }
        #endregion

        #region Public functions
        /// <summary>
        /// Sortie de la classe sous forme de string
        /// </summary>
        /// <returns>Renvoit l'eguid sous forme de string</returns>
        public override string ToString()
        {
            // Zero takes the hexadecimal path whatever GuidType is set, giving "0".
            if ((Value == ProjectGuid.GUID_TYPE_NULL))
            {
                return this.ToHexa();
            }
            return ProjectGuid.FormatGUID(this.Value);
        }

        /// <summary>
        /// Fonction de hash
        /// </summary>
        /// <returns>Retourne le hash basé sur le eguid sous forme numérique</returns>
        public override int GetHashCode()
        {
            // Equal numbers give equal hashes, which matches Equals.
            return this.Value.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Only a boxed ProjectGuid can be equal; null or any other type gives false.
            return (obj is ProjectGuid) && this.Equals(((ProjectGuid)(obj)));
        }


        /// <summary>
        /// Fonction de comparaison
        /// </summary>
        public bool Equals(ProjectGuid other)
        {
            // Boxing a struct yields a non-null reference, so the result is decided by comparing
            // the two numbers.
            return ((object)other != null) && (other.Value == Value);
        }


        /// <summary>
        /// Fonction de comparaison
        /// </summary>
        public int CompareTo(object obj)
        {
            // Null sorts before every instance.
            if ((obj == null))
            {
                return 1;
            }

            if (obj is ProjectGuid)
            {
                uint tmp_uint = this.Value;

                // Plain unsigned comparison, so 5 against 9 gives a negative result.
                return tmp_uint.CompareTo(((ProjectGuid)(obj)).Value);
            }
            else
            {
                // Any other type throws instead of returning an order.
                throw new ArgumentException("ERROR_PROJECTGUID_COMPARING");
            }
        }

        public int CompareTo(ProjectGuid other)
        {
            // The boxed argument is non-null, so this reaches the numeric comparison.
            return this.CompareTo(((object)(other)));
        }
        /// <summary>
        /// Conversion en String
        /// </summary>
        /// <returns>Retourne le eguid sous forme de string dans une unité relative au projet</returns>
        public string ToHexa()
        {
            // The X4 item receives a string, so no padding is added and the hex digits come out
            // uppercase: 26 gives "1A", 0 gives "0".
            return string.Format("{0:X4}", this._guid.ToString("X").ToLower()).ToUpper();
        }
        #endregion

        #region Public Operators
        /// <summary>
        /// Operateur d'égalité
        /// </summary>
        /// <param name="object1">Première instance à comparer</param>
        /// <param name="object2">Deuxième instance à comparer</param>
        /// <returns>Retourne True ou False</returns>
        public static bool operator ==(ProjectGuid object1, ProjectGuid object2)
        {

            // Casting a struct to object boxes it, so both flags are false and the result comes
            // from Equals.
            bool IsObject1Null = ((object)object1 == null);
            bool IsObject2Null = ((object)object2 == null);

            if (IsObject1Null && IsObject2Null)
            {
                return true;
            }

            if ((!IsObject1Null & IsObject2Null))
            {
                return false;
            }
            if ((IsObject1Null && !IsObject2Null))
            {
                return false;
            }

            return object1.Equals(object2);
        }

        /// <summary>
        /// Operateur de distinction
        /// </summary>
        /// <param name="object1">Première instance à comparer</param>
        /// <param name="object2">Deuxième instance à comparer</param>
        /// <returns>Retourne True ou False</returns>
        public static bool operator !=(ProjectGuid object1, ProjectGuid object2)
        {
            // As in ==, both boxed values are non-null, so the result is the negation of Equals.
            bool IsObject1Null = ((object)object1 == null);
            bool IsObject2Null = ((object)object2 == null);

            if (IsObject1Null && IsObject2Null)
            {
                return true;
            }

            if ((!IsObject1Null & IsObject2Null))
            {
                return false;
            }
            if ((IsObject1Null && !IsObject2Null))
            {
                return false;
            }

            return !(object1.Equals(object2));
        }

        /// <summary>
        /// Operateur de comparaison
        /// </summary>
        /// <param name="object1">Première instance à comparer</param>
        /// <param name="object2">Deuxième instance à comparer</param>
        /// <returns>Retourne True ou False</returns>
        public static bool operator <(ProjectGuid object1, ProjectGuid object2)
        {
            // The boxed left operand is non-null, so the result comes from CompareTo: 3 < 7 gives
            // true.
            if ((object)object1 != null)
            {
                return (object1.CompareTo(object2) < 0);
            }

            if ((object)object2 != null)
            {
                return (object2.CompareTo(object1) > 0);
            }

            return false;
        }

        /// <summary>
        /// Operateur de comparaison
        /// </summary>
        /// <param name="object1">Première instance à comparer</param>
        /// <param name="object2">Deuxième instance à comparer</param>
        /// <returns>Retourne True ou False</returns>
        public static bool operator <=(ProjectGuid object1, ProjectGuid object2)
        {
            // Decided by CompareTo as in <, so equal values give true.
            if ((object)object1 != null)
            {
                return (object1.CompareTo(object2) <= 0);
            }

            if ((object)object2 != null)
            {
                return !(object2.CompareTo(object1) < 0);
            }

            return false;
        }

        /// <summary>
        /// Operateur de comparaison
        /// </summary>
        /// <param name="object1">Première instance à comparer</param>
        /// <param name="object2">Deuxième instance à comparer</param>
        /// <returns>Retourne True ou False</returns>
        public static bool operator >(ProjectGuid object1, ProjectGuid object2)
        {
            // Decided by CompareTo as in <: 9 > 4 gives true.
            if ((object)object1 != null)
            {
                return (object1.CompareTo(object2) > 0);
            }

            if ((object)object2 != null)
            {
                return (object2.CompareTo(object1) < 0);
            }

            return false;
        }

        /// <summary>
        /// Operateur de comparaison
        /// </summary>
        /// <param name="object1">Première instance à comparer</param>
        /// <param name="object2">Deuxième instance à comparer</param>
        /// <returns>Retourne True ou False</returns>
        public static bool operator >=(ProjectGuid object1, ProjectGuid object2)
        {
            // Decided by CompareTo as in <, so equal values give true.
            if ((object)object1 != null)
            {
                return (object1.CompareTo(object2) >= 0);
            }

            if ((object)object2 != null)
            {
                return !(object2.CompareTo(object1) > 0);
            }

            return false;
        }
        #endregion

        #region Public Static function
        /// <summary>
        /// Requires exactly six characters, "0x" or "0X" followed by four hex digits; "0x01A0"
        /// yields 416.
        /// </summary>
        public static ProjectGuid Parse(string value)
        {
            if ((value == null))
            {
                throw new ArgumentNullException("ERROR_PROJECTGUID_PARSE_0");
            }

            if ((value.Length != 6))
            {
                throw new ArgumentException("ERROR_PROJECTGUID_PARSE_0");
            }
            if ((!value.StartsWith("0x") && !value.StartsWith("0X")))
            {
                throw new ArgumentException("ERROR_PROJECTGUID_PARSE_0");
            }


            // Takes the four characters after the prefix.
            string hex = value.Substring(2, value.Length - 2);
            uint tmp_uint = 0;
            try
            {
                // HexNumber also allows leading and trailing white space, so "0x 1AB" parses as
                // 0x1AB.
                tmp_uint = uint.Parse(hex, NumberStyles.HexNumber);
            }
            catch
            {
                // Any parse failure, such as "0xZZZZ", becomes an ArgumentException; an in-range
                // parse that exceeds 0x7FFF, such as "0x8000", instead fails in the constructor
                // with ArgumentOutOfRangeException.
                throw new ArgumentException("ERROR_PROJECTGUID_PARSE_0");
            }

            return new ProjectGuid(tmp_uint);

        }



        /// <summary>
        /// Goes through the constructor's range check.
        /// </summary>
        public static ProjectGuid Parse(uint value)
        {
            return new ProjectGuid(value);

        }

        /// <summary>
        /// Every exception, including null input and out-of-range values, turns into false with
        /// result set to Null.
        /// </summary>
        public static bool TryParse(string value, out ProjectGuid result)
        {
            try
            {
                result = ProjectGuid.Parse(value);
                return true;
            }
            catch
            {
                result = Null;
            }
            return false;
        }

        /// <summary>
        /// Same pattern as the string overload: an out-of-range number gives false and Null.
        /// </summary>
        public static bool TryParse(uint value, out ProjectGuid result)
        {
            try
            {
                result = new ProjectGuid(value);
                return true;
            }
            catch
            {
                result = Null;
            }
            return false;
        }


        /// <summary>
        /// An empty string comes back unchanged; otherwise the first two characters are dropped
        /// without being checked and the rest is read as hex, so "0x1A" is formatted as 26.
        /// </summary>
        public static string FormatGUID(string val)
        {
            if ((val != ""))
            {
                uint tmp_uint = 0;
                try
                {
                    tmp_uint = uint.Parse(val.Substring(2, val.Length - 2), NumberStyles.HexNumber);
                }
                catch
                {
                    // Also reached when val is null or shorter than two characters, since the
                    // catch takes every exception.
                    throw new ArgumentException("2001");
                }

                return ProjectGuid.FormatGUID(tmp_uint);
            }
            return val;

        }


        /// <summary>
        /// No range check here, so any uint can be formatted; a GuidType outside the three cases
        /// gives an empty string.
        /// </summary>
        public static string FormatGUID(uint val)
        {
            GuidType tmp_guidType = Param.GuidType;
            string pref = string.Empty;

            switch (tmp_guidType)
            {
                case GuidType.Hexa:
                    // Same expression as ToHexa, giving unpadded uppercase hex.
                    pref = string.Format("{0:X4}", val.ToString("X").ToLower()).ToUpper();
                    break;
                case GuidType.Int:
                    pref = val.ToString();
                    break;
                case GuidType.Alpha:
                    // Convert.ToInt32 throws OverflowException for a uint above int.MaxValue.
                    pref = FormatGUIDWithAlpha(System.Convert.ToInt32(val));

                    break;
                default:
                    break;
            }
            return pref;
        }



        /// <summary>
        /// Writes the number in base 26 with digits A to Z and no zero digit: 1 gives "A", 26 gives
        /// "Z", 27 gives "AA", 52 gives "AZ"; zero or a negative number gives an empty string.
        /// </summary>
        private static string FormatGUIDWithAlpha(int p_i)
        {
            int index = p_i;

            string Sre_AdrTmp;
            int Sqi_Count = 0;
            int Sqi_Unit = 0;

            if ((index == 26 || index == 52))
            {
                Sqi_Count = 0;
            }

            Sre_AdrTmp = string.Empty;
            string Sqa_Letter = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

            for (; index > 0; index = Sqi_Count)
            {
                Sqi_Count = index / 26;
                Sqi_Unit = index % 26;

                // A remainder of zero stands for Z, so one is borrowed from the quotient: 52 gives
                // quotient 2 and remainder 0, which becomes Z with quotient 1, then 1 gives A, so
                // the result is "AZ".
                if ((Sqi_Unit == 0))
                {
                    Sqi_Unit = 26;
                    Sqi_Count -= 1;
                }

                // Prepending puts the most significant letter first: 28 gives "B", then 1 adds "A"
                // in front for "AB".
                Sre_AdrTmp = Sqa_Letter.Substring(Sqi_Unit - 1, 1) + Sre_AdrTmp;

            }

            return Sre_AdrTmp;
        }

        #endregion

        #region ISerializable Members
        /// <summary>
        /// Stores the number as a uint under "Value"; a null info throws before anything is
        /// written.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new System.ArgumentNullException("info");
            }

            info.AddValue("Value", this._guid);
        }


        #endregion
    }
}
