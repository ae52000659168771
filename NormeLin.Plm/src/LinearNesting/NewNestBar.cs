/*
 * Pairs an existing nest bar row with a new one; both rows are fixed at construction and exposed
 * read-only.
 */
using NormeLin.Plm.NestBar;

namespace NormeLin.Plm.LinearNesting
{
    class NewNestBar
    {
        private NestBar_Row _nestBarRow;
        private NestBar_Row _newNestBarRow;
        public NestBar_Row NestBarRow { get => _nestBarRow; }
        public NestBar_Row NewNestBarRow { get => _newNestBarRow; }

        public NewNestBar(NestBar_Row barinit, NestBar_Row newbar)
        {
            _nestBarRow = barinit;
            _newNestBarRow = newbar;
        }
    }
}
