/*
 * Shows the editable properties of the first selected entity of the first 2D viewport in a
 * property grid. Assigning GraphicControl subscribes to its viewport-visibility event, whose
 * handler attaches once to that viewport's selection event. Each selection change wraps the first
 * selected entity in a view object, chosen by its geometry type, together with the layer colours
 * and any block reference holding it. Edits made in the grid regenerate the entity, redraw the
 * viewport and are re-raised as EyeshotEntityPropertyChanged.
 */
using DevComponents.DotNetBar;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ElnoRa.Graphics.Tools;
using ElnoRa.Graphics.Viewports;
using ValvoNia.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ElnoRa.Graphics.Cad
{
    public class EyeshotEntityProperty : SpUserControl
    {
        private GraphicControl _graphicControl;

        /// <summary>
        /// Captured once, on the first visibility change that finds a 2D viewport, and never
        /// replaced afterwards.
        /// </summary>
        private ViewportEyeshot vp;

        private PropertyChangedEventHandler propertyChanged;

        /// <summary>
        /// Maps layer names to layer colours for the view objects; it is cleared and refilled on
        /// every selection change.
        /// </summary>
        private Dictionary<string, Color> colorName;

        private IContainer components = null;

        internal SpAdvPropertyGrid spAdvPropertyGrid;

        [Description("GraphicControl du formulaire")]
        public GraphicControl GraphicControl
        {
            get { return _graphicControl; }

            set
            {
                // A null value is ignored, so once a control is set it can be swapped for another
                // but never detached.
                if (_graphicControl != value)
                {
                    if (value != null)
                    {
                        if (_graphicControl != null)
                            _graphicControl.ViewportVisibleChanged -= _graphicControl_ViewportVisibleChanged;
                        _graphicControl = value;
                        if (_graphicControl != null)
                            _graphicControl.ViewportVisibleChanged += _graphicControl_ViewportVisibleChanged;
                    }
                }
            }
        }

        public EyeshotEntityProperty()
        {
            InitializeComponent();
            this.colorName = new Dictionary<string, Color>();
        }

        /// <summary>
        /// Only the first 2D viewport is used, and the selection handler is attached just once
        /// because vp stays non-null after this.
        /// </summary>
        private void _graphicControl_ViewportVisibleChanged(object sender, ViewportEventArgs e)
        {
            if (this.vp == null)
            {
                if (_graphicControl.GetViewports2D() != null && _graphicControl.GetViewports2D().Count > 0)
                {
                    this.vp = (_graphicControl.GetViewports2D()[0] as ViewportEyeshot);
                    this.vp.OnSelectionChanged += Vp_OnSelectionChanged;
                }
            }
        }

        private void Vp_OnSelectionChanged(object sender, EventArgs e)
        {
            // The grid shows only the first selected entity; the others are ignored.
            List<Entity> selectedEntities = this.vp.Entities.Where(en => en.Selected).ToList();
            this.colorName.Clear();
            if (selectedEntities.Count <= 0)
            {
                this.spAdvPropertyGrid.SelectedObject = null;
                return;
            }
            foreach (Layer layer in this.vp.Layers)
            {
                // Layer names must be distinct, since Dictionary.Add throws on a repeated key.
                this.colorName.Add(layer.Name, layer.Color);
            }
            Tuple<string, BlockReference> block = null;
            // Looks for a block definition that contains the entity and then for the first
            // reference to that block, so the view receives the pair only when both exist, and
            // null otherwise.
            Block bl = this.vp.Blocks.Where(b => b.Entities.Contains(selectedEntities[0])).FirstOrDefault();
            if (bl != null)
            {
                Entity en = this.vp.Entities.Where(b => (b is BlockReference) && ((BlockReference)b).BlockName.Equals(bl.Name)).FirstOrDefault();
                if (en != null)
                {
                    block = new Tuple<string, BlockReference>(bl.Name, en as BlockReference);
                }
            }
            EntityView prop = null;
            // The first matching type test wins, so a more specific type must be tested before any
            // type it derives from; anything unmatched falls back to the generic view.
            if (selectedEntities.First() is Arc)
            {
                prop = new EntityArcView(selectedEntities.First() as Arc, this.colorName, block);
            }
            else
            if (selectedEntities.First() is Circle)
            {
                prop = new EntityCircleView(selectedEntities.First() as Circle, this.colorName, block);
            }
            else
            if (selectedEntities.First() is Line)
            {
                prop = new EntityLineView(selectedEntities.First() as Line, this.colorName, block);
            }
            else
            if (selectedEntities.First() is Text)
            {
                prop = new EntityTextView(selectedEntities.First() as Text, this.colorName, block);
            }
            else
            {
                prop = new EntityView(selectedEntities.First(), this.colorName, block);
            }
            this.spAdvPropertyGrid.SelectedObject = prop;

            // Each new view gets its own subscription, so edits to whichever view is in the grid
            // reach the viewport.
            prop.PropertyChanged += Prop_PropertyChanged;
        }

        /// <summary>
        /// The view rewrites its entity first, then the entity collection is regenerated and the
        /// viewport redrawn, so the change is visible before outside listeners are told; they
        /// receive this control as sender.
        /// </summary>
        private void Prop_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ((EntityView)sender).RegenEntity(this.vp);
            this.vp.Entities.Regen();
            this.vp.RefreshViewport();
            if (this.propertyChanged != null)
            {
                this.propertyChanged.Invoke(this, e);
            }
        }

        public event PropertyChangedEventHandler EyeshotEntityPropertyChanged
        {
            add
            {
                PropertyChangedEventHandler handler;
                PropertyChangedEventHandler oldHandler;
                PropertyChangedEventHandler currentHandler = propertyChanged;
                // Lock-free add: the combined delegate is stored only if the field still holds the
                // delegate it was built from, otherwise the loop retries with the newer value.
                do
                {
                    oldHandler = currentHandler;
                    handler = (PropertyChangedEventHandler)Delegate.Combine(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref propertyChanged, handler, oldHandler);
                }
                while (currentHandler != oldHandler);
            }
            remove
            {
                PropertyChangedEventHandler handler;
                PropertyChangedEventHandler oldHandler;
                PropertyChangedEventHandler currentHandler = propertyChanged;
                do
                {
                    oldHandler = currentHandler;
                    // Same compare-and-retry loop as add, removing the handler instead.
                    handler = (PropertyChangedEventHandler)Delegate.Remove(oldHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref propertyChanged, handler, oldHandler);
                }
                while (currentHandler != oldHandler);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid fills the control with its search box and toolbar hidden; BeginInit/EndInit and
        /// SuspendLayout/ResumeLayout bracket the setup so layout runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.spAdvPropertyGrid = new SpAdvPropertyGrid();
            ((ISupportInitialize)(this.spAdvPropertyGrid)).BeginInit();
            this.SuspendLayout();
            //
            // spAdvPropertyGrid
            //
            this.spAdvPropertyGrid.Dock = DockStyle.Fill;
            this.spAdvPropertyGrid.DoTranslation = true;
            this.spAdvPropertyGrid.GridLinesColor = Color.WhiteSmoke;
            this.spAdvPropertyGrid.Location = new System.Drawing.Point(0, 0);
            this.spAdvPropertyGrid.SearchBoxVisible = false;
            this.spAdvPropertyGrid.Size = new Size(238, 337);
            this.spAdvPropertyGrid.SubPropertiesDefaultSort = default(ePropertySort);
            this.spAdvPropertyGrid.TabIndex = 0;
            this.spAdvPropertyGrid.ToolbarVisible = false;
            //
            // EyeshotEntityProperty
            //
            this.Controls.Add(this.spAdvPropertyGrid);
            this.Size = new Size(238, 337);
            ((ISupportInitialize)(this.spAdvPropertyGrid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
