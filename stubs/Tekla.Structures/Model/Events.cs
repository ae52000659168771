// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    /// <summary>Events of the host that a caller registers for; the clash check raises its two.</summary>
    public class Events
    {
        public delegate void ClashCheckDoneDelegate(int NumbersOfClashes);
        public delegate void ClashDetectedDelegate(ClashCheckData ClashData);

        internal static readonly List<Events> Registered = new List<Events>();

        public event ClashCheckDoneDelegate ClashCheckDone;
        public event ClashDetectedDelegate ClashDetected;

        public void Register()
        {
            if (!Registered.Contains(this))
                Registered.Add(this);
        }

        public void UnRegister() { Registered.Remove(this); }

        internal void RaiseClashDetected(ClashCheckData data) { if (ClashDetected != null) ClashDetected(data); }

        internal void RaiseClashCheckDone(int count) { if (ClashCheckDone != null) ClashCheckDone(count); }
    }
}
