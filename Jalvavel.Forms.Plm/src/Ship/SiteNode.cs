/*
 * Shows a carriage element as a tree node and keeps the filter element and filter type passed with
 * it. The constructor sets the icon, hides the expand button and collapses the node, then calls
 * Update, which callers can run again to replace the stored values, name and text. BeginLoad and
 * EndLoad are raised only through the protected On methods, which do nothing when no handler is
 * attached.
 */
using DevComponents.AdvTree;

using ElnoRa.Data;
using ValvoNia.Base;
using NormeLin.Base;
using Jalvavel.Fnc;
using ZalneBex;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;

using System;
using System.Data;

namespace Jalvavel.Forms.Plm.Ship
{
    public class SiteNode : DevComponents.AdvTree.Node
    {
        private delegate DevComponents.AdvTree.Node CreateNodeCallback(DataRow row);

        #region Read-Only Properties
        public ValvoNia.Base.Element CarriageElt { get { return carriageElt; } }
        public Element Filter { get { return filter; } }
        #endregion

        /// <summary>
        /// Starts as AnyFilter and is overwritten by every Update call, including the one in the
        /// constructor.
        /// </summary>
        private MainShippingFilter filterType = MainShippingFilter.AnyFilter;

        #region Variables
        private Element filter = Element.Null;
        private Element carriageElt = Element.Null;
        #endregion

        #region Events
        /// <summary>Occurs on load data.</summary>
        public event EventHandler BeginLoad;
        protected virtual void OnBeginLoad()
        {
            if (BeginLoad != null)
            {
                BeginLoad(this, new EventArgs());
            }
        }

        public event EventHandler EndLoad;
        protected virtual void OnEndLoad()
        {
            if (EndLoad != null)
            {
                EndLoad(this, new EventArgs());
            }
        }
        
        #endregion

        #region Constructors
        public SiteNode(Element element, Element filter, MainShippingFilter filterType) : base()
        {
            ImageKey = "apps1616.png";

            base.ExpandVisibility = DevComponents.AdvTree.eNodeExpandVisibility.Hidden;
            base.Expanded = false;

            Update(element, filter, filterType);
        }
        #endregion

        #region Methods

        public void Update(Element carriageElt, Element filter, MainShippingFilter filterType)
        {
            this.filter = filter;
            this.filterType = filterType;
            this.carriageElt = carriageElt;

            // Name comes from FilterNode.GetNodeCarriageName on the newly stored element, so it
            // always matches the latest Update. Text shows that element's own Name.
            Name = FilterNode.GetNodeCarriageName(this.carriageElt);
            Text = this.carriageElt.Name;
        }

        protected override void OnExpandChanging(bool expanded, DevComponents.AdvTree.eTreeAction action)
        {
            base.OnExpandChanging(expanded, action);
        }

        #endregion
    }


}
