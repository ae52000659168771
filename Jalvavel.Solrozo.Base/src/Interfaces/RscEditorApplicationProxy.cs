/*
 * Wraps an IRscEditorApplication in the EventProxy base and adds no events or members of its own.
 */
using System;


namespace Jalvavel.Solrozo.Base.Interfaces {
  public class RscEditorApplicationProxy : EventProxy<IRscEditorApplication>, IDisposable {
    public RscEditorApplicationProxy(IRscEditorApplication obj)
       : base(obj)
    {

    }
  }
}
