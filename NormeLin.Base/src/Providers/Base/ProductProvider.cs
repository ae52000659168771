/*
 * Returns products as IProduct lists: each method fetches rows through Product_Factory on the
 * provider's Connection and converts them with ProductMapper.ToPocoList.
 */
using NormeLin.Base.Providers.Mappers.Base;
using NormeLin.Base.Product;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Providers.Base;
using System.Collections.Generic;

namespace NormeLin.Base.Providers.Base
{
    internal class ProductProvider : ProviderBase, IProductProvider
    {
        public ProductProvider(IDbParams dbParams) : base(dbParams)
        {
        }

        public List<IProduct> GetProductByIds(HashSet<int> productIds)
        {
            return ProductMapper.ToPocoList(Product_Factory.GetByIds(productIds, Connection));
        }

        public List<IProduct> GetProductByIdsForWeight(HashSet<int> productIds)
        {
            // Same as GetProductByIds, but the rows are loaded through
            // Product_Factory.GetByIdsForWeight.
            return ProductMapper.ToPocoList(Product_Factory.GetByIdsForWeight(productIds, Connection));
        }

        public List<IProduct> GetAllProducts()
        {
            // There is no filter: every product returned by the factory's GetAll is mapped.
            return ProductMapper.ToPocoList(Product_Factory.GetAll(Connection));
        }
    }
}
