/*
 * Signals a user-cancelled startup, which the caller handles by closing quietly.
 */
using System;
namespace Jalvavel.WorkshopDisplay
{
    internal class SpStartCanceledException : ApplicationException
    {
        public SpStartCanceledException(string mes) : base(mes) { }
    }
}
