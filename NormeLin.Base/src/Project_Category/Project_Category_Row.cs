/*
 * Typed row for PROJECT_CATEGORY with object-valued accessors over the base indexer; the id is
 * read-only here, while name and description can be set.
 */
using ValvoNia.Base.Extensions;
using System.Data;

namespace NormeLin.Base.Project_Category
{
    [System.Diagnostics.DebuggerDisplay("COM_CAT_ID={this.COM_CAT_ID}, COM_CAT_NAM={this.COM_CAT_NAM}, COM_CAT_DES={this.COM_CAT_DES}")]
    public class Project_Category_Row : Row
    {
        public object COM_CAT_ID => this["COM_CAT_ID"];
        public object COM_CAT_NAM
        {
            get { return this["COM_CAT_NAM"]; }
            set { this["COM_CAT_NAM"] = value; }
        }
        public object COM_CAT_DES
        {
            get { return this["COM_CAT_DES"]; }
            set { this["COM_CAT_DES"] = value; }
        }

        #region CONSTRUCTORS
        public Project_Category_Row(DataRow dtRow) : base(dtRow)
        {
        }
        public Project_Category_Row(DataTable dt) : base(dt)
        {
        }
        #endregion CONSTRUCTORS

        /// <summary>
        /// Adds nothing beyond the base defaults, so no column gets a value of its own here.
        /// </summary>
        public override void SetDefaultValue()
        {
            base.SetDefaultValue();
        }
    }
}
