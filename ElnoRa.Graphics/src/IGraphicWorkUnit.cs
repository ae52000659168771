using System;
using devDept.Geometry;
using Jalvavel.Graphics;
using ValvoNia.Cad;

namespace ElnoRa.Graphics
{
    /// <summary>
    /// A modeling job of a viewport, as the viewports call it: GraphicWorkUnit2D, GraphicWorkUnit3D and
    /// GraphicWorkUnitCAD implement it.
    /// </summary>
    public interface IGraphicWorkUnit : IDisposable
    {
        long ExecutionTime { get; }

        Exception Exception { get; }

        event EventHandler WorkUnitStarted;

        event EventHandler WorkUnitCompleted;

        event EventHandler WorkUnitCancelled;

        event EventHandler WorkUnitFailed;

        event EventHandler WorkUnitAborted;

        bool WorkAsync(GraphicsObject graphics, bool force = false);

        bool WorkSync(GraphicsObject graphics, bool force = false);

        void Clear(bool clearModel = false);

        void Abort();

        Transformation GetRevertedTransformation(ElementFace face, bool includeEntityTransform);
    }
}
