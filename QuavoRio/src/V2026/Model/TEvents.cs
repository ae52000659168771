/*
 * Adapts the native Tekla model Events object to the QuavoRio event API. Each handler added to
 * ClashCheckDone or ClashDetected is wrapped in a native delegate that forwards to it, and that
 * wrapper is subscribed on the wrapped Events object. A per-event dictionary keeps the wrappers
 * under the caller's handler, so removing the handler can unsubscribe the matching wrapper.
 * ClashDetected wrappers turn the native clash data into TClashCheckData before the handler runs.
 * Register and Unregister pass straight through to the native object.
 */
using QuavoRio.Api.Model;
using Tekla.Structures.Model;

namespace QuavoRio.V2026.Model
{
    public class TEvents : QuavoRio.Api.Model.TEvents
    {
        #region 构造函数
        /// <summary>
        /// Creates and owns a fresh native Events instance, so handlers attached here are
        /// subscribed on that instance.
        /// </summary>
        public TEvents()
        {
            this.obj = new global::Tekla.Structures.Model.Events();
        }
        /// <summary>
        /// Wraps an existing object handed to the base class; every accessor below casts it to the
        /// Tekla Events type, so any other type fails with InvalidCastException on first use.
        /// </summary>
        public TEvents(object obj) : base(obj)
        {

        }

        #endregion
        /// <summary>
        /// Maps each caller handler to the native wrapper or wrappers created for it. Each add
        /// builds a new lambda, so a later remove could not build an equal native delegate on its
        /// own; without this map the subscription could never be taken off. Keys compare by
        /// delegate equality, so the same method on the same target finds the same entry.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<QuavoRio.Api.Model.TEvents.ClashCheckDoneDelegate, global::Tekla.Structures.Model.Events.ClashCheckDoneDelegate> _clashCheckDoneMap
    = new System.Collections.Generic.Dictionary<QuavoRio.Api.Model.TEvents.ClashCheckDoneDelegate, global::Tekla.Structures.Model.Events.ClashCheckDoneDelegate>();
        /// <summary>
        /// 碰撞检测结束事件委托
        /// </summary>
        public override event QuavoRio.Api.Model.TEvents.ClashCheckDoneDelegate ClashCheckDone
        {
            add
            {
                // Copies the handler into a local that the lambda captures, and the same local is
                // the dictionary key.
                var v = value;
                // The wrapper passes the native count to the caller's handler unchanged.
                global::Tekla.Structures.Model.Events.ClashCheckDoneDelegate d =
                    (count) => v(count);
                ((global::Tekla.Structures.Model.Events)this.obj).ClashCheckDone += d;
                // Keyed by the caller's delegate; adding the same handler twice combines the
                // native wrappers in the entry, so each one can later be removed.
                _clashCheckDoneMap[v] = _clashCheckDoneMap.TryGetValue(v, out var prev) ? prev + d : d;
            }
            remove
            {
                // Removing a handler that was never added, or is already fully removed, finds no
                // entry and does nothing.
                if (_clashCheckDoneMap.TryGetValue(value, out var d))
                {
                    // The entry may hold a combined delegate; its invocation list has one element
                    // per add of this handler.
                    var list = d.GetInvocationList();
                    var last = (global::Tekla.Structures.Model.Events.ClashCheckDoneDelegate)list[list.Length - 1];
                    ((global::Tekla.Structures.Model.Events)this.obj).ClashCheckDone -= last;
                    // Example: a handler added twice leaves an entry with two wrappers; the first
                    // remove unsubscribes the newest and keeps one, the second unsubscribes that
                    // one and deletes the entry.
                    if (list.Length == 1) _clashCheckDoneMap.Remove(value); else _clashCheckDoneMap[value] = d - last;
                }
            }
        }

        /// <summary>
        /// Same role as the ClashCheckDone map: caller handler to the native wrapper or wrappers
        /// subscribed for it.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<QuavoRio.Api.Model.TEvents.ClashDetectedDelegate, global::Tekla.Structures.Model.Events.ClashDetectedDelegate> _clashDetectedMap
    = new System.Collections.Generic.Dictionary<QuavoRio.Api.Model.TEvents.ClashDetectedDelegate, global::Tekla.Structures.Model.Events.ClashDetectedDelegate>();

        /// <summary>
        /// 检查到冲突事件委托
        /// </summary>
        public override event QuavoRio.Api.Model.TEvents.ClashDetectedDelegate ClashDetected
        {
            add
            {
                var v = value;
                // Before calling the handler, the wrapper writes both clashing objects from the
                // native data to the console.
                global::Tekla.Structures.Model.Events.ClashDetectedDelegate d = (data) =>
                {
                    System.Console.WriteLine("ClashDetected: " + data.Object1);
                    System.Console.WriteLine("ClashDetected: " + data.Object2);
                    // A new TClashCheckData is built from the native data on every event, so the
                    // handler only sees the API type.
                    var t = new QuavoRio.Api.Model.TClashCheckData(data);
                    v(t);
                };
                ((global::Tekla.Structures.Model.Events)this.obj).ClashDetected += d;
                // Same rule as ClashCheckDone: a duplicate add combines the wrappers in the entry.
                _clashDetectedMap[v] = _clashDetectedMap.TryGetValue(v, out var prev) ? prev + d : d;
            }
            remove
            {
                // Unknown handlers find no entry and are ignored, as in ClashCheckDone.
                if (_clashDetectedMap.TryGetValue(value, out var d))
                {
                    var list = d.GetInvocationList();
                    var last = (global::Tekla.Structures.Model.Events.ClashDetectedDelegate)list[list.Length - 1];
                    ((global::Tekla.Structures.Model.Events)this.obj).ClashDetected -= last;
                    // Each remove takes off only the newest wrapper; the entry goes away only when
                    // its last wrapper is removed.
                    if (list.Length == 1) _clashDetectedMap.Remove(value); else _clashDetectedMap[value] = d - last;
                }
            }
        }

        #region 其他方法

        /// <summary>
        /// 注册事件
        /// </summary>
        public override void Register()
        {
            ((global::Tekla.Structures.Model.Events)obj).Register();
        }
        /// <summary>
        /// 取消注册事件
        /// </summary>
        public override void Unregister()
        {
            ((global::Tekla.Structures.Model.Events)obj).UnRegister();
        }

        #endregion
    }
}
