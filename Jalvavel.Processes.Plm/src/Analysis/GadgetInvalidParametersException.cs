/*
 * Defines an ApplicationException that hands its message to the base unchanged.
 */
using System;

namespace Jalvavel.Processes.Plm.Analysis
{
    public class GadgetInvalidParametersException : ApplicationException
    {
        public GadgetInvalidParametersException(string message) : base(message)
        {
        }
    }
}
