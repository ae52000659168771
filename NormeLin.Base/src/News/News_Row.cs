/*
 * Row wrapper for the NEWS table whose properties read and write columns by the names in
 * News_Table.Description, typed as object so callers cast the values themselves.
 */
using System.Data;
using NormeLin;
using NormeLin.Base;
using ValvoNia;
using static NormeLin.Base.Properties.Resources;

namespace NormeLin.Base.News  		
{
	public class News_Row: Row {
	public object NEW_GUID {
		get { return this.GetPropertyValue(News_Table.Description.Fields.NEW_GUID.Name); }
		set { this.SetPropertyValue(value, News_Table.Description.Fields.NEW_GUID.Name); } }
	public object NEW_NEWS {
		get { return this.GetPropertyValue(News_Table.Description.Fields.NEW_NEWS.Name); }
		set { this.SetPropertyValue(value, News_Table.Description.Fields.NEW_NEWS.Name); } }
	public object NEW_ACT {
		get { return this.GetPropertyValue(News_Table.Description.Fields.NEW_ACT.Name); }
		set { this.SetPropertyValue(value, News_Table.Description.Fields.NEW_ACT.Name); } }
	#region constructeurs
        public News_Row(DataRow dtRow) : base(dtRow) {}
        public News_Row(DataTable dt) : base(dt) { }
        #region DefaultValue
        /// <summary>
        /// Adds no defaults of its own, so a new row holds only what the base Row sets.
        /// </summary>
        public override void SetDefaultValue() {
			base.SetDefaultValue();
            }
        #endregion DefaultValue
    #endregion constructeurs
    //class END
    }
}
