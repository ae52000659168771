using ValvoNia.Base;

namespace Jalvavel.RabbitMQ.Model
{

    /// <summary>
    /// Outcome reported for a command. Unknow is 0, so a default value reads as unknown.
    /// </summary>
    public enum MessageCommandStatus
    {
        Unknow=0,
        Ok=1,
        Error=2,
        Busy=3,
        // Other-version statuses of a bar CAM process reply that 023's interface service logs; own values (chosen).
        Timeout=4,
        Pending=5,
        End=6
    }
}
