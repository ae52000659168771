/*
 * List<PlateOffcut> exposed as IPlateOffcutList, adding no behaviour of its own.
 */
using ValvoNia.Base;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Nesting
{
    /// <summary>
    /// PlateOffcutList interface.
    /// </summary>
    public interface IPlateOffcutList : IList<PlateOffcut>
    {
    }

    public class PlateOffcutList : List<PlateOffcut>, IPlateOffcutList
    {
        public PlateOffcutList()
            : base()
        {
        }

        /// <summary>
        /// Copies the items of the given sequence in enumeration order; passing null throws
        /// ArgumentNullException from the List constructor.
        /// </summary>
        public PlateOffcutList(IEnumerable<PlateOffcut> enumerable)
            : base(enumerable)
        {
        }
    }
}
