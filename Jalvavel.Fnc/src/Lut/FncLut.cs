/*
 * Keeps four lookup tables that hand out short generated keys for part name pairs and for strings,
 * and map those keys back to their values. Each LutCollection derives a new key from its current
 * entry count through FncLut.GetName, so keys follow insertion order. Existing values are found by
 * a linear scan with Equals. PartNameKey gives value equality on project and part name, so an
 * equal pair reuses its key.
 */
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using Jalvavel.Fnc.Enums;

namespace Jalvavel.Fnc.Lut
{
    public partial class FncLut
    {
        #region # Properies

        public LutCollection<PartNameKey> PartLut
        {
            get { return NameLut; }
        }

        public LutCollection<string> BarLut
        {
            get { return BarMaterialLut; }
        }

        public LutCollection<string> MaterialLut
        {
            get { return MateriallLut; }
        }

        public LutCollection<string> ProfileLut
        {
            get { return ProfileNameLut; }
        }
        #endregion
        
        #region # Variables

        /// <summary>
        /// Each table has its own key sequence, so the same key can stand for different values in
        /// different tables.
        /// </summary>
        private LutCollection<PartNameKey> NameLut = new LutCollection<PartNameKey>();
        private LutCollection<string> BarMaterialLut = new LutCollection<string>();
        private LutCollection<string> MateriallLut = new LutCollection<string>();
        private LutCollection<string> ProfileNameLut = new LutCollection<string>();
        #endregion

        #region # Constuctor

        public FncLut()
        {
        }
        #endregion

        #region # Methodes

        /// <summary>
        /// Erzeugt einen Bauteilname
        /// </summary>
        public static string GetName(int index)
        {
            return ConversionFunctions.ConvertToBase(index, 36);
        }
        #endregion
    }

    public class LutCollection<T> : Dictionary<string, T> where T : class
    {
        #region # Constructor

        public LutCollection()
        {
        }
        #endregion

        #region # Methodes
        /// <summary>
        /// Returns the key of the first entry whose value equals name; otherwise adds name under a
        /// new key, e.g. with three entries the new key is GetName(3).
        /// </summary>
        public string GetFncName(T name)
        {
            foreach (var pair in this)
            {
                if (Equals(pair.Value, name))
                {
                    return pair.Key;
                }
            }
            // Keys are derived from Count, so removing entries or adding them directly can make
            // this key already exist, and Add then throws ArgumentException.
            var nextKey = FncLut.GetName(Count);
            Add(nextKey, name);
            return nextKey;
        }

        /// <summary>
        /// Unlike the indexer, an unknown key yields null instead of throwing.
        /// </summary>
        public T GetName(string fncName)
        {
            if (ContainsKey(fncName))
            {
                return this[fncName];
            }
            return null;
        }
        #endregion

    }


    public class PartNameKey
    {
        #region # Properties
        public string ProjectName
        {
            get { return _projectName; }
        }

        public string PartName
        {
            get { return _partName; }
        }
        #endregion

        #region # Variables
        private string _projectName;
        private string _partName;
        #endregion

        #region # Constructor

        public PartNameKey(string projectName, string partName)
        {
            
            // Null, empty or whitespace-only names all throw ArgumentNullException.
            if (string.IsNullOrWhiteSpace(projectName) || string.IsNullOrWhiteSpace(partName))
            {
                throw new ArgumentNullException();
            }
            _projectName = projectName;
            _partName = partName;
        }
        #endregion

        /// <summary>
        /// A constant hash agrees with Equals; LutCollection holds these as values and matches them
        /// by Equals, so the hash is not consulted there.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is PartNameKey other))
            {
                return false;
            }
            // Both names compare with ordinal, case-sensitive string equality.
            return ProjectName == other.ProjectName 
                   && PartName == other.PartName;
        }

        public static bool operator == (PartNameKey obj1, PartNameKey obj2)
        {
            // Casting to object compares references, which keeps these null checks from calling
            // this operator again.
            if ((object)obj1 == null && (object)obj2 == null)
            {
                return true;
            }

            if ((object)obj1 != null && (object)obj2 == null)
            {
                return false;
            }

            if ((object)obj1 == null && (object)obj2 != null)
            {
                return false;
            }
            return obj1.Equals(obj2);
        }

        public static bool operator != (PartNameKey obj1, PartNameKey obj2)
        {
            return !(obj1 == obj2);
        }
    }
}
