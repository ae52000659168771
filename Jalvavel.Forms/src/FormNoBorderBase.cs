using ValvoNia.UI;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jalvavel.Forms
{
	/// <summary>
	/// Représente un formulaire sans bord.
	/// </summary>
	public class FormNoBorderBase : Form
	{
		/// <summary>
		/// Eléments de dimensionnement de l'écran.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new AutoScaleMode AutoScaleMode => base.AutoScaleMode;

		/// <summary>
		/// Eléments de dimensionnement de l'écran.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new System.Drawing.SizeF AutoScaleDimensions => base.AutoScaleDimensions;

		/// <summary>
		/// Constructeur de la classe.
		/// </summary>
		public FormNoBorderBase()
		{
			// In the designer the style must be initialised here, since the running program is not
			// there to do it.
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime || DesignMode)
			{
				ValvoNia.UI.Variables.InitStyle();
			}
			// Layout stays suspended from construction until the handle exists, so scaling
			// settings are applied in one pass.
			BeginScaleForm();
		}

		/// <summary>
		/// Intercepte la création du formulaire.
		/// </summary>
		/// <param name="e">Evenements.</param>
		protected override void OnHandleCreated(EventArgs e)
		{
			EndScaleForm();
			base.OnHandleCreated(e);
		}

		/// <summary>
		/// Prépare le formulaire pour le dimensionnement.
		/// </summary>
		protected void BeginScaleForm()
		{
			SuspendLayout();
		}

		/// <summary>
		/// Ferme l'opération de dimensionnement du formulaire.
		/// </summary>
		protected void EndScaleForm()
		{
			// Scaling is fixed to a 96 DPI design base; on a 144 DPI screen controls grow by 1.5.
			base.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			base.AutoScaleMode = AutoScaleMode.Dpi;
			// Pairs with the SuspendLayout in BeginScaleForm; calling it twice would unbalance the
			// layout count.
			ResumeLayout(false);
		}
	}
}
