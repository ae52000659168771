using System.ComponentModel;
using devDept.Geometry;

namespace ElnoRa.Graphics
{
    /// <summary>
    /// Drafting in a viewport: the draft command and the points picked (ViewportEyeshot implements
    /// it explicitly).
    /// </summary>
    public interface IGraphicDraft
    {
        void EnableDraft(DraftMode draftMode);

        BindingList<Point3D> GetPointList();

        // The draft events that ViewportEyeshot raises under its "IGraphicDraft Members" region (053's drafter screen
        // listens to them through this interface).
        event GraphicDraftValidatingHandleEvent DraftValidated;

        event DraftModeCancelledHandleEvent DraftModeCancelled;

        event System.EventHandler EntitiesDeleted;
    }
}
