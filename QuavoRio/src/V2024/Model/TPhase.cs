/*
 * Wraps a Tekla.Structures.Model.Phase. The number, name, comment and current-phase flag are
 * passed straight through, and each getter gives 0 or an empty string when no phase is wrapped.
 * The first three constructors create a new Tekla Phase; the last wraps an existing object. Insert
 * and Delete forward to that phase and return its success flag.
 */
using System;
using QuavoRio.Api.Forming;

namespace QuavoRio.V2024.Model
{
    [Serializable]
    public class TPhase : QuavoRio.Api.Model.TPhase
    {
        public override int IsCurrentPhase
        {
            get
            {
                // With no wrapped phase the flag reads as 0, the same value a real phase gives
                // when it is not current.
                if (obj == null) return 0;
                return ((global::Tekla.Structures.Model.Phase)obj).IsCurrentPhase;
            }
            set { if (obj != null) ((global::Tekla.Structures.Model.Phase)obj).IsCurrentPhase = value; }
        }
        public override string PhaseComment
        {
            get
            {
                if (obj == null) return string.Empty;
                return ((global::Tekla.Structures.Model.Phase)obj).PhaseComment;
            }
            set { if (obj != null) ((global::Tekla.Structures.Model.Phase)obj).PhaseComment = value; }
        }
        public override string PhaseName
        {
            get
            {
                if (obj == null) return string.Empty;
                return ((global::Tekla.Structures.Model.Phase)obj).PhaseName;
            }
            set { if (obj != null) ((global::Tekla.Structures.Model.Phase)obj).PhaseName = value; }
        }
        public override int PhaseNumber
        {
            get
            {
                if (obj == null) return 0;
                return ((global::Tekla.Structures.Model.Phase)obj).PhaseNumber;
            }
            set { if (obj != null) ((global::Tekla.Structures.Model.Phase)obj).PhaseNumber = value; }
        }
        /// <summary>
        /// This constructor and the next two always create a fresh Tekla Phase, so obj is never
        /// null after them, unlike after TPhase(object).
        /// </summary>
        public TPhase() { obj = new global::Tekla.Structures.Model.Phase(); }
        public TPhase(int PhaseNumber) { obj = new global::Tekla.Structures.Model.Phase(PhaseNumber); }
        public TPhase(int PhaseNumber, string PhaseName, string PhaseComment, int IsCurrentPhase) { obj = new global::Tekla.Structures.Model.Phase(PhaseNumber, PhaseName, PhaseComment, IsCurrentPhase); }
        public TPhase(object obj) : base(obj) { }
        /// <summary>
        /// Delete and Insert cast obj without a null check, so calling them on a wrapper built with
        /// a null object throws NullReferenceException.
        /// </summary>
        public override bool Delete()
        { return ((global::Tekla.Structures.Model.Phase)obj).Delete(); }
        public override bool Insert()
        { return ((global::Tekla.Structures.Model.Phase)obj).Insert(); }
    }
}
