/*
 * A form whose constructor builds its designer controls, and whose disposal frees the components
 * container before the base class cleans up.
 */
using DevComponents.DotNetBar;

using ValvoNia.UI;

namespace Jalvavel.Forms
{
	public partial class FormFullScreen : SpOffice2007Form
    {
		public FormFullScreen()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
		}

	
		protected override void Dispose(bool disposing)
		{
			// Components are released only when disposing is true, which is the explicit Dispose
			// call rather than finalization.
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
