/*
 * Wraps a FolderMode member as a combo list item that carries the member, its integer as Value and
 * the result of Traduction.GetTradEnumKeyWord as Text.
 */
using System.Xml.Serialization;

using ValvoNia.Base;

namespace Jalvavel.Interfaces.Plm.Step
{
    #region FolderModeItem
    public class FolderModeItem : TradComboListItem
    {
        #region Member
        private FolderMode folderMode;
        #endregion


        #region Constructor
        /// <summary>
        /// Sets nothing beyond what the base constructor does; the internal constructor fills the
        /// member, Value and Text.
        /// </summary>
        public FolderModeItem() : base()
        {
           
        }

        internal FolderModeItem(FolderMode folderMode) : this()
        {
            this.folderMode = folderMode;
            
            this.Value = (int)folderMode;
            this.Text = Traduction.GetTradEnumKeyWord(typeof(FolderMode), folderMode);
        }
        #endregion


        #region Properties
        public FolderMode FolderMode
        {
            get { return this.folderMode; }
            set { this.folderMode = value; }
        }
        #endregion
    } 
    #endregion
}
