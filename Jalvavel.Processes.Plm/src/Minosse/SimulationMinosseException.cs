/*
 * Exception whose Message and MessageTitle come from abc.lch with fixed numeric keys, whatever
 * text it was built with, while its Type is always Error.
 */
using Core = ValvoNia;
using System;
using ValvoNia.Base.Exceptions;
using NormeLin;
using Jalvavel.Processes.Base;

namespace Jalvavel.Processes.Plm.Minosse
{
#region CUSTOM EXCEPTIONS

/// <summary>
  ///   Eccezione Processo Minosse
  /// </summary>
  public class SimulationMinosseException : Core.Base.Exceptions.BaseException {
    /// <summary>
    /// Set only by the constructor and never passed to the base class, so the caller's text is
    /// returned only through MessageDetail.
    /// </summary>
    private string messageDetail;

    public override string Message {
      get {
        return abc.lch(56702);
      }
    }

    public override string MessageDetail {
      get {
        return this.messageDetail;
      }
    }

    public override string MessageTitle {
      get {
        return abc.lch(56582);
      }
    }

    public override Core.Base.Exceptions.ExceptionType Type {
      get {
        return Core.Base.Exceptions.ExceptionType.Error;
      }
    }

    public SimulationMinosseException(string message) {
      this.messageDetail = message;
    }
  }

  #endregion
  
}
