/*
 * Holds a Nestdet_Row passed in at construction, exposed as a public field for the caller to read.
 */
using NormeLin.Plm.Nestdet;

namespace Jalvavel.Processes.Plm.Nesting
{
    public class AddAdditionalQtyProcessResult
    {
        public Nestdet_Row NestdetCreated;

        public AddAdditionalQtyProcessResult(Nestdet_Row nestdetCreated)
        {
            NestdetCreated = nestdetCreated;
        }
    }
}
