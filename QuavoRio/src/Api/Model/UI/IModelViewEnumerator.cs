/*
 * Enumerates model views non-generically and exposes their count.
 */
using System.Collections;

namespace QuavoRio.Api.Model.UI;

public interface IModelViewEnumerator : IEnumerator, ITekla
{
    int Count { get; }
}
