/*
 * Adapts the Tekla model Events object to the library's own delegate types for the
 * clash-check-done and clash-detected events. Each subscriber is wrapped in a proxy of the Tekla
 * delegate type, which converts the arguments and calls the subscriber. The proxy is recorded per
 * subscriber so that unsubscribing can detach the exact instance that was attached. Register and
 * Unregister are forwarded to the wrapped Events object.
 */
using System;
using System.Collections.Generic;
using QuavoRio.Api.Model;

namespace QuavoRio.V2025.Model
{
    public class TEvents : Api.Model.TEvents
    {
        /// <summary>
        /// Maps each caller delegate to the proxies actually attached, combined when added more than
        /// once, because removal must pass the same proxy instance or the API handler stays attached.
        /// </summary>
        readonly Dictionary<ClashCheckDoneDelegate, global::Tekla.Structures.Model.Events.ClashCheckDoneDelegate>
            _clashCheckDoneMap = new Dictionary<ClashCheckDoneDelegate, global::Tekla.Structures.Model.Events.ClashCheckDoneDelegate>();


        /// <summary>
        /// Plays the same role for ClashDetected as the map above plays for ClashCheckDone.
        /// </summary>
        readonly Dictionary<ClashDetectedDelegate, global::Tekla.Structures.Model.Events.ClashDetectedDelegate>
            _clashDetectedMap = new Dictionary<ClashDetectedDelegate, global::Tekla.Structures.Model.Events.ClashDetectedDelegate>();

        public TEvents()
        {
            obj = new global::Tekla.Structures.Model.Events();
        }

        /// <summary>
        /// Wraps an existing object, which every accessor casts to the Tekla Events type, so any
        /// other type throws InvalidCastException on first use.
        /// </summary>
        public TEvents(object obj) : base(obj)
        {
        }


        public override event ClashCheckDoneDelegate ClashCheckDone
        {
            add
            {
                // The proxy forwards the clash count unchanged to the caller's delegate.
                global::Tekla.Structures.Model.Events.ClashCheckDoneDelegate proxy = count =>
                    value(count);
                // Adding the same delegate twice combines its proxies in one entry, so each
                // removal detaches one of them.
                _clashCheckDoneMap[value] = _clashCheckDoneMap.TryGetValue(value, out var existing) ? existing + proxy : proxy;
                ((global::Tekla.Structures.Model.Events)obj).ClashCheckDone += proxy;
            }
            remove
            {
                // Lookup uses delegate equality, so a new delegate for the same target and method
                // finds the entry, and a delegate that was never added is ignored.
                if (_clashCheckDoneMap.TryGetValue(value, out var proxy))
                {
                    var invocations = proxy.GetInvocationList();
                    // Detaching the last proxy mirrors multicast removal. For example, after two
                    // adds the entry holds p1+p2; the first removal detaches p2 and stores p1, and
                    // the second detaches p1, leaves null and deletes the entry.
                    var last = (global::Tekla.Structures.Model.Events.ClashCheckDoneDelegate)invocations[invocations.Length - 1];
                    ((global::Tekla.Structures.Model.Events)obj).ClashCheckDone -= last;
                    var rest = proxy - last;
                    if (rest == null)
                        _clashCheckDoneMap.Remove(value);
                    else
                        _clashCheckDoneMap[value] = rest;
                }
            }
        }

        public override event ClashDetectedDelegate ClashDetected
        {
            add
            {
                global::Tekla.Structures.Model.Events.ClashDetectedDelegate proxy = data =>
                {
                    // Each detected clash writes both objects to the console before the caller's
                    // delegate runs.
                    Console.WriteLine("cbClashDetected::Object1:" + data.Object1);
                    Console.WriteLine("cbClashDetected::Object2:" + data.Object2);
                    // The Tekla clash data is wrapped in TClashCheckData so the caller receives
                    // the library type rather than the Tekla one.
                    var convertedData = new Api.Model.TClashCheckData(data);

                    value(convertedData);
                };
                _clashDetectedMap[value] = _clashDetectedMap.TryGetValue(value, out var existing) ? existing + proxy : proxy;
                ((global::Tekla.Structures.Model.Events)obj).ClashDetected += proxy;
            }
            remove
            {
                if (_clashDetectedMap.TryGetValue(value, out var proxy))
                {
                    // Uses the same last-proxy removal as ClashCheckDone.
                    var invocations = proxy.GetInvocationList();
                    var last = (global::Tekla.Structures.Model.Events.ClashDetectedDelegate)invocations[invocations.Length - 1];
                    ((global::Tekla.Structures.Model.Events)obj).ClashDetected -= last;
                    var rest = proxy - last;
                    if (rest == null)
                        _clashDetectedMap.Remove(value);
                    else
                        _clashDetectedMap[value] = rest;
                }
            }
        }

        public override void Register()
        {
            ((global::Tekla.Structures.Model.Events)obj).Register();
        }

        public override void Unregister()
        {
            ((global::Tekla.Structures.Model.Events)obj).UnRegister();
        }
    }
}
