/*
 * Builds the ordered list of distinct part priorities for the bar's items, and defines
 * serializable key types whose state can be turned into a SHA-1 Base64 string. A Key holds
 * bar-level numbers, a parent string and a list of keyItem entries; its text form joins these
 * values, and keyItem's text form joins part name and quantity. GenerateHashKey hashes the
 * data-contract serialization of an object, while GenerateHashKey2 hashes its ToString text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Xml;
using System.Runtime.Serialization;
using NormeLin.Plm.LinearNesting;
using ValvoNia;
using ValvoNia.Base;
using Newtonsoft.Json;
namespace NormeLin.Plm.LinearAuto
{
    /// Class LinearNestingBarAuto
    /// Lớp mô tả thanh cắt tự động
    public partial class LinearNestingBarAuto : ILinearNestingBar
    {
        /// <summary>
        /// Collects each distinct PartAuto.Priority from _items and returns them ascending, so
        /// priorities 3, 1, 3, 2 give [1, 2, 3]; an empty _items gives an empty list.
        /// </summary>
        private List<int> GetPriority()
        {
            List<int> priority = new List<int>();
            foreach (LinearNestingItemAuto item in _items)
            {
                // IndexOf does a linear scan, so only the first occurrence of each priority is
                // added.
                if (priority.IndexOf(item.PartAuto.Priority) < 0)
                {
                    priority.Add(item.PartAuto.Priority);
                }
            }
            priority.Sort();
            return priority;
        }

        [Serializable()]
        private class Key
        {
            private int level;
            public int Level { get { return level; } set { level = value; } }
            private int levelPartAuto;
            public int LevelPartAuto { get { return levelPartAuto; } set { levelPartAuto = value; } }
            private int levelCollection;
            public int LevelCollection { get { return levelCollection; } set { levelCollection = value; } }
            private double barLength;
            public double BarLength { get { return barLength; } set { barLength = value; } }
            private int barQty;
            public int BAR_QTY { get { return barQty; } set { barQty = value; } }
            private List<keyItem> items = new List<keyItem>();
            public List<keyItem> Items { get { return items; } set { items = value; } }
            private string parent;
            public string Parent { get { return parent; } set { parent = value; } }

            /// <summary>
            /// Appends every field with no separator, for example Level 1, LevelPartAuto 2,
            /// LevelCollection 0, BarLength 6000, BAR_QTY 3, Parent "P" and one item "A4" give
            /// "12060003PA4".
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(Level);
                sb.Append(LevelPartAuto);
                sb.Append(LevelCollection);
                // BarLength is a double and is appended using the current culture's number format.
                sb.Append(BarLength);
                sb.Append(BAR_QTY);
                sb.Append(Parent);                
                // A null Items list adds nothing after Parent.
                if (Items != null)
                {
                    foreach (keyItem item in Items)
                    {
                        sb.Append(item.ToString());
                    }
                }
                return sb.ToString();

            }

            /// <summary>
            /// A null argument returns an empty string; otherwise the hash covers the bytes
            /// DataContractSerializer writes for type T.
            /// </summary>
            public static string GenerateHashKey<T>(T oObject)
            {
                if (oObject == null) return string.Empty;
                var serializer = new DataContractSerializer(typeof(T));
                string res;
                using (var ms = new System.IO.MemoryStream())
                {
                    XmlDictionaryWriter.CreateBinaryWriter(ms);
                    serializer.WriteObject(ms, oObject);
                    byte[] data = ms.ToArray();
                    using (SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider())
                    {
                        // SHA-1 gives 20 bytes, so the Base64 result is always 28 characters.
                        res = Convert.ToBase64String(sha1.ComputeHash(data));
                    }
                }
                return res;
            }
            /// <summary>
            /// Hashes the UTF-8 bytes of the object's ToString text, so two objects with equal text
            /// get the same key.
            /// </summary>
            public static string GenerateHashKey2<T>(T oObject)
            {
                if (oObject == null) return string.Empty;
              
                using (var ms = new System.IO.MemoryStream())
                {
                    byte[] data = Encoding.UTF8.GetBytes(oObject.ToString());
                    using (SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider())
                    {
                        return Convert.ToBase64String(sha1.ComputeHash(data));
                    }
                }
            }
           

        }

        [Serializable()]
        private class keyItem
        {
            private string partName;
            public string PartName { get { return partName; } set { partName = value; } }
            private int quantity;
            public int Quantity { get { return quantity; } set { quantity = value; } }

            /// <summary>
            /// A PartName "A" with Quantity 4 gives "A4"; a null PartName gives just "4".
            /// </summary>
            public override string ToString()
            {
                return PartName + Quantity.ToString();
            }
        }
      
    }
}
