/*
 * Combinable update-error flags; None (zero) means no error is set.
 */
using System;

namespace Jalvavel.RabbitMQ.Model.Feedback
{
    [Flags]
    public enum UpdateError : int
    {
        None = 0,
        Alarm = 1,
    }
}
