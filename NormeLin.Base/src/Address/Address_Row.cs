/*
 * Wraps one address record from a System.Data row or table and exposes its columns as untyped
 * object properties that read and write through the base Row indexer. Optional columns such as
 * link, scope, supplier and company are read-only and yield DBNull.Value when the row lacks them.
 * ToString and ToViewAddressString join the non-blank address parts, and both resolve the country
 * name by looking up CTY_ID through Country_Factory. Read-only property names, delete permission
 * and the IAddressRow accessors are answered by the row itself.
 */
using System;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Country;
using System.Diagnostics;
namespace NormeLin.Base.Address
{
	/// <summary>
	/// The debugger preview calls ToViewAddressString, so inspecting a row in the debugger runs the
	/// Country_Factory lookup whenever CTY_ID is set.
	/// </summary>
	[DebuggerDisplay("ADR_ID = {this.ADR_ID}, {this.ToViewAddressString()}")]
    public class Address_Row : Row, IAddressRow, IReadOnlyPropertyObject
    {
    	#region Property
        /// <summary>
        /// Each property below passes a string key to the base indexer and returns the stored value
        /// unconverted, so callers may get DBNull or any boxed type and must convert it themselves.
        /// </summary>
        public object ADR_ID
		{
			get
			{
				return this[global::ed.azm(646230)];
			}	
			set
			{
				this[global::ed.azm(646233)] = value;
			}
		}
        
        
        public object ADR_AD1
		{
			get
			{
				return this[global::ed.azm(646176)];
			}	
			set
			{
				this[global::ed.azm(646184)] = value;
			}
		}
        
        
        public object ADR_AD2
		{
			get
			{
				return this[global::ed.azm(646192)];
			}	
			set
			{
				this[global::ed.azm(646200)] = value;
			}
		}
        
        
        public object ADR_CIT
		{
			get
			{
				return this[global::ed.azm(646144)];
			}	
			set
			{
				this[global::ed.azm(646152)] = value;
			}
		}
        
        
        public object ADR_ZIP
		{
			get
			{
				return this[global::ed.azm(646160)];
			}	
			set
			{
				this[global::ed.azm(646168)] = value;
			}
		}
        
        
        public object ADR_STA
		{
			get
			{
				return this[global::ed.azm(646624)];
			}	
			set
			{
				this[global::ed.azm(646632)] = value;
			}
		}
        
        
        public object CTY_ID
		{
			get
			{
				return this[global::ed.azm(646648)];
			}	
			set
			{
				this[global::ed.azm(646596)] = value;
			}
		}
        
        
        public object CTY_NAM
		{
			get
			{
				return this[global::ed.azm(646608)];
			}	
			set
			{
				this[global::ed.azm(646616)] = value;
			}
		}
        
        
        public object ADR_TEL
		{
			get
			{
				return this[global::ed.azm(646560)];
			}	
			set
			{
				this[global::ed.azm(646568)] = value;
			}
		}
        
        
        public object ADR_FAX
		{
			get
			{
				return this[global::ed.azm(646576)];
			}	
			set
			{
				this[global::ed.azm(646528)] = value;
			}
		}
        
        
        public object ADR_EML
		{
			get
			{
				return this[global::ed.azm(646536)];
			}	
			set
			{
				this[global::ed.azm(646544)] = value;
			}
		}
        
        
        public object ADR_CNT
		{
			get
			{
				return this[global::ed.azm(646552)];
			}	
			set
			{
				this[global::ed.azm(648858)] = value;
			}
		}
        
        
        public object ADR_TYP
		{
			get
			{
				return this[global::ed.azm(648802)];
			}	
			set
			{
				this[global::ed.azm(648810)] = value;
			}
		}
        
        
        public object ADR_TYP_ID
		{
			get
			{
				return this[global::ed.azm(648818)];
			}	
			set
			{
				this[global::ed.azm(648825)] = value;
			}
		}
        
        
        public object ADR_TYP_NAM
		{
			get
			{
				// Only present when the source query included this column; returning DBNull.Value
				// instead of throwing lets callers use the same null checks they use for an empty
				// database value.
				if ( base.ContainProperty(global::ed.azm(648772)))
					return this[global::ed.azm(648772)];
				return DBNull.Value; 
			}
		}
        
        
        public object ADR_LNK_NAM
		{
			get
			{
				if ( base.ContainProperty(global::ed.azm(648784)))
					return this[global::ed.azm(648784)];
				return DBNull.Value; 
			}
		}
        
        
        public object ADR_LNK_DES
		{
			get
			{
				if ( base.ContainProperty(global::ed.azm(648740)))
					return this[global::ed.azm(648740)];
				return DBNull.Value; 
			}
		}
        
        
        public object ADR_LNK_ID
		{
			get
			{
				if ( base.ContainProperty(global::ed.azm(649209)))
					return this[global::ed.azm(649209)];
				return DBNull.Value; 
			}
		}
        
