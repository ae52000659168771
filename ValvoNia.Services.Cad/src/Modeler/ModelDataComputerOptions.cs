/*
 * Carries the settings for a model data computation: which data to compute, how the profile is
 * modelled, whether boundary modelling is used, and optional viewport options.
 */
using ValvoNia.Cad.Graphics.Options;

namespace ValvoNia.Services.Cad.Modeler
{
	internal class ModelDataComputerOptions
	{
		/* Private Fields */
		private ModelComputationData data;
		private ModelComputationProfileModelling profile;
		private bool brepModeling;
		private ValvoNia.Cad.Graphics.Options.ViewportOptions viewportOptions;
        
		/* Public Properties */
		public ModelComputationData Data
		{
			get { return data; }
			set { data = value; }
		}

		public ModelComputationProfileModelling Profile
		{
			get { return profile; }
			set { profile = value; }
		}

		public bool BrepModeling
		{
			get { return brepModeling; }
			set { brepModeling = value; }
		}

		public ValvoNia.Cad.Graphics.Options.ViewportOptions ViewportOptions
		{
			get { return viewportOptions; }
			set { viewportOptions = value; }
		}

		/* Constructors */
		public ModelDataComputerOptions()
		{
			// Defaults are net volume on the real profile, no boundary modelling and no viewport
			// options; ReadOptions uses these when no options were passed.
			data = ModelComputationData.NetVolume;
			profile = ModelComputationProfileModelling.Real;
			brepModeling = false;
			viewportOptions = null;
		}
	}
}
