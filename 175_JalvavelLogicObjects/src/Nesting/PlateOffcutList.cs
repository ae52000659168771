using ValvoNia.Base;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Nesting
{
    public class PlateOffcutList : List<PlateOffcut>, IPlateOffcutList
    {
        public PlateOffcutList()
            : base()
        {
        }

        /// <summary>
        /// Copies the given items into a new list; later changes to the source are not seen.
        /// </summary>
        public PlateOffcutList(IEnumerable<PlateOffcut> enumerable)
            : base(enumerable)
        {
        }
    }
}
