/*
 * Converts GraphicsMetadata to and from two index-aligned string arrays so the devDept serializer
 * can store it through a surrogate. Writing copies each item's key and the text of its value.
 * Reading rebuilds one item per key from the value at the same index and tries to restore a typed
 * value, testing int, then double, then bool. The implicit operators let the serializer switch
 * between the metadata and its surrogate, and a null on either side maps to null.
 */
using devDept.Serialization;
using System;

namespace ValvoNia.Cad.Graphics.IO
{
    public class GraphicsMetadataSurrogate : Surrogate<GraphicsMetadata>
    {
        #region Public Properties

        /// <summary>
        /// Item keys, each paired with the entry at the same index in Values.
        /// </summary>
        public string[] Keys { get; set; }

        /// <summary>
        /// Item values stored as text; a null value is written as "???".
        /// </summary>
        public string[] Values { get; set; }

        #endregion

        #region Public Constructors

        public GraphicsMetadataSurrogate(GraphicsMetadata obj)
            : base(obj)
        {

        }

        #endregion

        #region Protected Methods

        protected override GraphicsMetadata ConvertToObject()
        {
            GraphicsMetadata data = new GraphicsMetadata();

            CopyDataToObject(data);

            return data;
        }

        protected override void CopyDataToObject(GraphicsMetadata cd)
        {
            // Nothing is added unless both arrays are non-null and non-empty.
            if (Keys != null && Keys.Length > 0)
                if (Values != null && Values.Length > 0)
                    for (int i = 0; i < Keys.Length; i++)
                    {
                        GraphicsMetadataItem item = new GraphicsMetadataItem((string)Keys[i].Clone(), Values[i] != null ? (object)((ICloneable)Values[i]).Clone() : null);

                        // An empty string stands for no value and is stored as null.
                        if (item.Value?.ToString() == "")
                            item.Value = null;

                        if (item.Value != null)
                        {
                            int numInt;
                            Double numDouble;
                            Boolean blnBoolean;

                            // The parse order decides the restored type: "3" becomes int 3, "3.5"
                            // fails the int parse and becomes double 3.5, "true" becomes bool
                            // true, and any other text stays a string.
                            if (int.TryParse(item.Value.ToString(), out numInt))
                                item.Value = numInt;
                            else if (Double.TryParse(item.Value.ToString(), out numDouble))
                                item.Value = numDouble;
                            else if (Boolean.TryParse(item.Value.ToString(), out blnBoolean))
                                item.Value = blnBoolean;
                        }


                        cd.Values.Add(item);
                    }
        }

        protected override void CopyDataFromObject(GraphicsMetadata data)
        {
            // Keys and Values stay unset when the metadata is null or has no items.
            if (data != null)
                if (data.Values?.Count > 0)
                {
                    Keys = new string[data.Values.Count];
                    Values = new string[data.Values.Count];


                    for (int i = 0; i < data.Values.Count; i++)
                    {
                        GraphicsMetadataItem item = (GraphicsMetadataItem)data.Values[i].Clone();

                        Keys[i] = item.Key;

                        String strValue = string.Empty;

                        // A null value is written as the marker "???" rather than as an empty
                        // string.
                        if (item.Value != null)
                        {
                            strValue = item.Value.ToString();
                            // Doubles use the round-trip "R" format so the text parses back to the
                            // same number, but a whole double such as 3.0 prints as "3" and reads
                            // back as int 3.
                            if (item.Value is Double)
                            {
                                Double dblVal = (Double)item.Value;

                                strValue = dblVal.ToString("R");
                            }
                        }
                        else strValue = "???";

                        Values[i] = strValue;
                    }
                }
        }

        #endregion

        #region Public Operators

        /// <summary>
        /// The surrogate's arrays are parsed back into a new GraphicsMetadata.
        /// </summary>
        public static implicit operator GraphicsMetadata(GraphicsMetadataSurrogate surrogate)
        {
            if (surrogate != null)
                return surrogate.ConvertToObject();
            else
                return null;
        }

        /// <summary>
        /// The metadata is wrapped in a new surrogate through ConvertToSurrogate.
        /// </summary>
        public static implicit operator GraphicsMetadataSurrogate(GraphicsMetadata source)
        {
            if (source != null)
                return source.ConvertToSurrogate();
            else
                return null;

        }

        #endregion

    }

    public static class GraphicsMetadataExtensions
    {
        public static GraphicsMetadataSurrogate ConvertToSurrogate(this GraphicsMetadata data)
        {
            return new GraphicsMetadataSurrogate(data);
        }
    }
}
