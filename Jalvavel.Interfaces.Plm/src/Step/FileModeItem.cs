/*
 * Wraps each FileMode member as a combo list item, with the member's integer as Value and the
 * result of Traduction.GetTradEnumKeyWord as Text. GetAll builds a list holding one item per
 * member, in Enum.GetValues order.
 */
using System;
using System.Xml.Serialization;

using ValvoNia.Base;

namespace Jalvavel.Interfaces.Plm.Step
{
    #region FileModeItem
    public class FileModeItem : TradComboListItem
    {
        #region Member
        private FileMode fileMode;
        #endregion


        #region Constructor
        public FileModeItem() : base()
        {
           
        }

        internal FileModeItem(FileMode fileMode) : this()
        {
            this.fileMode = fileMode;
            
            // Value is the plain integer of the member, the same number
            // ExportOptions.FileModeValue reads and writes.
            this.Value = (int)fileMode;
            this.Text = Traduction.GetTradEnumKeyWord(typeof(FileMode), fileMode);
        }
        #endregion


        #region Properties
        public FileMode FileMode
        {
            get { return this.fileMode; }
            set { this.fileMode = value; }
        }
        #endregion
    }

    public class FileModeCollection : TradComboList<FileModeItem>
    {
        #region Static methods
        public static FileModeCollection GetAll()
        {
            var newCollection = new FileModeCollection(); 
            FileModeItem item = default;

            var v = Enum.GetValues(typeof(FileMode));
            foreach (FileMode fm in v)
            {
                item = new FileModeItem(fm);
                // The returned item is the one kept and given FileMode, since only Value and Text
                // are passed to AddNewItem.
                item = newCollection.AddNewItem(item.Value, item.Text);

                item.FileMode = fm;
            }
            return newCollection;
        }
        #endregion
    }
    #endregion
}
