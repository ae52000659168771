/*
 * Typed row wrapper: each property reads and writes the base indexer under a key obtained from an
 * lm.iwe call, and SetDefaultValue resets every column. Properties are typed object, so callers
 * pass DBNull or raw values directly.
 */
using System;
using System.Data;
using System.Xml.Serialization;

namespace NormeLin.Plm.MetaData
{
	public class MetaData_Row
		: Row
	{
		public object MDT_TBL { get { return this[lm.iwe(1225650)]; } set { this[lm.iwe(1225544)] = value; } }
		public object MDT_ID_COL { get { return this[lm.iwe(1225465)]; } set { this[lm.iwe(1225460)] = value; } }
		public object MDT_ROW_ID { get { return this[lm.iwe(1225423)]; } set { this[lm.iwe(1225389)] = value; } }
		public object MDT_CODE { get { return this[lm.iwe(1225400)]; } set { this[lm.iwe(1225393)] = value; } }
		public object MDT_COL { get { return this[lm.iwe(1227426)]; } set { this[lm.iwe(1263564)] = value; } }
		public object MDT_TYP { get { return this[lm.iwe(1263556)]; } set { this[lm.iwe(1263223)] = value; } }
		public object MDT_N { get { return this[lm.iwe(1263188)]; } set { this[lm.iwe(1263115)] = value; } }
		public object MDT_D { get { return this[lm.iwe(1266154)]; } set { this[lm.iwe(1266144)] = value; } }
		public object MDT_C { get { return this[lm.iwe(1266150)]; } set { this[lm.iwe(1266104)] = value; } }
		public object MDT_X { get { return this[lm.iwe(1266110)]; } set { this[lm.iwe(1266100)] = value; } }
		public object MDT_XML_SCHEMA { get { return this[lm.iwe(1266058)]; } set { this[lm.iwe(1266073)] = value; } }
		/// <summary>
		/// Wraps an existing DataRow; the overload below instead hands the base a DataTable.
		/// </summary>
		public MetaData_Row(System.Data.DataRow dtRow)
			: base(dtRow) { }

		public MetaData_Row(System.Data.DataTable dt): base(dt) { }

		/// <summary>
		/// Clears every column to DBNull except MDT_TYP, which is set to the char 'C'. After this
		/// call the row therefore carries a type code while all its value columns stay empty.
		/// </summary>
		public override void SetDefaultValue()
		{
			MDT_TBL = DBNull.Value;
			MDT_ID_COL = DBNull.Value;
			MDT_ROW_ID = DBNull.Value;
			MDT_CODE = DBNull.Value;
			MDT_COL = DBNull.Value;
			MDT_TYP = 'C';
			MDT_N = DBNull.Value;
			MDT_D = DBNull.Value;
			MDT_C = DBNull.Value;
			MDT_X = DBNull.Value;
			MDT_XML_SCHEMA = DBNull.Value;
		}
	}
}
