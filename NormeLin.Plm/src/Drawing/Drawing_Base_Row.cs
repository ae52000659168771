/*
 * Maps the columns of a drawing row onto properties over the base Row indexer, with each getter
 * and setter naming its entry by a StringTable id. Most properties pass values through unchanged.
 * DWG_LIV turns dates into text, DWG_CATint turns empty entries into 0, DWG_PRI and EXC_CLS_ID
 * substitute defaults when their entries are empty, and the read-only supplement properties yield
 * DBNull when the row lacks the entry. The copy constructor fills a new row in another table from
 * a source row's Original values. The remaining members satisfy the Cam3D interfaces by handing
 * back this row and its table.
 */
#region Using Directives

using System;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using NormeLin.Base.ExecutionClass;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.Production;
using ValvoNia.Base.Extensions;
using NormeLin.Base;


#endregion

namespace NormeLin.Plm.Drawing
{
    public abstract class Drawing_Base_Row : Row, SOLVEVAN_Cam3DRowItem, SOLVEVAN_Cam3DManagerItem
    {
        #region Setters and Getters

        #region COREBASE

        public Object DWG_ID
        {
            get { return this[StringTable.Get(142584)]; }
            set { this[StringTable.Get(142527)] = value; }
        }

        #endregion

        public Object COM_ID
        {
            get { return this[StringTable.Get(142518)]; }
            set { this[StringTable.Get(142458)] = value; }
        }

        public Object DWG_NAM
        {
            get { return this[StringTable.Get(142348)]; }
            set { this[StringTable.Get(142356)] = value; }
        }

        public Object DWG_QTY
        {
            get { return this[StringTable.Get(143260)]; }
            set { this[StringTable.Get(143252)] = value; }
        }

        public Object DWG_CRE
        {
            get { return this[StringTable.Get(143212)]; }
            set { this[StringTable.Get(143165)]= value; }
        }

        public Object DWG_DES
        {
            get { return this[StringTable.Get(143107)]; }
            set { this[StringTable.Get(143131)]= value; }
        }

		public Object DWG_RES
		{
		    get { return this[StringTable.Get(143123)];  }
		    set { this[StringTable.Get(143083)] = value; }
		}

        public Object TRT_ID
        {
            get { return this[StringTable.Get(143075)]; }
            set { this[StringTable.Get(143098)] = value; }
        }

        public Object MAT_ID
        {
            get { return this[StringTable.Get(143089)]; }
            set { this[StringTable.Get(143048)] = value; }
        }

        public Object PNT_ID
        {
            get { return this[StringTable.Get(142993)]; }
            set { this[StringTable.Get(142940)] = value; }
        }

        public Object DWG_CON
        {
            get { return this[StringTable.Get(142868)]; }
            set { this[StringTable.Get(143796)] = value; }
        }

        /// <summary>
        /// A value that is neither DBNull nor null is parsed from its string form with
        /// DateTime.Parse under the current culture and returned as short-date text. Any parse
        /// failure is swallowed and yields DBNull, so callers get either DBNull or a string and
        /// never an exception.
        /// </summary>
        public Object DWG_LIV
        {
            get
            {
                try
                {
                    if (this[StringTable.Get(143626)] != DBNull.Value)
                        if (this[StringTable.Get(143626)] != null) { DateTime date = DateTime.Parse(this[StringTable.Get(143626)].ToString()); return date.ToShortDateString(); } else { return DBNull.Value; } 
                    else return DBNull.Value;
                }
                catch
                {
                    return DBNull.Value;
                }
            }
            // The setter stores long-date text, not a DateTime, so a later read parses that long
            // form back. Null, DBNull and any text DateTime.Parse rejects all end up as DBNull in
            // the row.
            set
            {
                try
                {
                    if (value != DBNull.Value)
                        if (value != null) { this[StringTable.Get(143646)] = DateTime.Parse(value.ToString()).ToLongDateString(); } else { this[StringTable.Get(143646)] = DBNull.Value; } else
                        this[StringTable.Get(143646)] = DBNull.Value;
                }
                catch { this[StringTable.Get(143646)] = DBNull.Value; }
            }
        }

        public Object DWG_CAT
        {
            get { return this[StringTable.Get(143638)]; }
            set { this[StringTable.Get(143556)] = value; }
        }

        /// <summary>
        /// Null or DBNull reads as 0. Anything else goes through Convert.ToInt32, so a stored 3 or
        /// "3" gives 3, while non-numeric text throws FormatException instead of falling back to 0.
        /// </summary>
        public int DWG_CATint
        {
            get { if (this[StringTable.Get(144232)] != null && this[StringTable.Get(144232)] != DBNull.Value) return Convert.ToInt32(this[StringTable.Get(144232)]); else return 0; }
            set { this[StringTable.Get(144135)] = value; }
        }

