using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using devDept.Geometry;
using ElnoRa.Graphics.Tools;
using ValvoNia.Base.Enums;

namespace ElnoRa.Graphics.Drafter.DrafterInput
{
    /// <summary>
    /// Base of the input panels the drafter shows for a draft mode (written from its subclasses and
    /// DrafterInputManager, its callers): each panel works on the drafting points and the selected
    /// entities it is given, listens to its fields only while it is loaded, and names the controls
    /// whose text translation must leave alone. The subclasses lay their fields out on panelEx1.
    /// </summary>
    public class DrafterInputBase : UserControl
    {
        protected DraftMode draftMode;
        protected BindingList<Point3D> draftingPoints;
        protected BindingEntityList selectedEntities;
        protected Unite unit;
        protected PanelEx panelEx1;

        public DrafterInputBase()
        {
            panelEx1 = new PanelEx();
            panelEx1.Name = "panelEx1";
            panelEx1.Dock = DockStyle.Fill;
            Controls.Add(panelEx1);
        }

        public DrafterInputBase(DraftMode draftMode, BindingList<Point3D> draftingPoints, BindingEntityList selectedEntities, Unite unit)
            : this()
        {
            this.draftMode = draftMode;
            this.draftingPoints = draftingPoints;
            this.selectedEntities = selectedEntities;
            this.unit = unit;
        }

        /// <summary>The draft mode the panel serves; DrafterInputManager shows it as the panel's title.</summary>
        public DraftMode DraftMode => draftMode;

        public string Title => draftMode.ToString();

        /// <summary>Controls whose text translation leaves alone.</summary>
        protected virtual List<object> TradExceptions => new List<object>();

        protected virtual void HandleEvents()
        {
        }

        protected virtual void UnHandleEvents()
        {
        }

        /// <summary>Starts listening to the fields and returns the panel to show.</summary>
        public virtual DrafterInputBase LoadInput()
        {
            HandleEvents();
            return this;
        }

        /// <summary>Stops listening, so a panel that is not shown does not react to the shared points.</summary>
        public virtual void UnloadInput()
        {
            UnHandleEvents();
        }
    }
}
