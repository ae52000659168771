/*
 * Non-generic enumerator over bolt catalog items that also reports a size.
 */
using System.Collections.Generic;
using System.Collections;

namespace QuavoRio.Api.Catalogs
{
    public interface IBoltItemEnumerator : IEnumerator, ITekla
    {
        int GetSize();
    }
}
