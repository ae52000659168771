/*
 * Extends the viewport contract with modeling: it takes GraphicsData in, exposes a ModelerStatus,
 * aborting and modeling flags and a GraphicException, and declares start, run, end, abort and
 * reset calls.
 */
using ValvoNia.Cad.Graphics;
using ValvoNia.UI.Cad.Engines;
using ValvoNia.UI.Cad.Events;

namespace ValvoNia.UI.Cad.Viewports
{
    public interface IGraphicModeler : IGraphicViewport
    {
        GraphicsData Data { get; }

        ModelerStatus Status { get; }

        bool IsAborting { get; }

        bool IsModeling { get; }

        GraphicException Exception { get; }

        /// <summary>
        /// Overloads IGraphicViewport's UpdateViewport(bool, bool); this version takes the data
        /// instead.
        /// </summary>
        void UpdateViewport(GraphicsData data);

        void SetData(GraphicsData data, bool update = true);

        void StartModeler();

        void EndModeler();

        void RunModeler();

        void AbortModeler();

        void ResetModeler();
    }
}
