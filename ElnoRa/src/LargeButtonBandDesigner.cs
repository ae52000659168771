/*
 * Gives LargeButtonBand a smart-tag panel in the designer. The designer builds one action list
 * around its component. That list reads and writes the band's Title and Orientation directly on
 * the control and offers a reset-to-default-size command. GetSortedActionItems passes label
 * resources as member names, which the designer resolves by reflection, so those strings must
 * equal the property and method names here.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.UI;
using ValvoNia.Base;

namespace ElnoRa
{
    class LargeButtonBandDesigner : ControlDesigner
    {

        #region Private Fields

        private DesignerActionListCollection _actionLists;

        #endregion

        #region Public Propertys

        /// <summary>
        /// Actions.
        /// </summary>
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // The collection is built on first request and then cached, so later calls return
                // the same instance.
                if (_actionLists == null)
                {
                    _actionLists = new DesignerActionListCollection();
                    _actionLists.Add(new LargeButtonBandActionList(Component));
                }
                return _actionLists;
            }
        }

        #endregion

    }

    class LargeButtonBandActionList : DesignerActionList
    {

        #region Private Fields

        private LargeButtonBand _peer;
        private DesignerActionUIService _designerActionUISvc = null;

        #endregion

        #region Public Methods

        public LargeButtonBandActionList(IComponent component)
            : base(component)
        {
            // The cast throws InvalidCastException if this list is created for anything other than
            // a LargeButtonBand.
            _peer = (LargeButtonBand)component;
            _designerActionUISvc =
                (DesignerActionUIService)GetService(typeof(DesignerActionUIService));
        }

        #endregion

        #region Public Propertys

		public string Title
        {
            get { return _peer.Title; }
            set { _peer.Title = value; }
        }

		public eOrientation Orientation
        {
            get { return _peer.Orientation; }
            set { _peer.Orientation = value; }
        }

        public void SetToDefaultSize()
        {
            _peer.SetToDefaultSize();
            // Refresh makes the smart-tag panel re-read Title and Orientation after the size
            // reset.
            _designerActionUISvc.Refresh(_peer);
        }

        #endregion

        public override DesignerActionItemCollection GetSortedActionItems()
        {
            return new DesignerActionItemCollection
                {
                    new DesignerActionPropertyItem(LabelResources.Title, LabelResources.Title),
                    new DesignerActionPropertyItem(LabelResources.Orientation, LabelResources.Orientation),
                    new DesignerActionMethodItem(this, LabelResources.Default, LabelResources.SetToDefaults)
                };
        }

    }

}
