/*
 * Wraps each ExtensionType member as a combo list item, with the member's integer as Value and the
 * result of Traduction.GetTradEnumKeyWord as Text. GetAll builds a list of one item per member, in
 * the order Enum.GetValues returns them.
 */
using System;
using System.Xml.Serialization;

using ValvoNia.Base;

namespace Jalvavel.Interfaces.Plm.Step
{
    #region ExtensionTypeItem
    public class ExtensionTypeItem : TradComboListItem
    {
        #region Member
        private ExtensionType extensionType;
        #endregion


        #region Constructor
        public ExtensionTypeItem() : base()
        {
           
        }

        /// <summary>
        /// Internal; it fills Value and Text from the member so that GetAll can pass them on.
        /// </summary>
        internal ExtensionTypeItem(ExtensionType extensionType) : this()
        {
            this.extensionType = extensionType;
            
            this.Value = (int)extensionType;
            this.Text = Traduction.GetTradEnumKeyWord(typeof(ExtensionType), extensionType);
        }
        #endregion


        #region Properties
        public ExtensionType ExtensionType
        {
            get { return this.extensionType; }
            set { this.extensionType = value; }
        }
        #endregion
    }

    public class ExtensionTypeCollection : TradComboList<ExtensionTypeItem>
    {
        #region Static methods
        public static ExtensionTypeCollection GetAll()
        {
            var newCollection = new ExtensionTypeCollection(); 
            ExtensionTypeItem item = default;

            var v = Enum.GetValues(typeof(ExtensionType));
            foreach (ExtensionType et in v)
            {
                item = new ExtensionTypeItem(et);
                // The temporary item only supplies Value and Text. AddNewItem gets nothing else,
                // so the returned item's ExtensionType is set on the next line.
                item = newCollection.AddNewItem(item.Value, item.Text);

                item.ExtensionType = et;
            }
            return newCollection;
        }
        #endregion
    }
    #endregion
}
