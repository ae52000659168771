/*
 * Adapts Tekla model events to QuavoRio delegates: each added handler is wrapped in a Tekla
 * delegate that forwards the callback, converting clash data to TClashCheckData, and is attached
 * to the Tekla Events instance held in obj. Per-event dictionaries remember the wrappers made for
 * each caller handler so removal can detach the exact wrapper that was attached. Register and
 * Unregister are forwarded to that same instance.
 */
using QuavoRio.Api.Model;
using System.Collections.Generic;

namespace QuavoRio.V2024.Model
{
    public class TEvents : Api.Model.TEvents
    {
        /// <summary>
        /// Each caller delegate maps to the Tekla wrapper delegates attached for it, combined when
        /// added more than once, so remove can detach the same instances that add attached.
        /// </summary>
        private readonly Dictionary<ClashCheckDoneDelegate, global::Tekla.Structures.Model.Events.ClashCheckDoneDelegate> _clashCheckDoneMap = new Dictionary<ClashCheckDoneDelegate, global::Tekla.Structures.Model.Events.ClashCheckDoneDelegate>();
        private readonly Dictionary<ClashDetectedDelegate, global::Tekla.Structures.Model.Events.ClashDetectedDelegate> _clashDetectedMap = new Dictionary<ClashDetectedDelegate, global::Tekla.Structures.Model.Events.ClashDetectedDelegate>();


        /// <summary>
        /// The argument goes to the base constructor, but obj is then replaced with a new Tekla
        /// Events instance, which every subscription below uses.
        /// </summary>
        public TEvents(object obj) : base(obj) => this.obj = new global::Tekla.Structures.Model.Events();

        public override event ClashCheckDoneDelegate ClashCheckDone
        {
            add
            {
                // The wrapper passes the count unchanged to the caller's handler.
                global::Tekla.Structures.Model.Events.ClashCheckDoneDelegate t = count => value(count);
                // Adding the same handler twice combines its wrappers in one map entry, so each
                // remove detaches one of them.
                _clashCheckDoneMap[value] = _clashCheckDoneMap.TryGetValue(value, out var added) ? added + t : t;
                ((global::Tekla.Structures.Model.Events)obj).ClashCheckDone += t;
            }
            remove
            {
                if (_clashCheckDoneMap.TryGetValue(value, out global::Tekla.Structures.Model.Events.ClashCheckDoneDelegate modelDelegate))
                {
                    // Detaches the most recently added wrapper for this handler. Example: adding h
                    // twice stores t1 + t2 and attaches both; the first remove detaches t2 and
                    // keeps t1, the second detaches t1 and drops the entry. Removing a handler
                    // that was never added does nothing.
                    var wrappers = modelDelegate.GetInvocationList();
                    var last = (global::Tekla.Structures.Model.Events.ClashCheckDoneDelegate)wrappers[wrappers.Length - 1];
                    ((global::Tekla.Structures.Model.Events)obj).ClashCheckDone -= last;
                    if (wrappers.Length == 1)
                        _ = _clashCheckDoneMap.Remove(value);
                    else
                        _clashCheckDoneMap[value] = modelDelegate - last;
                }
            }
        }

        public override event ClashDetectedDelegate ClashDetected
        {
            add
            {
                global::Tekla.Structures.Model.Events.ClashDetectedDelegate t = data =>
                {
                    // A new TClashCheckData is built around the Tekla data on every callback
                    // before the caller's handler sees it.
                    Api.Model.TClashCheckData tData = new Api.Model.TClashCheckData(data);
                    value(tData);
                };
                _clashDetectedMap[value] = _clashDetectedMap.TryGetValue(value, out var added) ? added + t : t;
                ((global::Tekla.Structures.Model.Events)obj).ClashDetected += t;
            }
            remove
            {
                if (_clashDetectedMap.TryGetValue(value, out var modelDelegate))
                {
                    // Same last-wrapper removal as ClashCheckDone, applied to the clash-detected
                    // map.
                    var wrappers = modelDelegate.GetInvocationList();
                    var last = (global::Tekla.Structures.Model.Events.ClashDetectedDelegate)wrappers[wrappers.Length - 1];
                    ((global::Tekla.Structures.Model.Events)obj).ClashDetected -= last;
                    if (wrappers.Length == 1)
                        _ = _clashDetectedMap.Remove(value);
                    else
                        _clashDetectedMap[value] = modelDelegate - last;
                }
            }
        }

        /// <summary>
        /// Forwards to the Tekla instance created in the constructor, the same one the add and
        /// remove accessors subscribe on.
        /// </summary>
        public override void Register() => ((global::Tekla.Structures.Model.Events)obj).Register();

        public override void Unregister() => ((global::Tekla.Structures.Model.Events)obj).UnRegister();
    }
}