        /// <summary>
        /// True only when the column exists and converts to exactly 1, so a value of 2, a missing
        /// column or a zero all read as false.
        /// </summary>
        public bool IsCompany
		{
			get
			{
				if ( base.ContainProperty(global::ed.azm(649156)))
					if ( this[global::ed.azm(649156)].ToInt32() == 1 )
						return true;
                return false;
			}
		}
        
        public bool UsedInShipment
		{
			get
			{
				if ( base.ContainProperty(global::ed.azm(649170)))
					if ( this[global::ed.azm(649170)].ToInt32() == 1 )
						return true;
                return false;
			}
		}
        
        public object ADR_SCOPE
		{
			get
			{
				if ( base.ContainProperty(global::ed.azm(649181)))
					return this[global::ed.azm(649181)];
				return DBNull.Value; 
			}
		}
        
        
        public object SUP_ID
		{
			get
			{
				if ( base.ContainProperty(global::ed.azm(652551)))
					return this[global::ed.azm(652551)];
				return DBNull.Value; 
			}
		}

		public object CPY_ID
		{
			get
			{
				// Same rule as the other optional columns with the test inverted: DBNull.Value
				// when the column is absent.
				if ( !base.ContainProperty(global::ed.azm(652558)))
					return DBNull.Value;
				return this[global::ed.azm(652558)];
			}
		}
		
		#endregion Property
        
        #region Constructor
       
    	public Address_Row( System.Data.DataRow dtRow) : base(dtRow)
		{
		 
		}
		
		public Address_Row( System.Data.DataTable dt) : base(dt)
		{
		 
		}
		
		
        #endregion Constructor
        
        
		#region FrameWork FilterBase
        
		/// <summary>
		/// The base defaults are applied first and then overwritten here, so the text columns
		/// become empty strings rather than DBNull and ADR_TYP becomes the integer 0; ADR_ID and
		/// CTY_ID keep whatever the base set.
		/// </summary>
		public override void SetDefaultValue()
        {
		    base.SetDefaultValue();
            ADR_AD1 = string.Empty;
            ADR_AD2 = string.Empty;
            ADR_CIT = string.Empty;
            ADR_ZIP = string.Empty;
            ADR_STA = string.Empty;
            ADR_TEL = string.Empty;
            ADR_FAX = string.Empty;
            ADR_EML = string.Empty;
            ADR_CNT = string.Empty;
            ADR_TYP = 0;
        }
        #endregion FrameWork FilterBase
        
        #region object Rewrite
        
        public override string ToString()
		{
            // The empty separator joins the parts with nothing between them, so "1 Main St" and
            // "Paris" become "1 Main St" + "Paris" with no gap.
            return this.ToString("");
		}
        
