/*
 * Provides the base for modelling processes that compute a single number for a CAM item.
 * ReadParams takes the item, the options and a value from the argument list, and UpdateParams
 * returns value as the run result. ReadOptions supplies default options when none were passed. The
 * brepModeling flag chooses between the base preview controls and a separate boundary-model
 * preview control.
 */
using System.Collections.Generic;
using System.Drawing;
using ElnoRa.Graphics;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Options;
using ValvoNia.UI.Cad.Preview;
using Jalvavel.Processes;
using Jalvavel.Graphics;
using System.Windows.Forms;

namespace ValvoNia.Services.Cad.Modeler
{
	internal abstract class ModelDataComputer<T> : Modelling3DProcess<T>
		where T : ICam3DItem
	{
		/* Protected Fields */
		protected ModelDataComputerOptions options;
		/// <summary>
		/// Returned as the run result by UpdateParams.
		/// </summary>
		protected double value;
		protected bool brepModeling;

		/* Public Properties */
		public ModelDataComputerOptions Options
		{
			get { return options; }
			set { options = value; }
		}
  
		/* Constructors */
		public ModelDataComputer(bool brepModeling)
			: base(brepModeling)
		{
			this.brepModeling = brepModeling;
		}

		/* Public Methods */
		public override void Dispose()
		{
			if (options != null) options = null;
			base.Dispose();
		}

		protected virtual void ReadOptions()
		{
			if (options == null)
			{ 
				options = new ModelDataComputerOptions();
			}
		}

		protected override void ReadParams(RunParam<object, object> param)
		{
			if (param != null)
			{
				if (param.Args != null)
				{
					// Arguments are matched by type, so a later argument of the same type
					// overwrites an earlier one; Args that are not a list are ignored.
					if (param.Args is List<object>)
					{
						foreach (object arg in (List<object>)param.Args)
						{
							if (arg is double) value = (double)arg;
							else if (arg is ModelDataComputerOptions) options = arg as ModelDataComputerOptions;
							else if (arg is T) row = (T)arg;
						}
					}
				}
			}
		}

		protected override void UpdateParams(RunParam<object, object> param)
		{
			if (param != null)
			{
				param.Result = value;
			}
		}

		protected override void BuildPreviewControls()
		{
			if (!brepModeling) base.BuildPreviewControls();
		    else
		    {
			    // The boundary-model preview runs synchronously with hardware acceleration off,
			    // and it is initialised and created before it is given a fixed 300 by 300 size.
			    brepPreviewControl = new PreviewControl(ResourceStrings.GetString(15837));
			    if (brepPreviewControl != null)
			    {
				    brepPreviewControl.ControlOptions.WorkAsync = false;
				    brepPreviewControl.GraphicsOptions.ForceHardwareAcceleration = false;
				    brepPreviewControl.GraphicsOptions.UseHardwardAcceleration = false;
				    brepPreviewControl.Initialize();
				    brepPreviewControl.CreateControl();
				    brepPreviewControl.Size = new Size(300, 300);
			    }
		    }
		}
	}
}
