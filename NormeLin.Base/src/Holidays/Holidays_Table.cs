/*
 * Holiday table typed over Holidays_Row. It declares its columns and key for the Table base and
 * saves through Holidays_Factory. PreviewYear and KindFilter only store their values. DataFilter
 * combines a row kind with PreviewYear into a row-filter string.
 */
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.Holidays
{
	public class Holidays_Table : Table<Holidays_Row>
	{
		private int _previewYear;
		private HolidaysRowKind _kindFilter;
        
        public Holidays_Table(SP_DataTable dt)
			: base(dt)
		{
            
		}

		public Holidays_Table()
		{
		}
        
		public int PreviewYear
		{
			get { return _previewYear; }
			set
			{
				if (value != _previewYear)
				{
					_previewYear = value;
                    
				}
			}
		}

		public HolidaysRowKind KindFilter
		{
			get { return _kindFilter; }
			set
			{
				if (_kindFilter != value)
				{
					_kindFilter = value;
					
				}
			}
		}

		public int HLD_NAM_LENGTH{	get{ return 60; }}
		   
		#region Méthodes

		/// <summary>
		/// Sets HLD_ID as both the id field and the key, then declares the data columns and the
		/// standard creator and modifier columns.
		/// </summary>
		protected override void SetDescription()
		{
			nomTable = "membre Holidays";
            sChampId = "HLD_ID";
            CreateColumn("HLD_NAM", "HLD_DAY_MONTH", "HLD_YEAR", "HLD_FLAG_EASTER_REL", "HLD_NUM_EASTER_DIFF", "HLD_FLAG_ACTIVE", "HLD_FLAG_LOADING", "HLD_TYP_ID");
            CreateKey("HLD_ID");
            CreateStandardColumn("UTI_ID_CRE", "HLD_DAT_CRE", "UTI_ID_MOD", "HLD_DAT_MOD");
        }

        /// <summary>
        /// Hands this table to the factory, which pairs it with the adapter from the factory's most
        /// recent query.
        /// </summary>
        protected override void GoFactorySave()
		{
			Holidays_Factory.Save(this);
		}

        /// <summary>
        /// BankHoliday and Vacation filter HLD_TYP_ID on their enum value, while All and any other
        /// kind add no type clause. The year clause always comes from PreviewYear, and the kind
        /// comes from the argument, not from KindFilter. With PreviewYear unset, All yields
        /// "HLD_YEAR = 0".
        /// </summary>
        public string DataFilter(HolidaysRowKind rowKind)
		{
		    string result = string.Empty;
		    switch (rowKind)
		    {
		        case HolidaysRowKind.BankHoliday:
                    result = string.Format("HLD_TYP_ID = {0}", (int)HolidaysRowKind.BankHoliday);
                    break;
                case HolidaysRowKind.Vacation:
                    result = string.Format("HLD_TYP_ID = {0}", (int)HolidaysRowKind.Vacation);
                    break;
                case HolidaysRowKind.All:
                    result = string.Empty;
                    break;
		    }

		    if (result.Length > 0)
		        result += " AND ";
            return result + string.Format("HLD_YEAR = {0}", _previewYear);
		}

        #endregion
		
	}
}