        public Object DWG_CMT1
        {
            get { return this[StringTable.Get(145546)]; }
            set { this[StringTable.Get(145535)]= value; }
        }

        public Object DWG_CMT2
        {
            get { return this[StringTable.Get(145489)]; }
            set { this[StringTable.Get(145450)]= value; }
        }

        public Object DWG_CMT3
        {
            get { return this[StringTable.Get(145443)]; }
            set { this[StringTable.Get(146394)]= value; }
        }

	    /// <summary>
	    /// The getter falls back to Param.MefDefaultPriority when the entry is null or DBNull. That
	    /// default is only returned and never written into the row.
	    /// </summary>
	    public Object DWG_PRI
	    {
		get
		{
		    return this[StringTable.Get(181740)] == DBNull.Value || this[StringTable.Get(181740)] == null
			    ? Param.MefDefaultPriority
			    : this[StringTable.Get(181740)];
		}
		set { this[StringTable.Get(181732)] = value; }
	    }

	    /// <summary>
	    /// Resolution order is the first named entry, then a second entry, and only when both are
	    /// null or DBNull a lookup through ExecutionClass_Factory keyed by DWG_ID converted to int.
	    /// The lookup result is kept in draftExcCls so repeated reads do not query again. A null
	    /// result is not cached, so it is looked up again on every read.
	    /// </summary>
	    public Object EXC_CLS_ID
	    {
		get
		{
		    if (CompareFunctions.NullOrDbNull(this[StringTable.Get(181756)]))
			if (CompareFunctions.NullOrDbNull(this[StringTable.Get(181751)]))
			{
			    if (draftExcCls == null)
				draftExcCls = ExecutionClass_Factory.GetDrawingExecutionClassId(DWG_ID.ToInt32());
			    return draftExcCls;
			}
			else
			    return this[StringTable.Get(181751)];
		    else
			return this[StringTable.Get(181756)];
		}
		// Writing clears draftExcCls, so the next read that reaches the factory fallback asks
		// again instead of returning the earlier result.
		set
		{
		    this[StringTable.Get(181636)] = value;
		    draftExcCls = null;
		}
	    }

        public Object DWG_PDS
        {
            get { return this[StringTable.Get(181560)]; }
            set { this[StringTable.Get(181535)] = value; }
        }

        public Object DWG_DOC_FLG
        {
            get { return this[StringTable.Get(181527)]; }
            set { this[StringTable.Get(181475)] = value; }
        }
		#endregion

		#region supplements

        /// <summary>
        /// ContainProperty is checked first, so a row built without this entry reads as DBNull
        /// rather than reaching the indexer. TRT_NOM, PNT_NOM and MAT_NAM follow the same pattern.
        /// </summary>
        public Object DWG_CAT_LIB
        {
            get { return ContainProperty(StringTable.Get(182181)) ? this[StringTable.Get(182181)] : DBNull.Value; }
        }

        public Object TRT_NOM
        {
            get { return ContainProperty(StringTable.Get(182193)) ? this[StringTable.Get(182193)] : DBNull.Value; }
        }

        public Object PNT_NOM
        {
            get { return ContainProperty(StringTable.Get(182153)) ? this[StringTable.Get(182153)] : DBNull.Value; }
        }

        public Object MAT_NAM
        {
            get { return ContainProperty(StringTable.Get(182145)) ? this[StringTable.Get(182145)]:DBNull.Value; }
        }

	    #endregion

	    public Drawing_Base_Row(System.Data.DataRow dtRow) : base(dtRow) { }

