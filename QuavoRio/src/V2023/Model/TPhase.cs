/*
 * Wraps a Tekla Phase, created by one of three constructors from a number, name, comment and
 * current flag, or handed in. The four properties return 0 or an empty string and ignore writes
 * when obj is null; Insert and Delete call straight through to the Tekla phase without that guard.
 */
using System;

#region Extended



#endregion

namespace QuavoRio.V2023.Model
{
    [Serializable]
    public class TPhase : QuavoRio.Api.Model.TPhase
    {
        #region Constructors

        public TPhase()
        {
            this.obj = new global::Tekla.Structures.Model.Phase();
        }

        /// <summary>
        /// The number goes unchanged to the Tekla Phase constructor; no checks are made here.
        /// </summary>
        public TPhase(int PhaseNumber)
        {
            this.obj = new global::Tekla.Structures.Model.Phase(PhaseNumber);
        }

        /// <summary>
        /// IsCurrentPhase is passed as the int given; this code does not limit it to particular
        /// values.
        /// </summary>
        public TPhase(int PhaseNumber, string PhaseName, string PhaseComment, int IsCurrentPhase)
        {
            this.obj = new global::Tekla.Structures.Model.Phase(PhaseNumber, PhaseName, PhaseComment, IsCurrentPhase);
        }

        public TPhase(Object obj) : base(obj)
        {
        }

        #endregion

        #region TPhase Members

        /// <summary>
        /// Returns 0 when no phase is held, the same fallback PhaseNumber uses.
        /// </summary>
        public override int IsCurrentPhase
        {
            get
            {
                if (this.obj == null)
                {
                    return 0;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.Phase)this.obj).IsCurrentPhase;
                }
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Phase)this.obj).IsCurrentPhase = value;
                }
            }
        }

        public override string PhaseComment
        {
            get
            {
                if (this.obj == null)
                {
                    return string.Empty;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.Phase)this.obj).PhaseComment;
                }
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Phase)this.obj).PhaseComment = value;
                }
            }
        }

        public override string PhaseName
        {
            get
            {
                if (this.obj == null)
                {
                    return string.Empty;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.Phase)this.obj).PhaseName;
                }
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Phase)this.obj).PhaseName = value;
                }
            }
        }

        /// <summary>
        /// A 0 read may mean either a missing obj or a stored phase number of 0.
        /// </summary>
        public override int PhaseNumber
        {
            get
            {
                if (this.obj == null)
                {
                    return 0;
                }
                else
                {
                    return ((global::Tekla.Structures.Model.Phase)this.obj).PhaseNumber;
                }
            }
            set
            {
                if (this.obj != null)
                {
                    ((global::Tekla.Structures.Model.Phase)this.obj).PhaseNumber = value;
                }
            }
        }

        /// <summary>
        /// Delete and Insert return the Tekla result; with a null obj they throw rather than return
        /// false.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.Phase)this.obj).Delete();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.Phase)this.obj).Insert();
        }

        #endregion
    }
}
