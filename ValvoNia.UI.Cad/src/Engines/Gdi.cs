/*
 * Abstract PictureBox-based base for the GDI engine, exposed through IGraphicEngine. The
 * constructor creates the components container and fixes the engine type to GDI and the display
 * type to GdiPlus, both readable only through properties.
 */
using devDept.Eyeshot.Control;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValvoNia.UI.Cad.Engines
{
    public abstract class Gdi : PictureBox, IGraphicEngine
    {
        protected EngineType engineType;

        /// <summary>
        /// Private, unlike the other fields, so subclasses cannot change the display type after
        /// construction.
        /// </summary>
        ValvoNia.Cad.Graphics.DisplayType displayType;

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

		internal Gdi()
            : base()
        {
			InitializeComponent();
            engineType = EngineType.GDI;
            displayType = ValvoNia.Cad.Graphics.DisplayType.GdiPlus;
        }

		protected override void Dispose(bool disposing)
		{
			try
			{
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
