/*
 * Relays the six pipeline events of a wrapped IAgiApplication through events of its own, passing
 * the same arguments on. The constructor subscribes a forwarding method to each event of Obj. Each
 * forwarding method raises the matching proxy event only when it has listeners. Dispose detaches
 * the same six methods before the base disposal, so the wrapped object stops calling into the
 * proxy.
 */
using Jalvavel.Solrozo.Base.Model;
using System;

namespace Jalvavel.Solrozo.Base.Interfaces
{
    public class AgiApplicationProxy : EventProxy<IAgiApplication>, IDisposable
    {
        public event AgiFileEventHandler AgiFileCreated;
        public event AgiFileExEventHandler AgiFileRead;
        public event AgiFileEventHandler BeforeOptimize;
        public event AgiFileEventHandler OptimizeCompleted;
        public event AgiFileEventHandler BeforePathFinder;
        public event AgiFileEventHandler PathFinderCompleted;

        public AgiApplicationProxy(IAgiApplication obj) : base(obj)
        {
            // Obj is used here without a null check, so it must be non-null. Listeners added to
            // the proxy later still get events, because each forwarding method reads the proxy
            // event when it is raised.
            Obj.AgiFileCreated += OnAgiFileCreated;
            Obj.AgiFileRead += OnAgiFileRead;
            Obj.BeforeOptimize += OnBeforeOptimize;
            Obj.OptimizeCompleted += OnOptimizeCompleted;
            Obj.BeforePathFinder += OnBeforePathFinder;
            Obj.PathFinderCompleted += OnPathFinderCompleted;
        }

        public void OnAgiFileCreated(string agiFilePath, MaterialData materialData)
        {
            // Copying the delegate to a local before the null check means that if the last
            // listener unsubscribes between the check and the call, no null delegate is invoked.
            // The other forwarding methods repeat this pattern.
            AgiFileEventHandler handle = AgiFileCreated;
            if (handle == null)
                return;
            handle(agiFilePath, materialData);
        }

        public void OnAgiFileRead(string agiFilePath, MaterialData materialData, System.Collections.Generic.List<PlateNesting> plateNestings)
        {
            AgiFileExEventHandler handle = AgiFileRead;
            if (handle == null)
                return;
            // The plate nesting list is passed by reference, so listeners see and can change the
            // caller's list.
            handle(agiFilePath, materialData, plateNestings);
        }

        public void OnBeforeOptimize(string agiFilePath, MaterialData materialData)
        {
            AgiFileEventHandler handle = BeforeOptimize;
            if (handle == null)
                return;
            handle(agiFilePath, materialData);
        }

        public void OnOptimizeCompleted(string agiFilePath, MaterialData materialData)
        {
            AgiFileEventHandler handle = OptimizeCompleted;
            if (handle == null)
                return;
            handle(agiFilePath, materialData);
        }

        public void OnBeforePathFinder(string agiFilePath, MaterialData materialData)
        {
            AgiFileEventHandler handle = BeforePathFinder;
            if (handle == null)
                return;
            handle(agiFilePath, materialData);
        }

        public void OnPathFinderCompleted(string agiFilePath, MaterialData materialData)
        {
            AgiFileEventHandler handle = PathFinderCompleted;
            if (handle == null)
                return;
            handle(agiFilePath, materialData);
        }

        public new void Dispose()
        {

            if (Obj != null)
            {

                // Removing exactly the handlers added in the constructor drops Obj's references to
                // this proxy.
                Obj.AgiFileCreated -= OnAgiFileCreated;
                Obj.AgiFileRead -= OnAgiFileRead;
                Obj.BeforeOptimize -= OnBeforeOptimize;
                Obj.OptimizeCompleted -= OnOptimizeCompleted;
                Obj.BeforePathFinder -= OnBeforePathFinder;
                Obj.PathFinderCompleted -= OnPathFinderCompleted;
            }
            base.Dispose();
        }
    }
}
