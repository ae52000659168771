/*
 * Supplies the smart-tag panel for a BizLenValueEditor with one editable property, Value. Edits
 * made there go back to the control through its property descriptor.
 */
using System.ComponentModel;
using System.ComponentModel.Design;

namespace ElnoRa.Data
{
    internal class BizLenValueEditorActionList : DesignerActionList
    {
        private BizLenValueEditor editor;
        private DesignerActionUIService uiService;
        
        #region Constructor
        /// <summary>
        /// The cast throws InvalidCastException if the designer hands over any component other than
        /// a BizLenValueEditor.
        /// </summary>
        public BizLenValueEditorActionList(IComponent component) : base(component)
        {
            editor = (BizLenValueEditor)component;
            uiService = (DesignerActionUIService)GetService(typeof(DesignerActionUIService));
        }
        #endregion
        
        #region Properties
        public double Value
        {
            get { return editor.Value; }
            // Writing through the property descriptor instead of editor.Value lets the design-time
            // host record the change, so it is serialized and can be undone.
            set { TypeDescriptor.GetProperties(editor)["Value"].SetValue(editor, value); }
        }
        #endregion
        
        #region Methods
        public override DesignerActionItemCollection GetSortedActionItems()
        {
            // DesignerActionPropertyItem binds by member name to a public property of this list,
            // so its first argument must name one.
            DesignerActionItemCollection items = new DesignerActionItemCollection
            {
                new DesignerActionPropertyItem(global::ai.cfe(4702), global::ai.cfe(4702))
            };
            return items;
        }
        #endregion        
    }
}
