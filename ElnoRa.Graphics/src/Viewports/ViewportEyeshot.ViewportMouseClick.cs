using ElnoRa.Graphics.Drafter.DrafterInput;
using ElnoRa.Graphics.Supervisor;
using ValvoNia.Cad.Graphics;
using devDept.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElnoRa.Graphics.Tools;
using Jalvavel.Graphics;
using Core = ValvoNia;

namespace ElnoRa.Graphics.Viewports
{
    /// <summary>
    /// Abstract class containing shared methods and fields among all Graphic Viewports.  - Fonction Viewport Eyeshot
    /// </summary>

    public abstract partial class ViewportEyeshot : Engines.EyeshotEngine, IGraphicViewport
    {
        protected Plane draftingPlane = Plane.XY;
        private bool initPending = true;
        private bool refreshPending = true;

#region IGraphicEvents
        private ViewportMouseEventHandler viewportMouseClick;
        /// <summary>
        /// Each public event forwards its subscribers to a private handler field, so adding and
        /// removing go straight to that field.
        /// </summary>
        public event ViewportMouseEventHandler ViewportMouseClick
        {
            add { viewportMouseClick += value; }
            remove { viewportMouseClick -= value; }
        }
        private ViewportMouseEventHandler viewportMouseDoubleClick;
        public event ViewportMouseEventHandler ViewportMouseDoubleClick
        {
            add { viewportMouseDoubleClick += value; }
            remove { viewportMouseDoubleClick -= value; }
        }
        private ViewportKeyEventHandler viewportKeyDown;
        public event ViewportKeyEventHandler ViewportKeyDown
        {
            add { viewportKeyDown += value; }
            remove { viewportKeyDown -= value; }
        }
        private ViewportKeyEventHandler viewportKeyUp;
        public event ViewportKeyEventHandler ViewportKeyUp
        {
            add { viewportKeyUp += value; }
            remove { viewportKeyUp -= value; }
        }
        private ViewportKeyPressEventHandler viewportKeyPress;
        public event ViewportKeyPressEventHandler ViewportKeyPress
        {
            add { viewportKeyPress += value; }
            remove { viewportKeyPress -= value; }
        }
#endregion
#region Constructors
#region GraphicViewportEyeshot
        public ViewportEyeshot(GraphicManager manager, string name = "")
        {
            this.manager = manager;
            // Init Eyeshot environment
            this.type = ViewportType.Unknown;
            this.dataType = DataType.Unknown;
            this.displayType = DisplayType.DisplayAll;
            this.engineType = EngineType.EyeshotUltimate;
            // The action mode is set from DefaultActionMode here so that each derived viewport
            // starts in its own default mode.
            base.ActionMode = this.DefaultActionMode;

            //Récupère la conf du layoutType dans conf puis le donne à chaque viewport
            this.layoutType = manager.Options.ViewportOptions.OptionsEyeshot.LayoutType;
            this.name = name;
            this.isActivated = false;
            createWorkUnit = true;
            this.modelUnits = linearUnitsType.Unitless;
            // The context menu is created before the drafting lists and before the input manager
            // is added.
            CreateContextMenu();
            this._modelEntities = new BindingEntityList();
            this.draftMode = DraftMode.None;
            this._assistedPoints = new BindingList<Point3D>();
            this._drafts = new List<Tuple<DraftView, Entity>>();
            // This array always holds exactly two points.
            this._currentPlane = new Point3D[2];
            if (ActivateDraft)
            {

                // The input manager gets the same point list and entity list created above, so
                // points and shapes it adds are the ones this viewport holds; these must be built
                // before this call.
                this._drafterInputManager = new Drafter.DrafterInput.DrafterInputManager(this._assistedPoints, this._modelEntities, Core.Base.Param.Unite);
                // The input manager is added to this viewport's child controls, so it is laid out
                // and receives input as part of the viewport; it only exists when ActivateDraft is
                // true, so _drafterInputManager stays null otherwise.
                Controls.Add(this._drafterInputManager);   // Ajout du DrafterInputManager dans le viewport
            }
        }

#endregion
#endregion
    }
}