	    public Drawing_Base_Row(System.Data.DataTable dt) : base(dt) { }
        /// <summary>
        /// Copies each field from obj's DataRowVersion.Original, so edits made to obj since its
        /// last AcceptChanges are ignored. A source row with no original version, such as a newly
        /// added one, makes the DataRow indexer throw VersionNotFoundException. Values go through
        /// the property setters, so DWG_LIV is rewritten as long-date text and assigning EXC_CLS_ID
        /// clears draftExcCls.
        /// </summary>
        public Drawing_Base_Row(System.Data.DataTable dt, Drawing_Base_Row obj) : base(dt)
        {
            DWG_ID = obj.DataRow[StringTable.Get(182169), System.Data.DataRowVersion.Original];
            DWG_NAM = obj.DataRow[StringTable.Get(182055), System.Data.DataRowVersion.Original];
            DWG_DES = obj.DataRow[StringTable.Get(182079), System.Data.DataRowVersion.Original];
            COM_ID = obj.DataRow[StringTable.Get(182120), System.Data.DataRowVersion.Original];
            TRT_ID = obj.DataRow[StringTable.Get(181971), System.Data.DataRowVersion.Original];
            PNT_ID = obj.DataRow[StringTable.Get(182016), System.Data.DataRowVersion.Original];
            DWG_CON = obj.DataRow[StringTable.Get(182089), System.Data.DataRowVersion.Original];
            MAT_ID = obj.DataRow[StringTable.Get(182119), System.Data.DataRowVersion.Original];
            DWG_CAT = obj.DataRow[StringTable.Get(182081), System.Data.DataRowVersion.Original];
            DWG_LIV = obj.DataRow[StringTable.Get(182127), System.Data.DataRowVersion.Original];
            DWG_CMT1 = obj.DataRow[StringTable.Get(182071), System.Data.DataRowVersion.Original];
            DWG_CMT2 = obj.DataRow[StringTable.Get(182098), System.Data.DataRowVersion.Original];
            DWG_CMT3 = obj.DataRow[StringTable.Get(182105), System.Data.DataRowVersion.Original];
            DWG_QTY = obj.DataRow[StringTable.Get(181949), System.Data.DataRowVersion.Original];
            DWG_RES = obj.DataRow[StringTable.Get(182160), System.Data.DataRowVersion.Original];
            DWG_CRE = obj.DataRow[StringTable.Get(181985), System.Data.DataRowVersion.Original];
            DWG_DOC_FLG = obj.DataRow[StringTable.Get(182059), System.Data.DataRowVersion.Original];
            EXC_CLS_ID = obj.DataRow[StringTable.Get(182142), System.Data.DataRowVersion.Original];
            DWG_PRI = obj.DataRow[StringTable.Get(181838), System.Data.DataRowVersion.Original];
		}

        /// <summary>
        /// Only this one entry is tested. A row whose EXC_CLS_ID getter would return a value from
        /// its fallback entry or from the factory still reports false here.
        /// </summary>
        public bool IsAssignedExecutionClassId()
        {
            return ContainProperty(StringTable.Get(182721)) && !ObjectExtensions.IsNullOrDbNull(this[StringTable.Get(182721)]);
        }

        /// <summary>
        /// True only when the row has this entry and it holds neither null nor DBNull.
        /// </summary>
        public bool IsAssignedPreparationDegree()
        {
            return ContainProperty(StringTable.Get(183258)) && !CompareFunctions.NullOrDbNull(this[StringTable.Get(183258)]);
        }

        /// <summary>
        /// Forwards to GetManager, so the interface member and the typed member give the same
        /// result.
        /// </summary>
        public SOLVEVAN_Cam3DRowManager GetCam3DRowManager()
        {
            return GetManager();
        }

        public Cam3DDrawingRowManager GetManager()
        {
            return null;
        }

        public void NotifyCam3DPropertyChanged()
        {
        }

        public void NotifyCam3DManagerUpdated()
        {
        }

	    /// <summary>
	    /// Cache for the factory lookup in EXC_CLS_ID, reset by that property's setter.
	    /// </summary>
	    private object draftExcCls;

        protected object calcDegPrep;

        #region Cam3DItemType

        /// <summary>
        /// Every instance reports Cam3DItemType.Item.
        /// </summary>
        public Cam3DItemType Type {
	    get { return Cam3DItemType.Item; }
	}

        #endregion

        #region Cam3DRowItem

        /// <summary>
        /// Returns the object itself, since this row is already the Row the interface asks for.
        /// </summary>
        public Row Row
	{
	    get
	    {
		return this;
	    }
	}

        /// <summary>
        /// Null when the owning table does not implement SOLVEVAN_Cam3DTableItem.
        /// </summary>
        public SOLVEVAN_Cam3DTableItem ItemTable
        {
            get
            {
                if (Table != null && Table is SOLVEVAN_Cam3DTableItem)
                    return (SOLVEVAN_Cam3DTableItem)Table;
                return null;
            }
        }

        /// <summary>
        /// Implemented explicitly because the name Table is already taken by the member that
        /// ItemTable reads. It returns that same table typed as SOLVEVAN_Table.
        /// </summary>
        SOLVEVAN_Table SOLVEVAN_Cam3DRowItem.Table
        {
            get
            {
                return Table;
            }
        }
        #endregion
    }
	
}
