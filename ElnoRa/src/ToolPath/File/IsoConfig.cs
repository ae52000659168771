using System;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Xml;


namespace ElnoRa.ToolPath.File
{
    /// <summary>
    /// Machine ISO code settings stored as XML; each property maps to a fixed element name, so
    /// renaming an element breaks reading of files already saved.
    /// </summary>
    [Serializable]
    public class IsoConfig
    {
		private string _Name;
		private int _Brand = 0;
		/// <summary>
		/// Default cut, mark start and end codes are set here; an empty string means no code is
		/// configured for that step.
		/// </summary>
		private String _StartCut = "M" + "5" + "0" + "8";
		private String _StartCut2 = "";
		private String _EndCut = "M" + "5" + "0" + "9";
		private String _EndCut2 = "";
		private String _StartMark = "M" + "5" + "1" + "2";
		private String _EndMark = "M" + "5" + "1" + "3";
		/// <summary>
		/// Mill and axis-lock codes default to empty, so a new configuration emits nothing for them
		/// until they are set.
		/// </summary>
		private String _StartMill = "";
		private String _EndMill = "";
		private String _StartBlocking = "";
		private String _EndBlocking = "";
		private int _Origin = 0;
		
		/// <summary>
		/// Nom de la machine
		/// </summary>
		[XmlElement("Name")]
		public String Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				this._Name = value;
			}
		}
		
		/// <summary>
		/// Marque de la machine
		/// </summary>
		[XmlElement("Brand")]
		public int Brand
		{
			get
			{
				return this._Brand;
			}
			set
			{
				this._Brand = value;
			}
		}

		/// <summary>
		/// Code de debut de coupe
		/// </summary>
		[XmlElement("DebutCoupe")]
		public String StartCut
		{
			get
			{
				return this._StartCut;
			}
			set
			{
				this._StartCut = value;
			}
		}

		/// <summary>
		/// Code n°2 de debut de coupe
		/// </summary>
		[XmlElement("DebutCoupe2")]
		public String StartCut2
		{
			get
			{
				return this._StartCut2;
			}
			set
			{
				this._StartCut2 = value;
			}
		}
		
		/// <summary>
		/// Code de fin de coupe
		/// </summary>
		[XmlElement("FinCoupe")]
		public String EndCut
		{
			get
			{
				return this._EndCut;
			}
			set
			{
				this._EndCut = value;
			}
		}
		
		/// <summary>
		/// Code n°2 de fin de coupe
		/// </summary>
		[XmlElement("FinCoupe2")]
		public String EndCut2
		{
			get
			{
				return this._EndCut2;
			}
			set
			{
				this._EndCut2 = value;
			}
		}		
		
		/// <summary>
		/// Code de debut de marquage
		/// </summary>
		[XmlElement("DebutMarquage")]
		public String StartMark
		{
			get
			{
				return this._StartMark;
			}
			set
			{
				this._StartMark = value;
			}
		}
		
		/// <summary>
		/// Code de fin de marquage
		/// </summary>
		[XmlElement("FinMarquage")]
		public String EndMark
		{
			get
			{
				return this._EndMark;
			}
			set
			{
				this._EndMark = value;
			}
		}
		
		/// <summary>
		/// Code de debut de fraisage
		/// </summary>
		[XmlElement("DebutFraisage")]
		public String StartMill
		{
			get
			{
				return this._StartMill;
			}
			set
			{
				this._StartMill = value;
			}
		}
		
		/// <summary>
		/// Code de fin de fraisage
		/// </summary>
		[XmlElement("FinFraisage")]
		public String EndMill
		{
			get
			{
				return this._EndMill;
			}
			set
			{
				this._EndMill = value;
			}
		}
		
		/// <summary>
		/// Code de début de blocage des axes
		/// </summary>
		[XmlElement("DebutBlocage")]
		public String StartBlocking
		{
			get
			{
				return this._StartBlocking;
			}
			set
			{
				this._StartBlocking = value;
			}
		}
		
		/// <summary>
		/// Code de fin de blocage des axes
		/// </summary>
		[XmlElement("FinBlocage")]
		public String EndBlocking
		{
			get
			{
				return this._EndBlocking;
			}
			set
			{
				this._EndBlocking = value;
			}
		}
		
		/// <summary>
		/// Origine du programme
		/// </summary>
		[XmlElement("Origine")]
		public int Origin
		{
			get
			{
				return this._Origin;
			}
			set
			{
				this._Origin = value;
			}
		}
    }
    
    /// <summary>
    /// Wraps a Color so XmlSerializer can store it as the text of an element, since Color itself
    /// does not serialize usefully.
    /// </summary>
    public class XmlColor
    {
        private Color _color = Color.Black;

        /// <summary>
        /// Stored as the signed ARGB integer in decimal, e.g. opaque red is written as -65536.
        /// </summary>
        [XmlText]
        public string Value 
        {
            get
            {
                return _color.ToArgb().ToString();
            }
            set
            {
                // Any value that is not a valid Int32, including null or empty text, falls back to
                // black instead of failing the whole deserialization.
                try
                {
                    _color = Color.FromArgb(Convert.ToInt32(value));
                }
                catch (Exception)
                {
                    _color = Color.Black;
                }                
            }
        }

        public XmlColor()
        {
        }

        public XmlColor(Color color)
        {
            _color = color;
        }

        public Color ToColor()
        {
            return _color;
        }

        public void FromColor(Color color)
        {
            _color = color;
        }

        /// <summary>
        /// Throws NullReferenceException if the XmlColor is null.
        /// </summary>
        public static implicit operator Color(XmlColor x) 
        {
            return x.ToColor();
        }

        public static implicit operator XmlColor(Color c) 
        {
            return new XmlColor(c);
        }
    }
}
