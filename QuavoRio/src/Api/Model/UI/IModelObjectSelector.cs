/*
 * Reads the objects selected in the user interface and sets a selection from an ArrayList.
 */
using System.Collections;

namespace QuavoRio.Api.Model.UI;

/// <summary>
/// Wrapper to Tekla.Structures.Model.UI.ModelObjectSelector
/// </summary>
public interface IModelObjectSelector : ITekla
{
    IModelObjectEnumerator GetSelectedObjects();

    bool Select(ArrayList ModelObjects);
}
