using System.Collections;
using System.Collections.Generic;

namespace QuavoRio.Api.Filtering
{
    /// <summary>
    /// The list is made of binary filter items that are combined by operators.
    /// </summary>
    public interface IBinaryFilterExpressionCollection : IFilterExpression, IExpression, ITekla, IList<IBinaryFilterExpressionItem>, ICollection<IBinaryFilterExpressionItem>, IEnumerable<IBinaryFilterExpressionItem>, IEnumerable
    {
        /// <summary>
        /// IsSynchronized and SyncRoot are redeclared here because IList&lt;T&gt; does not include
        /// them.
        /// </summary>
        bool IsSynchronized { get; }
        object SyncRoot { get; }
        /// <summary>
        /// Gets the first object of the collection or null
        /// </summary>
        /// <returns>First object or null</returns>
        IBinaryFilterExpressionItem GetFirst();
        /// <summary>
        /// GetLast may return null when the list is empty, in the same way as GetFirst.
        /// </summary>
        IBinaryFilterExpressionItem GetLast();
        /// <summary>
        /// IsFirst and IsLast test an item's position within this collection.
        /// </summary>
        bool IsFirst(IBinaryFilterExpressionItem BinaryFilterExpressionItem);
        bool IsLast(IBinaryFilterExpressionItem BinaryFilterExpressionItem);
    }
}
