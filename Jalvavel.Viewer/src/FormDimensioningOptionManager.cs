/*
 * Runs the dimensioning options dialog. On load it reads the viewer settings from the config file
 * and copies the dimension colors, the snap, plane and XYZ display flags, the unit and the decimal
 * counts into a new options object. That object is then handed to the form's dimensioning control.
 * When OK is clicked, the same fields are copied back into the viewer settings, which are saved to
 * the config file before the dialog is closed. Load must run before OK is handled, because the
 * click handler reads the object that Load creates.
 */
using ElnoRa;
using ElnoRa.Graphics;
using ValvoNia.Base;
using Jalvavel.Fnc;
using VelviLor;
using ValvoNia.UI;
using Jalvavel.Forms;
using Jalvavel.Viewer;
using devDept.Eyeshot.Translators;
using System;
using Variables = ValvoNia.Base.Variables;

namespace Jalvavel.Viewer
{
	public sealed class FormDimensioningOptionManager : FormBaseDialogManager<FormDimensioningOptions>
	{
		#region Instance Variables

		/// <summary>
		/// Holds the values shown in the dialog; it is null until Load runs and is replaced on each
		/// Load.
		/// </summary>
		private ElnoRa.Graphics.Options.DimensioningOptions mDimensioningOptions;
		/// <summary>
		/// Settings that are loaded from and saved to the config file; this one instance is created
		/// with the manager and reused on every Load.
		/// </summary>
		private ViewerOptions mViewerOptions = new ViewerOptions();

		#endregion Instance Variables

		#region Constructors

		public FormDimensioningOptionManager()
		{
		}

		#endregion Constructors

		#region Type Properties

		/// <summary>
		/// Returns the options object built by Load, or null before Load has run.
		/// </summary>
		public ElnoRa.Graphics.Options.DimensioningOptions DimensioningOptions
		{
			get { return mDimensioningOptions; }
		} 

		#endregion Type Properties

		#region Instance Methods

		protected override void HandleEvents()
		{
			base.HandleEvents();
			// The OK handler is added after the base wiring and removed in UnhandleEvents, so each
			// subscription is paired with a removal.
			this.Form.btnOk.Click += this.btnOk_Click;
		}

		protected override void UnhandleEvents()
		{
			base.UnhandleEvents();
			this.Form.btnOk.Click -= this.btnOk_Click;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			#region Dirty Hack---> We change the Result but we need to close the form manually later 

			// The result is set to OK before the settings are copied and saved; the dialog is
			// closed explicitly at the end of this handler.
			this.Form.DialogResult = System.Windows.Forms.DialogResult.OK;

			#endregion Dirty Hack---> We change the Result but we need to close the form manually later

			this.mViewerOptions.DimensioningOptions.ColorAngularDark = this.mDimensioningOptions.ColorAngularDark;
			this.mViewerOptions.DimensioningOptions.ColorRadialDark = this.mDimensioningOptions.ColorRadialDark;
			this.mViewerOptions.DimensioningOptions.ColorLinearDark = this.mDimensioningOptions.ColorLinearDark;
			this.mViewerOptions.DimensioningOptions.ColorAngular = this.mDimensioningOptions.ColorAngular;
			this.mViewerOptions.DimensioningOptions.ColorRadial = this.mDimensioningOptions.ColorRadial;
			this.mViewerOptions.DimensioningOptions.ColorLinear = this.mDimensioningOptions.ColorLinear;
			this.mViewerOptions.DimensioningOptions.DisplayLocationSnap = this.mDimensioningOptions.DisplayLocationSnap;
			this.mViewerOptions.DimensioningOptions.ShowPlanes = this.mDimensioningOptions.ShowPlanes;
			this.mViewerOptions.DimensioningOptions.DisplayXyz = this.mDimensioningOptions.DisplayXyz;
			// Unit lives on the viewer settings themselves, not on their dimensioning options; the
			// property returns the same field as the other lines.
			this.mViewerOptions.Unit = this.DimensioningOptions.Unit;
			this.mViewerOptions.DimensioningOptions.DecimalLinear = this.mDimensioningOptions.DecimalLinear;
			this.mViewerOptions.DimensioningOptions.DecimalAngular = this.mDimensioningOptions.DecimalAngular;
			this.mViewerOptions.DimensioningOptions.DecimalRadial = this.mDimensioningOptions.DecimalRadial;
			this.mViewerOptions.SaveToConfigFile();
			this.Close();
		}

		public override void Load()
		{
			base.Load();
			// Each Load starts from a new object filled from the file, so edits from an earlier
			// showing that were not confirmed with OK do not carry over.
			this.mDimensioningOptions = new ElnoRa.Graphics.Options.DimensioningOptions();
            this.mViewerOptions.LoadFromConfigFile();
            this.mDimensioningOptions.ColorAngularDark = this.mViewerOptions.DimensioningOptions.ColorAngularDark;
            this.mDimensioningOptions.ColorRadialDark = this.mViewerOptions.DimensioningOptions.ColorRadialDark;
            this.mDimensioningOptions.ColorLinearDark = this.mViewerOptions.DimensioningOptions.ColorLinearDark;
            this.mDimensioningOptions.ColorAngular = this.mViewerOptions.DimensioningOptions.ColorAngular;
            this.mDimensioningOptions.ColorRadial = this.mViewerOptions.DimensioningOptions.ColorRadial;
            this.mDimensioningOptions.ColorLinear = this.mViewerOptions.DimensioningOptions.ColorLinear;
			this.mDimensioningOptions.DisplayLocationSnap = this.mViewerOptions.DimensioningOptions.DisplayLocationSnap;
            this.mDimensioningOptions.ShowPlanes = this.mViewerOptions.DimensioningOptions.ShowPlanes;
            this.mDimensioningOptions.DisplayXyz = this.mViewerOptions.DimensioningOptions.DisplayXyz;
            this.mDimensioningOptions.Unit = this.mViewerOptions.Unit;
			this.mDimensioningOptions.DecimalLinear = this.mViewerOptions.DimensioningOptions.DecimalLinear;
			this.mDimensioningOptions.DecimalAngular = this.mViewerOptions.DimensioningOptions.DecimalAngular;
			this.mDimensioningOptions.DecimalRadial = this.mViewerOptions.DimensioningOptions.DecimalRadial;
			this.Form.dimensioningOptions.DimensioningOptionsValue = this.mDimensioningOptions;

            // Outside debug-tech mode the show-planes label and checkbox are hidden. The flag on
            // the manager's object is then cleared after the object was handed to the form, so an
            // OK click copies false back into the settings.
            if (false == Variables.IsModeDebugTech)
            {
                this.Form.dimensioningOptions.labelShowPlanes.Hide();
                this.Form.dimensioningOptions.checkBoxShowPlanes.Hide();
                this.mDimensioningOptions.ShowPlanes = false;
            }
		}

		#endregion Instance Methods
	}
}
