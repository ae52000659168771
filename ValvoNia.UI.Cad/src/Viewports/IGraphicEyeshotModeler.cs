/*
 * Adds work-unit handling to the Eyeshot viewport and modeler contracts. A modeler holds one
 * IGraphicWorkUnit, set with SetWorkUnit and released with DisposeWorkUnit, and attaches to or
 * detaches from its events with HandleWorkUnitEvents and UnhandleWorkUnitEvents. It declares
 * callbacks for six of the work unit's seven events, all but Loaded.
 */
using devDept.Eyeshot;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI.Cad.Engines;
using ValvoNia.UI.Cad.Events;
using ValvoNia.UI.Cad.Viewports.Eyeshot;
using ValvoNia.UI.Cad.WorkUnits;

namespace ValvoNia.UI.Cad.Viewports
{
    public interface IGraphicEyeshotModeler : IGraphicEyeshotViewport, IGraphicModeler
    {
        IGraphicWorkUnit WorkUnit { get; }

        void SetWorkUnit(IGraphicWorkUnit workUnit);

        void DisposeWorkUnit();

        void ReadWorkUnit();

        void HandleWorkUnitEvents();

        void UnhandleWorkUnitEvents();

        void WorkUnitStarted();

        void WorkUnitCompleted();

        void WorkUnitAborted();

        void WorkUnitCancelled();

        void WorkUnitFailed();

        void WorkUnitUpdated();

        /// <summary>
        /// The parameter is the Eyeshot library's own WorkUnit type, not IGraphicWorkUnit, so it is
        /// written with its full name.
        /// </summary>
        void StartWork(devDept.Eyeshot.WorkUnit workUnit);

        void DoWork(devDept.Eyeshot.WorkUnit workUnit);
    }
}
