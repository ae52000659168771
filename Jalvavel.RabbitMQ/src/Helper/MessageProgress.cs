/*
 * Carries one message's progress: completion flag and percent done.
 */
using System;

namespace Jalvavel.RabbitMQ.Helper
{
    [Serializable]
    public struct MessageProgress
    {
        public bool Complete;
        public int PercentProgress;
    }

}
