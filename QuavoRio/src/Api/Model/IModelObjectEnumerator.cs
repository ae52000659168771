/*
 * Extends the non-generic IEnumerator over model objects with a size query, a self-enumerator and
 * a SelectInstances switch.
 */
using System.Collections;

namespace QuavoRio.Api.Model;

/// <summary>
/// Wrapper over Tekla.Structures.Model.ModelObjectEnumerator
/// </summary>
public interface IModelObjectEnumerator : IEnumerator, ITekla
{
    bool SelectInstances { get;set;}

    IEnumerator GetEnumerator();

    int GetSize();
}
