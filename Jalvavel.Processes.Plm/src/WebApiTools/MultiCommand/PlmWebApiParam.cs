/*
 * Holds one named parameter whose value is kept as a single string. The Set methods turn typed
 * values into that string, and ToString plus the To methods turn it back. Each Set method assigns
 * name, type, length and decimal count together, so that the stored text fits the format the type
 * names. For XML the value is written either as a plain Value element or as a CDATA ValueBin
 * element, picked by the ShouldSerialize methods from the type. For JSON the value is carried
 * through RawValue under the name "Value".
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Jalvavel.Processes.Plm.WebApiTools.MultiCommand
{
    [Serializable]
    public class PlmWebApiParam : ICloneable
    {
        private string strName;
        private string strValue;
        /// <summary>
        /// The constructor sets String again, so a new instance starts as an empty string
        /// parameter.
        /// </summary>
        private ParamType ptType = ParamType.String;
        private int elLen;
        /// <summary>
        /// A value of -1 means no decimal count is given. Only SetDouble with a non-negative dec
        /// stores anything else.
        /// </summary>
        private int elDec;

        public enum ParamType
        {
            Undefined,      // Hata
            String,         // Normal Ascii karakteri ifade eder
            Int,            // Tam sayı
            Double,         // Çift hassasiyetli sayı (. ile ayrılır)
            Date,           // Tarih (DateTime.Date.ToString("d",CultureInfo.InvariantCulture) ile format ise yollanması talep ediliyor) 
            DateTime,       // Tarih Saat (DateTime.ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture) ile formatlanıp gönderiliyor) 
            TimeStamp,      // Tarih Saat (DateTime.ToString("yyMMddHHmmss", CultureInfo.InvariantCulture) ile formatlanıp gönderiliyor) 
            Guid,           // GUID 
            MultiByte,      // Byte ların String ifadesi   
            EncodedString,  // Unicode destekli String ifade (XmlConvert.EncodeName() & XmlConvert.DecodeName() fonksiyonları kullanılıyor)
            EscapedString   // Xml tipinde desteklenmeyen karakterlerin (<,>,',",&) escape pattern ile gönderilmesi (heryerde yaygın olmayan)
        }

        [XmlElement("Name")] 
        public string Name { get => strName;
            set
            {
                // Trim runs on the incoming value, so assigning null throws
                // NullReferenceException.
                strName = value.Trim();
            } 
        }

        /// <summary>
        /// RawValue and Value read and write the same field. RawValue is the JSON view, while Value
        /// and ValueBin are XML-only.
        /// </summary>
        [XmlIgnore, JsonProperty("Value")]
        public string RawValue {
            get => strValue;
            set
            {
                strValue = value;
            }       
        }
        [XmlElement("Value"), JsonIgnore]
        public string Value {
            get => strValue;
            set
            {
                strValue = value;
            }
        }
        [XmlElement("ValueBin"), JsonIgnore]
        public XmlCDataSection ValueBin {
            get
            {
                if (IsBinaryElement())
                {
                    // For binary types the text is wrapped in CDATA so that encoded content is
                    // written without further escaping. For other types null is returned, and
                    // ShouldSerializeValueBin suppresses the element anyway.
                    return new XmlDocument().CreateCDataSection(strValue);
                }
                return null;
            }
            set
            {
                // Reads the section's text, so a null section throws.
                strValue = value.Value;
            }
        }
        [XmlElement("Type"), JsonIgnore]
        public ParamType Type
        {
            get => ptType; set
            {
                ptType = value;
            }
        }
        [XmlElement("Len"), JsonIgnore]
        public int Len
        {
            get => elLen; set
            {
                elLen = value;
            }
        }
        [XmlElement("Dec"), JsonIgnore]
        public int Dec
        {
            get => elDec; set
            {
                elDec = value;
            }
        }
        public PlmWebApiParam()
        {
            strName = "";
            strValue = "";
            ptType = ParamType.String;
            elLen = 0;
            elDec = -1;
        }

        /// <summary>
        /// Copies the fields directly, bypassing the Name setter, so the name is not trimmed again.
        /// </summary>
        public object Clone()
        {
            return new PlmWebApiParam
            {
                strName = Name,
                strValue = RawValue, // raw
                ptType = Type,
                elLen = Len,
                elDec = Dec,
            };
        }
        public bool IsA(ParamType check)
        {
            return ptType == check;
        }
        /// <summary>
        /// These three types store an encoded form whose readable text comes only from ToString.
        /// </summary>
        public bool IsBinaryElement()
        {
            if (Type == ParamType.MultiByte ||
               Type == ParamType.EscapedString ||
               Type == ParamType.EncodedString)
            {
                return true;
            }
            return false;
        }

        public void SetString(string name, string value, int len = 0)
        {
            // A positive len truncates with Substring, which throws ArgumentOutOfRangeException if
            // value is shorter than len. Example: ("Code", "ABCDEF", 3) stores "ABC" with Len 3.
            if (len <= 0)
                strValue = value;
            else
                strValue = value.Substring(0,len);
            ptType = ParamType.String;
            // A negative len is recorded as 0.
            elLen = (len < 0) ? 0 : len;
            strName = name;
            elDec = -1;
        }
        public void SetInt(string name, int value)
        {
            strValue = value.ToString();
            ptType = ParamType.Int;
            elLen = 0;
            elDec = -1;
            strName = name;
        }

        public void SetDouble(string name, double value, int dec = -1)
        {
            if (dec < 0)
                strValue = value.ToString(CultureInfo.InvariantCulture);
            else
                strValue = value.ToString("F" + dec.ToString(), CultureInfo.InvariantCulture);
            ptType = ParamType.Double;
            elLen = 0;
            elDec = dec;
            strName = name;
        }
        public void SetDate(string name, DateTime value,ParamType tDate = ParamType.Date)
        {
            strName = name;
            elLen = 0;
            elDec = -1;
            // The "d" format in invariant culture is the short month/day/year pattern, which
            // DateTime.Parse in ToDateTime reads back.
            switch(tDate)
            {
                case ParamType.Date:
                    strValue = value.ToString("d", CultureInfo.InvariantCulture);
                    break;
                case ParamType.DateTime:
                    strValue = value.ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture);
                    break;
                case ParamType.TimeStamp:
                    strValue = value.ToString("yyMMddHHmmss", CultureInfo.InvariantCulture);
                    break;
                default:
                    // The name, Len and Dec were already assigned, but ptType is set only after
                    // the switch, so an unsupported type keeps its old type.
                    throw new Exception("Date/Format için desteklenen tiplerden birini kullanın...");
            }
            ptType = tDate;
        }
        public void SetGuid(string name, Guid value)
        {
            strValue = value.ToString();
            Type = ParamType.Guid;
            elLen = 0;
            elDec = -1;
            strName = name;
        }

        /// <summary>
        /// Stores UTF-8 bytes as decimal numbers joined by '-'. Example: "Aé" becomes bytes 65,
        /// 195, 169 and is stored as "65-195-169". A null value stores the empty string.
        /// </summary>
        public void SetMultiByte(string name, string value)
        {
            if (value != null)
            {
                byte[] b = Encoding.UTF8.GetBytes(value);
                strValue = string.Join("-", b);
            }
            else
            {
                strValue = string.Empty;
            }
            ptType = ParamType.MultiByte;
            elLen = 0;
            elDec = -1;
            strName = name;
        }
        public void SetEncoded(string name, string value)
        {
            elLen = 0;
            if (value != null)
            {
                // EncodeName replaces characters not valid in an XML name with _xHHHH_ escapes.
                // Len records the encoded length, not the original length.
                strValue = XmlConvert.EncodeName(value);
                elLen = strValue.Length;
            }
            else
            {
                strValue = string.Empty;
            }
            ptType = ParamType.EncodedString;
            elDec = -1;
            strName = name;
        }
        public void SetEscapedXmlString(string name, string value)
        {
            elLen = 0;
            if (value != null)
            {
                strValue = value
                    .Replace("&", "&amp;")
                    .Replace("<", "&lt;")
                    .Replace(">", "&gt;")
                    .Replace("\"", "&quot;")
                    .Replace("'", "&apos;");
                elLen = strValue.Length;
            }
            else
            {
                strValue = string.Empty;
            }
            ptType = ParamType.EscapedString;
            elDec = -1;
            strName = name;
        }

        /// <summary>
        /// Reverses the encoding of the three binary types. Any other type, and an empty stored
        /// value, returns the stored text unchanged.
        /// </summary>
        public override string ToString()
        {
            if (ptType == ParamType.MultiByte)
            {
                if (!string.IsNullOrEmpty(strValue))
                {
                    string[] splitvals = strValue.Split('-');
                    byte[] barr = new byte[splitvals.Length];
                    int kl = 0;
                    for (; kl < splitvals.Length; kl++)
                    {
                        try
                        {
                            // Any part that is not a number from 0 to 255 makes the whole result
                            // empty rather than a partial string.
                            barr[kl] = byte.Parse(splitvals[kl]);
                        }
                        catch
                        {
                            return string.Empty;
                        }
                    }
                    return Encoding.UTF8.GetString(barr);
                }
            }
            if(ptType == ParamType.EncodedString)
            {
                if(!string.IsNullOrEmpty(strValue))
                {
                    return XmlConvert.DecodeName(strValue);
                }
            }
            if (ptType == ParamType.EscapedString)
            {
                if (!string.IsNullOrEmpty(strValue))
                {
                    // The ampersand is decoded last so that "&amp;lt;" yields the literal text
                    // "&lt;" instead of "<".
                    return strValue.Replace("&gt;",">")
                        .Replace("&lt;","<")
                        .Replace("&quot;","\"")
                        .Replace("&apos;","'")
                        .Replace("&amp;","&");
                }
            }
            return strValue;
        }

        /// <summary>
        /// Returns 0 for any non-Int type. For an Int whose text does not parse, int.Parse throws.
        /// </summary>
        public int ToInt()
        {
            if (ptType == ParamType.Int)
            {
                return int.Parse(strValue);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns 0.0 for other types. Parsing uses invariant culture, matching SetDouble.
        /// </summary>
        public double ToDouble()
        {
            if (ptType == ParamType.Double)
            {
                return double.Parse(strValue, CultureInfo.InvariantCulture);
            }
            return 0.0;
        }

        public System.DateTime ToDateTime()
        {
            // The exact format written by SetDate is tried first. If it fails, a DateTime value
            // falls through to the general parse below, which can throw.
            if (ptType == ParamType.DateTime && DateTime.TryParseExact(strValue, "yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dtExact))
            {
                return dtExact;
            }
            if (ptType == ParamType.Date || ptType == ParamType.DateTime)
            {
                return DateTime.Parse(strValue, CultureInfo.InvariantCulture);
            }
            // TimeStamp and every other type return DateTime.MinValue. The "yyMMddHHmmss" text is
            // never parsed back.
            return default(System.DateTime);
        }

        public System.Guid ToGuid()
        {
            if (ptType == ParamType.Guid)
            {
                // Guid.Parse throws if a Guid-typed parameter holds text that is not a GUID.
                return Guid.Parse(strValue);
            }
            return Guid.Empty;
        }

        /// <summary>
        /// XmlSerializer calls these ShouldSerialize methods by naming convention. Between them,
        /// exactly one of Value or ValueBin is written for each parameter.
        /// </summary>
        public bool ShouldSerializeValueBin()
        {
            return IsBinaryElement();
        }
        public bool ShouldSerializeValue()
        {
            return !IsBinaryElement();
        }
    }
}
