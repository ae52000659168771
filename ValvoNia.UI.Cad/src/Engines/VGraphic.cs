/*
 * Abstract Control-based base for the VGraphic engine, exposed through IGraphicEngine. Its
 * constructor creates the components container and sets the engine type to VGraphic, while the
 * display type, as for the GDI engine, is GdiPlus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValvoNia.UI.Cad.Engines
{
    public abstract class VGraphic : Control, IGraphicEngine
    {
        protected EngineType engineType;

        protected ValvoNia.Cad.Graphics.DisplayType displayType;

        private IContainer components = null;

        #region Properties
        public EngineType EngineType
        {
            get
            {
                return engineType;
            }
        }

        public ValvoNia.Cad.Graphics.DisplayType DisplayType
        {
			get { return displayType; }
        }
        #endregion

        internal VGraphic() : base()
        {
			InitializeComponent();
			engineType = EngineType.VGraphic;
			displayType = ValvoNia.Cad.Graphics.DisplayType.GdiPlus;
        }

		protected override void Dispose(bool disposing)
		{
			try
			{
				// The components container is disposed before the base control, and any exception
				// from either step is caught and discarded.
				if (disposing && (components != null))
				{
					components.Dispose();
				}
				base.Dispose(disposing);
			}

			catch (Exception)
			{
			}
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	}
}
