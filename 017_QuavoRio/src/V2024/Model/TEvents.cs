using QuavoRio.Api.Model;
using System.Collections.Generic;

namespace QuavoRio.V2024.Model
{
    /// <summary>
    /// Forwards clash-check events from Tekla to handlers written against the version-independent
    /// delegates.
    /// </summary>
    public class TEvents : Api.Model.TEvents
    {
        /// <summary>
        /// Each caller delegate maps to the Tekla delegate wrapping it, so remove can detach the
        /// same instance that add attached.
        /// </summary>
        private readonly Dictionary<ClashCheckDoneDelegate, global::Tekla.Structures.Model.Events.ClashCheckDoneDelegate> _clashCheckDoneMap = new Dictionary<ClashCheckDoneDelegate, global::Tekla.Structures.Model.Events.ClashCheckDoneDelegate>();
        private readonly Dictionary<ClashDetectedDelegate, global::Tekla.Structures.Model.Events.ClashDetectedDelegate> _clashDetectedMap = new Dictionary<ClashDetectedDelegate, global::Tekla.Structures.Model.Events.ClashDetectedDelegate>();


        /// <summary>
        /// The passed object is handed to the base but then replaced by a new Tekla Events
        /// instance.
        /// </summary>
        public TEvents(object obj) : base(obj) => this.obj = new global::Tekla.Structures.Model.Events();

        public override event ClashCheckDoneDelegate ClashCheckDone
        {
            add
            {
                global::Tekla.Structures.Model.Events.ClashCheckDoneDelegate t = count => value(count);
                // Adding the same handler twice overwrites its map entry, leaving the first
                // wrapper attached with no way to remove it.
                _clashCheckDoneMap[value] = t;
                ((global::Tekla.Structures.Model.Events)obj).ClashCheckDone += t;
            }
            remove
            {
                // Removing a handler that was never added does nothing.
                if (_clashCheckDoneMap.TryGetValue(value, out global::Tekla.Structures.Model.Events.ClashCheckDoneDelegate modelDelegate))
                {
                    ((global::Tekla.Structures.Model.Events)obj).ClashCheckDone -= modelDelegate;
                    _ = _clashCheckDoneMap.Remove(value);
                }
            }
        }

        public override event ClashDetectedDelegate ClashDetected
        {
            add
            {
                // Each clash is wrapped in a new TClashCheckData before the caller sees it.
                global::Tekla.Structures.Model.Events.ClashDetectedDelegate t = data =>
                {
                    Api.Model.TClashCheckData tData = new Api.Model.TClashCheckData(data);
                    value(tData);
                };
                _clashDetectedMap[value] = t;
                ((global::Tekla.Structures.Model.Events)obj).ClashDetected += t;
            }
            remove
            {
                if (_clashDetectedMap.TryGetValue(value, out var modelDelegate))
                {
                    ((global::Tekla.Structures.Model.Events)obj).ClashDetected -= modelDelegate;
                    _ = _clashDetectedMap.Remove(value);
                }
            }
        }

        /// <summary>
        /// Handlers only fire after Register; Unregister stops all of them but keeps the map.
        /// </summary>
        public override void Register() => ((global::Tekla.Structures.Model.Events)obj).Register();

        public override void Unregister() => ((global::Tekla.Structures.Model.Events)obj).UnRegister();
    }
}
