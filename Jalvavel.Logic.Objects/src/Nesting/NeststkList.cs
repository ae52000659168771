/*
 * List<Neststk> that also satisfies INeststkList; it adds no behaviour or checks of its own.
 */
using ValvoNia.Base;
using System.Collections.Generic;

namespace Jalvavel.Logic.Objects.Nesting
{
    /// <summary>
    /// NeststkList interface.
    /// </summary>
    public interface INeststkList : IList<Neststk>
    {
    }

    public class NeststkList : List<Neststk>, INeststkList
    {
        public NeststkList()
            : base()
        {
        }
    }
}