        ///<summary>
        /// Return a string that contain properties of the object: ADR_AD1 separator ADR_AD2 separator ADR_CIT separator ADR_STA separator ADR_ZIP separator CountryName
        ///</summary>
        ///<example>
        ///this.ToString(",")
        ///</example>
        public string ToString(string separator = "")
		{
            // Parts are appended in the order AD1, AD2, city, state, ZIP, country, each followed
            // by the separator, and blank or whitespace-only parts are skipped entirely.
            string sRes = "";
            string countryName = "";
            if (!CompareFunctions.NullOrDbNull(CTY_ID))
            {
                // The country name is always fetched by id on each call; the row's own CTY_NAM
                // column isn't used here. If the lookup yields null or DBNull, the country part is
                // left out.
                var country = Country_Factory.GetById(CTY_ID.ToInt32()).GetFirst();
                if (!CompareFunctions.NullOrDbNull(country))
                    countryName = Convert.ToString(country.CTY_NAM);

            }
            if (!string.IsNullOrWhiteSpace(Convert.ToString(ADR_AD1)))
                sRes += Convert.ToString(ADR_AD1) + separator;
            if (!string.IsNullOrWhiteSpace(Convert.ToString(ADR_AD2)))
                sRes += Convert.ToString(ADR_AD2) + separator;
            if (!string.IsNullOrWhiteSpace(Convert.ToString(ADR_CIT)))
                sRes += Convert.ToString(ADR_CIT) + separator;
            if (!string.IsNullOrWhiteSpace(Convert.ToString(ADR_STA)))
                sRes += Convert.ToString(ADR_STA) + separator;
            if (!string.IsNullOrWhiteSpace(Convert.ToString(ADR_ZIP)))
                sRes += Convert.ToString(ADR_ZIP) + separator;
            if (!string.IsNullOrWhiteSpace(Convert.ToString(countryName)))
                sRes += Convert.ToString(countryName) + separator;
           
            // Trim only strips whitespace, so a trailing separator stays unless it is whitespace:
            // with separator "," the parts "1 Main St" and "Paris" give "1 Main St,Paris,", while
            // ", " gives "1 Main St, Paris,".
            return sRes.Trim();
		}
        
        
        
        ///<summary>
        /// Return a string that contain properties of the object: ADR_AD1 separator ADR_AD2 separator ADR_STA separator ADR_ZIP separator ADR_CIT separator CountryName
        ///</summary>
        public string ToViewAddressString()
        {
            // Unlike ToString, the separator is fixed here and the order puts state and ZIP before
            // the city.
            string separator = global::ed.azm(652561);
            var str = "";
            string countryName = "";
            if (!CompareFunctions.NullOrDbNull(CTY_ID))
            {
                var country = Country_Factory.GetById(CTY_ID.ToInt32()).GetFirst();
                if (!CompareFunctions.NullOrDbNull(country))
                    countryName = Convert.ToString(country.CTY_NAM);

            }
            if (!string.IsNullOrWhiteSpace(Convert.ToString(ADR_AD1)))
                str += Convert.ToString(ADR_AD1) + separator;
            if (!string.IsNullOrWhiteSpace(Convert.ToString(ADR_AD2)))
                str += Convert.ToString(ADR_AD2) + separator;
            if (!string.IsNullOrWhiteSpace(Convert.ToString(ADR_STA)))
                str += Convert.ToString(ADR_STA) + separator;
            if (!string.IsNullOrWhiteSpace(Convert.ToString(ADR_ZIP)))
                str += Convert.ToString(ADR_ZIP) + separator;
            if (!string.IsNullOrWhiteSpace(Convert.ToString(ADR_CIT)))
                str += Convert.ToString(ADR_CIT) + separator;
            if (!string.IsNullOrWhiteSpace(Convert.ToString(countryName)))
                str += Convert.ToString(countryName) + separator;

            // As in ToString, a non-whitespace separator remains at the end after trimming.
            return str.Trim();
        }

        #endregion object Rewrite
        
        #region Readonly
        public bool IsReadOnlyProperty( string PropertyName)
        {
            // Contains here is a substring test on one string, so any name whose upper-case form
            // occurs anywhere in it counts as read-only. The input's case doesn't matter because
            // it is upper-cased first, and a null name throws on ToUpperInvariant.
            if (global::ed.azm(653902).Contains(PropertyName.ToUpperInvariant()))
                return true;
            return false;
        }
        #endregion
        #region object Security
        #endregion
        
        #region IAddressRow Members
        
        public bool CanDeleteObject()
        {
            // Every address row reports itself as deletable; no field or link is checked.
            return true;
        }
        
        public Address_Row GetAddressRow()
        {
           // The row is its own address row, so callers working through IAddressRow get this same
           // instance back, not a copy.
           return this;
        }
        
        public void SetAddressRow(Address_Row addressRow)
        {
            // Replacing the address through the interface is rejected on every call, so code that
            // needs a different address must change the properties of the row returned by
            // GetAddressRow.
            throw new InvalidOperationException();
        }
        
        #endregion IAddressRow Members
    }
}
