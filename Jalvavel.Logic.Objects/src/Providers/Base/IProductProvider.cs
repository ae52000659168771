/*
 * Reads all products, or those in a set of ids, with a second id-set method named for weight use.
 */
using System.Collections.Generic;
using Jalvavel.Logic.Objects.Base;

namespace Jalvavel.Logic.Objects.Providers.Base {
	public interface IProductProvider {
		List<IProduct> GetProductByIds(HashSet<int> productIds);
		List<IProduct> GetProductByIdsForWeight(HashSet<int> productIds);
		List<IProduct> GetAllProducts();
	}
}
