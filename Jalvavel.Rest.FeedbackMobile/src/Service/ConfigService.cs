/*
 * Returns the PLM version string by delegating to a ConfigRepository created in the constructor,
 * with no caching or transformation.
 */
namespace Jalvavel.Rest.FeedbackMobile.Service
{
	using ValvoNia.Base.Enums;
	using Jalvavel.Rest.FeedbackMobile.Repository;
	using ValvoNia.Base;
	public class ConfigService
	{
		private ConfigRepository configRepository;

		public ConfigService()
		{
			configRepository = new ConfigRepository();
		}

		public string GetPlmVersion()
		{
			return configRepository.GetPlmVersion();
		}
	}
}
