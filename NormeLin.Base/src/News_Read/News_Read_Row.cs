/*
 * Row wrapper for NEWS_READ exposing its five columns as object properties that get and set values
 * by the field names in News_Read_Table.Description.
 */
using System.Data;
using NormeLin;
using NormeLin.Base;
using ValvoNia;
using static NormeLin.Base.Properties.Resources;

namespace NormeLin.Base.News_Read  		
{
	public class News_Read_Row: Row {
    /// <summary>
    /// NEW_GUID, NWR_DTE and USR_ID together form the key declared in News_Read_Table.
    /// </summary>
    public object NEW_GUID {
		get { return this.GetPropertyValue(News_Read_Table.Description.Fields.NEW_GUID.Name); }
		set { this.SetPropertyValue(value, News_Read_Table.Description.Fields.NEW_GUID.Name); } }
    public object NWR_DTE {
		get { return this.GetPropertyValue(News_Read_Table.Description.Fields.NWR_DTE.Name); }
		set { this.SetPropertyValue(value, News_Read_Table.Description.Fields.NWR_DTE.Name); } }
    public object USR_ID {
		get { return this.GetPropertyValue(News_Read_Table.Description.Fields.USR_ID.Name); }
		set { this.SetPropertyValue(value, News_Read_Table.Description.Fields.USR_ID.Name); } }
    public object NWR_COMPUTER {
		get { return this.GetPropertyValue(News_Read_Table.Description.Fields.NWR_COMPUTER.Name); }
		set { this.SetPropertyValue(value, News_Read_Table.Description.Fields.NWR_COMPUTER.Name); } }
    public object NWR_EXPORT {
		get { return this.GetPropertyValue(News_Read_Table.Description.Fields.NWR_EXPORT.Name); }
		set { this.SetPropertyValue(value, News_Read_Table.Description.Fields.NWR_EXPORT.Name); } }
	#region constructeurs
        public News_Read_Row(DataRow dtRow) : base(dtRow) {}
        public News_Read_Row(DataTable dt) : base(dt) { }
        #region DefaultValue
        /// <summary>
        /// Base defaults run first, so the NWR_EXPORT value set afterwards is the one a new row
        /// keeps.
        /// </summary>
        public override void SetDefaultValue() {
			base.SetDefaultValue();
			// A boxed int 0, matching the Int32 type that Description gives NWR_EXPORT.
			this.NWR_EXPORT = 0;
            }
        #endregion DefaultValue
    #endregion constructeurs
    //class END
    }
}
