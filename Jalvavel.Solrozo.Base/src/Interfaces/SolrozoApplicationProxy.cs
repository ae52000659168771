/*
 * Gives each application interface its own concrete, non-generic proxy type built on the generic
 * exit-event proxy. The classes add no behavior: each constructor passes the object straight to
 * the base, which subscribes to its Exited event.
 */
using Jalvavel.Solrozo.Base.Interfaces.Palletizing;
using System;

namespace Jalvavel.Solrozo.Base.Interfaces
{
    public class RunBasicApplicationProxy : EventProxy<IRunBasicApplication>
    {
        public RunBasicApplicationProxy(IRunBasicApplication obj) : base(obj)
        {
        }
    }

    /// <summary>
    /// Declaring IDisposable here maps the interface onto the public Dispose inherited from
    /// EventProxy, which does not itself implement IDisposable. As a result, this proxy and the
    /// ones below can be used in a using statement.
    /// </summary>
    public class NesterApplicationProxy : EventProxy<INesterApplication>, IDisposable
    {
        public NesterApplicationProxy(INesterApplication obj) : base(obj)
        {
        }
    }

    public class PathFinderApplicationProxy : EventProxy<IPathFinderApplication>, IDisposable
    {
        public PathFinderApplicationProxy(IPathFinderApplication obj) : base(obj)
        {
        }
    }

    public class DocViewerApplicationProxy : EventProxy<IDocViewerApplication>, IDisposable
    {
        public DocViewerApplicationProxy(IDocViewerApplication obj) : base(obj)
        {
        }
    }

    public class DatabaseManagerApplicationProxy : EventProxy<IDatabaseManagerApplication>, IDisposable
    {
        public DatabaseManagerApplicationProxy(IDatabaseManagerApplication obj) : base(obj)
        {
        }
    }

    public class TubeApplicationProxy : EventProxy<ITubeApplication>, IDisposable
    {
        public TubeApplicationProxy(ITubeApplication obj) : base(obj)
        {
        }
    }
}
