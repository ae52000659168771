/*
 * Disposable Solrozo application contract that adds a single settable MaterialData property.
 */
using System;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.Base.Interfaces
{
    public interface IDocViewerApplication :IActcutBaseApplication, IDisposable
    {
        MaterialData MaterialData { get; set; }
    }
}
