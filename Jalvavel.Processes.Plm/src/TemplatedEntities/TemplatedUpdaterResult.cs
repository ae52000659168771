/*
 * Carries the exceptions gathered during a templated update back to the caller.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.TemplatedEntities
{
    public class TemplatedUpdaterResult
    {
        private List<Exception> _exceptions;

        public List<Exception> Exceptions { get { return _exceptions; } protected set { _exceptions = value; } }

        public TemplatedUpdaterResult(List<Exception> exceptions)
        {
            // Stores the given list reference as it is, so a null argument leaves Exceptions null.
            Exceptions = exceptions;
        }
    }

}
