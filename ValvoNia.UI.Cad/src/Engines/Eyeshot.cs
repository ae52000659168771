/*
 * Abstract base for rendering controls built on the Eyeshot Design control and exposed through
 * IGraphicEngine. Its constructor calls the Eyeshot license helper, creates the components
 * container, and fixes the engine and display type, which callers read through read-only
 * properties.
 */
using devDept.Geometry;
using System.ComponentModel;
using devDept.Graphics;
using System;
using System.Windows.Forms;
using devDept.Eyeshot.Translators;

namespace ValvoNia.UI.Cad.Engines
{
    public abstract class Eyeshot : devDept.Eyeshot.Control.Design, IGraphicEngine
    {
        protected EngineType engineType;

        protected ValvoNia.Cad.Graphics.DisplayType displayType;

		IContainer components = default(IContainer);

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

		internal Eyeshot()
            : base()
        {
			// Runs after the base Design constructor has finished but before any subclass
			// constructor body.
			ValvoNia.Cad.Graphics.EyeshotHelper.UnlockLicense();

			InitializeComponent();
            engineType = EngineType.Eyeshot;
            displayType = ValvoNia.Cad.Graphics.DisplayType.Eyeshot;
        }

		protected override void Dispose(bool disposing)
		{
			try
			{
				// The base control is disposed before the components container, and any exception
				// from either step is caught and discarded.
				base.Dispose(disposing);
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}

			catch (Exception)
			{
			}
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		#endregion
	}
}
