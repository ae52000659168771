/*
 * Wraps a Tekla phase, with its number, name, comment and current-phase flag, behind the QuavoRio
 * API. Properties forward to the Tekla phase and fall back to 0 or an empty string when nothing is
 * wrapped. Constructors either build a new Tekla phase from the given values or wrap an existing
 * one. Insert and Delete pass straight to Tekla and return its result.
 */
using System;

namespace QuavoRio.V2022.Model
{
    [Serializable]
    public class TPhase : QuavoRio.Api.Model.TPhase
    {
        #region Properties

        /// <summary>
        /// IsCurrentPhase is an int, not a bool, and values are passed through unchecked in both
        /// directions.
        /// </summary>
        public override int IsCurrentPhase
        {
            get
            {
                if (this.obj == null)
                    return 0;

                return ((global::Tekla.Structures.Model.Phase) this.obj).IsCurrentPhase;
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Phase) this.obj).IsCurrentPhase = value;
            }
        }

        public override string PhaseComment
        {
            get
            {
                if (this.obj == null)
                    return string.Empty;

                return ((global::Tekla.Structures.Model.Phase) this.obj).PhaseComment;
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Phase) this.obj).PhaseComment = value;
            }
        }

        public override string PhaseName
        {
            get
            {
                if (this.obj == null)
                    return string.Empty;

                return ((global::Tekla.Structures.Model.Phase) this.obj).PhaseName;
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Phase) this.obj).PhaseName = value;
            }
        }

        public override int PhaseNumber
        {
            get
            {
                if (this.obj == null)
                    return 0;

                return ((global::Tekla.Structures.Model.Phase) this.obj).PhaseNumber;
            }
            set
            {
                if (this.obj != null)
                    ((global::Tekla.Structures.Model.Phase) this.obj).PhaseNumber = value;
            }
        }

        #endregion

        #region Constructors and Destructors

        public TPhase()
        {
            this.obj = new global::Tekla.Structures.Model.Phase();
        }

        /// <summary>
        /// Builds the Tekla phase with only its number given here.
        /// </summary>
        public TPhase(int PhaseNumber)
        {
            this.obj = new global::Tekla.Structures.Model.Phase(PhaseNumber);
        }

        /// <summary>
        /// All four values go to the Tekla constructor in the same order.
        /// </summary>
        public TPhase(int PhaseNumber, string PhaseName, string PhaseComment, int IsCurrentPhase)
        {
            this.obj = new global::Tekla.Structures.Model.Phase(PhaseNumber, PhaseName, PhaseComment, IsCurrentPhase);
        }

        public TPhase(object obj) : base(obj)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Delete and Insert cast obj with no null check, so they need a wrapped phase. The bool
        /// returned is Tekla's own result.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.Phase) this.obj).Delete();
        }

        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.Phase) this.obj).Insert();
        }

        #endregion
    }
}
