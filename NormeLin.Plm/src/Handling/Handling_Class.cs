/*
 * Defines a typed row over handling records and BarInfo, a small value pair of WsId and PcsId. The
 * row's properties read and write columns by name. BarInfo compares equal when both numbers match,
 * and it exposes them through the generic int-int-int-float interface, filling the unused slots
 * with zero.
 */
using System;
using System.Data.Common;
using System.Diagnostics;
namespace NormeLin.Plm.Handling
{
    #region Handling_Row
	[DebuggerDisplay("HAN_ID={this.HAN_ID}, WS_ID={this.WS_ID}")]
	public class Handling_Row : Row
	{
		public object HAN_ID
		{
			get { return this[@"HAN_ID"]; }
			set { this[@"HAN_ID"] = value; }
		}
		public object WS_ID
		{
			get { return this[@"WS_ID"]; }
			set { this[@"WS_ID"] = value; }
		}
		public object PCS_ID
		{
			get { return this[@"PCS_ID"]; }
			set { this[@"PCS_ID"] = value; }
		}
		public object BAR_ID
		{
			get { return this[@"BAR_ID"]; }
			set { this[@"BAR_ID"] = value; }
		}
		public object BAR_PCS_ID
		{
			get { return this[@"BAR_PCS_ID"]; }
			set { this[@"BAR_PCS_ID"] = value; }
		}
		public object EMP_ID
		{
			get { return this[@"EMP_ID"]; }
			set { this[@"EMP_ID"] = value; }
		}
		public object HAN_VAL
		{
			get { return this[@"HAN_VAL"]; }
			set { this[@"HAN_VAL"] = value; }
		}
		public object HAN_CNW
		{
			get { return this[@"HAN_CNW"]; }
			set { this[@"HAN_CNW"] = value; }
		}
		public object HAN_MOD
		{
			get { return this[@"HAN_MOD"]; }
			set { this[@"HAN_MOD"] = value; }
		}
		public object HAN_GUID
		{
			get { return this[@"HAN_GUID"]; }
			set { this[@"HAN_GUID"] = value; }
		}
		public object HAN_LEN
		{
			get { return this[@"HAN_LEN"]; }
			set { this[@"HAN_LEN"] = value; }
		}
		public object HAN_CST
		{
			get { return this[@"HAN_CST"]; }
			set { this[@"HAN_CST"] = value; }
		}
		// Other-version column: the bundle's bar count that 011's handling export writes on its rows (name chosen as the bundle's BDL_BAR_TOTAL).
		public object BAR_TOTAL
		{
			get { return this[@"BAR_TOTAL"]; }
			set { this[@"BAR_TOTAL"] = value; }
		}
		public Handling_Row(System.Data.DataRow dtRow):base(dtRow){}
		public Handling_Row(System.Data.DataTable dt):base(dt){}
		/// <summary>
		/// A new row starts with HAN_VAL set to 0; no other column gets a default here.
		/// </summary>
		public override void SetDefaultValue()
		{
			HAN_VAL = 0;
		}
	}
    #endregion

    [DebuggerDisplay("WsId={this.WsId}, PcsId={this.PcsId}")]
    public class BarInfo : IEquatable<BarInfo>, ITabGenericIntIntIntFloat
    {
        public int WsId { get; set; }
        public int PcsId { get; set; }

        public BarInfo(int wsId, int pcsId)
        {
            this.WsId = wsId;
            this.PcsId = pcsId;
        }

        /// <summary>
        /// Both Equals overloads delegate to ==, so value equality is defined in one place.
        /// </summary>
        public bool Equals(BarInfo other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            // Any non-BarInfo argument, including null, compares unequal here.
            if (!(other is BarInfo)) return false;
            return this == (BarInfo)other;
        }

        /// <summary>
        /// Every instance hashes to 0, which stays consistent with equality on WsId and PcsId;
        /// hashed collections then tell instances apart through Equals alone.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        /// <summary>
        /// Two nulls are equal and one null is not; otherwise both fields must match. The casts to
        /// object keep the null checks from calling this operator again. Example: (3,7) == (3,7) is
        /// true and (3,7) == (3,8) is false.
        /// </summary>
        public static bool operator ==(BarInfo left, BarInfo right)
        {
            if ((object)left == null && (object)right == null) return true;
            if ((object)left == null) return false;
            if ((object)right == null) return false;

            if (left.WsId == right.WsId && left.PcsId == right.PcsId) return true;
            return false;         
        }

        public static bool operator != (BarInfo left, BarInfo right)
        {
            return !(left == right);
        }

        #region ITabGenericIntIntIntFloat
        /// <summary>
        /// Int1 and Int2 carry WsId and PcsId, while Int3 and Float are always 0.
        /// </summary>
        public int? Int1 => WsId;
        public int? Int2 => PcsId;
        public int? Int3 => (int?)0;
        public double? Float => 0;
    }
    #endregion ITabGenericIntIntIntFloat
}
