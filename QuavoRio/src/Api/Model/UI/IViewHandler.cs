/*
 * Gives the active view and enumerators over all, permanent, selected, temporary and visible
 * views. It also shows, hides or redraws one view, and SetRepresentation takes a representation
 * name as a string.
 */
namespace QuavoRio.Api.Model.UI;

/// <summary>
/// Wrapper over Tekla.Structures.Model.UI.ViewHandler
/// </summary>
public interface IViewHandler : ITekla
{
    IView GetActiveView();

    IModelViewEnumerator GetAllViews();

    IModelViewEnumerator GetPermanentViews();

    IModelViewEnumerator GetSelectedViews();

    IModelViewEnumerator GetTemporaryViews();

    IModelViewEnumerator GetVisibleViews();

    bool HideView(IView V);

    bool RedrawView(IView V);

    bool SetRepresentation(string Representation);

    bool ShowView(IView V);
}
