/*
 * Base form that centres itself on its parent, uses the theme's form background colour, and
 * disposes its designer components along with itself.
 */
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.UI;

namespace Jalvavel.Forms
{
	public class SpForm : FormBase
	{
		System.ComponentModel.IContainer components;

		public SpForm()
		{
			InitializeComponent();
            this.StartPosition = FormStartPosition.CenterParent;
			this.BackColor = ValvoNia.UI.Variables.ColorTable.Form.BackColor;
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing) 
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpForm));
			this.SuspendLayout();
			// 
			// SpForm
			// 
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "SpForm";
			this.Text = "Ssia0000Form";
			this.ResumeLayout(false);

		}
	}
}
