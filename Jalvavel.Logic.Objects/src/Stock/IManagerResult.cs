using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Jalvavel.Logic.Objects.Stock
{
    /// <summary>
    /// Result of delete method 
    /// </summary>
    public interface IManagerResult
    {
        /// <summary>
        /// All logical objects ids 
        /// </summary>
        HashSet<int> AllIdList { get; set; }

        /// <summary>
        /// How many logical objects was deleted if there is no problem
        /// </summary>
        int DeletedCount { get; set; }
    }
}
