/*
 * Exposes a single Load call that takes no arguments and returns nothing.
 */
namespace Jalvavel.Logic.Objects.Providers {
	public interface IProviderModule {
		void Load();
	}
}
