/*
 * Represents a ProjectNameOption as a combo list item whose Value is the enum's integer and whose
 * Text comes from Traduction.GetTradEnumKeyWord.
 */
using ValvoNia.Base;


namespace ValvoNia.Cad.Ifc
{
    public class ProjectNameOptionItem : TradComboListItem
    {
        #region Properties

        private ProjectNameOption _ProjectName;
        public ProjectNameOption ProjectName
        {
            get { return this._ProjectName; }
            set { this._ProjectName = value; }
        }

        #endregion
        #region Constructors

        public ProjectNameOptionItem()
        {

        }

        /// <summary>
        /// Only this internal constructor sets ProjectName, Value and Text together; the
        /// ProjectName setter changes that property alone.
        /// </summary>
        internal ProjectNameOptionItem(ProjectNameOption projectName)
            : this()
        {
            this._ProjectName = projectName;
            this.Value = (int)projectName;
            this.Text = Traduction.GetTradEnumKeyWord(typeof(ProjectNameOption), projectName);
        }

        #endregion
    }
}
