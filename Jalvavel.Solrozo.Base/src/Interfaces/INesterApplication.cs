/*
 * Disposable application contract holding MaterialData, with settable flags for 3D cutting and for
 * a modified nesting.
 */
using System;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.Base.Interfaces
{
    public interface INesterApplication : IActcutBaseApplication, IDisposable
    {
        MaterialData MaterialData { get; set; }
        bool Is3DCutting { get; set; }
        bool IsNestingModified { get; set; }

    }
}
