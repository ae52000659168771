/*
 * Defines three work-unit contracts that build on one another, all disposable. The base Run takes
 * untyped object arguments; the first generic level adds a Run overload typed on TArgs, and the
 * second returns TResult.
 */
using System;
using Jalvavel.Logic.Objects.WorkUnit;

namespace Jalvavel.Logic.Services.WorkUnit
{
    public interface IWorkUnit : IDisposable
    {
        Guid TypeGuid { get; }
        string TypeLabel { get; }
        WorkUnitProgressMode ProgressMode { get; }
        object Run(IWorkUnitRunningContext progressContext, object args);
    }


    public interface IWorkUnit<TArgs> : IWorkUnit
        where TArgs : IWorkUnitArgs
    {
        object Run(IWorkUnitRunningContext progressContext, TArgs args);
    }

    
    public interface IWorkUnit<TArgs, TResult> : IWorkUnit<TArgs>
        where TArgs : IWorkUnitArgs
    {
        /// <summary>
        /// The new modifier hides the inherited object-returning Run, which has the same
        /// parameters, so implementers must supply both methods.
        /// </summary>
        new TResult Run(IWorkUnitRunningContext progressContext, TArgs args);
    }

}
