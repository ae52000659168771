/*
 * Adds three public events, all of delegate type AgiFileEventHandler, to the partial
 * AgiApplication class.
 */
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using Jalvavel.Solrozo.Base.Ini;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Single;

namespace Jalvavel.Solrozo.Base.Applications
{
    abstract partial class AgiApplication : ActcutBaseApplication, IAgiApplication
    {
        /// <summary>
        /// As a field-like event, its delegate stays null until a handler subscribes, so code that
        /// raises it must check for null first.
        /// </summary>
        public event AgiFileEventHandler OptimizeCompleted;
        public event AgiFileEventHandler BeforePathFinder;
        public event AgiFileEventHandler PathFinderCompleted;
    }
}
