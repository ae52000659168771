/*
 * Describes one modeling job bound to an Eyeshot modeler and viewport. It takes GraphicsData
 * through WorkAsync, WorkSync or Work, the last of which takes an isASync flag. It reports through
 * seven events, started, loaded, updated, completed, cancelled, failed and aborted, each paired
 * with an On method of the same name, and it exposes its data, exception and execution time.
 */
using ValvoNia.Cad.Graphics;
using ValvoNia.UI.Cad.Viewports;
using System;

namespace ValvoNia.UI.Cad.WorkUnits
{
    public interface IGraphicWorkUnit : IDisposable
    {
        long ExecutionTime { get; }

        Exception Exception { get; }

        IGraphicEyeshotModeler Modeler { get; }

        Viewports.Eyeshot.ViewportEyeshot Viewport { get; }

        GraphicsData Data { get; }

        event EventHandler WorkUnitCompleted;

        event EventHandler WorkUnitCancelled;

        event EventHandler WorkUnitFailed;

        event EventHandler WorkUnitAborted;

        event EventHandler WorkUnitStarted;

        event EventHandler WorkUnitLoaded;

        event EventHandler WorkUnitUpdated;

        bool WorkAsync(GraphicsData data, bool force = false);

        bool WorkSync(GraphicsData data, bool force = false);

        /// <summary>
        /// Work defaults to synchronous, since both isASync and force default to false.
        /// </summary>
        bool Work(GraphicsData data, bool isASync = false, bool force = false);

        bool IsCanceled();

        bool HasDataChanged(GraphicsData data);

        void RunLoading();

        void RunModelling();

        void UpdateViewport();

        void Clear(bool clearData = false);

        void Abort();

        void OnStarted();

        void OnLoaded();

        void OnUpdated();

        void OnCompleted();

        void OnAborted();

        void OnCancelled();

        void OnFailed();
    }
}
