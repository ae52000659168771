/*
 * Wraps a Tekla Phase in obj, exposing its number, name and comment, plus the IsCurrentPhase flag
 * held as an int. Reads on a null obj give 0 or an empty string, and writes are ignored. Three
 * constructors create a new Tekla phase with nothing set, with only a number, or with all four
 * values, and the object constructor wraps one that already exists. Insert and Delete forward to
 * Tekla and return its success flag.
 */
using System;
using TS = Tekla.Structures;
using TSM = Tekla.Structures.Model;

namespace QuavoRio.V2020.Model
{
    [System.Serializable]
    public class TPhase : Api.Model.TPhase
    {
        public override int IsCurrentPhase
        {
            get
            {
                if (obj is null) { return 0; }

                return (obj as TSM.Phase).IsCurrentPhase;
            }
            set
            {
                if (!(obj is null))
                {
                    (obj as TSM.Phase).IsCurrentPhase = value;
                }
            }
        }
        public override string PhaseComment
        {
            get
            {
                if (obj is null) { return string.Empty; }

                return (obj as TSM.Phase).PhaseComment;
            }
            set
            {
                if (!(obj is null))
                {
                    (obj as TSM.Phase).PhaseComment = value;
                }
            }
        }
        public override string PhaseName
        {
            get
            {
                if (obj is null) { return string.Empty; }

                return (obj as TSM.Phase).PhaseName;
            }
            set
            {
                if (!(obj is null))
                {
                    (obj as TSM.Phase).PhaseName = value;
                }
            }
        }
        public override int PhaseNumber
        {
            get
            {
                if (obj is null) { return 0; }

                return (obj as TSM.Phase).PhaseNumber;
            }
            set
            {
                if (!(obj is null))
                {
                    (obj as TSM.Phase).PhaseNumber = value;
                }
            }
        }

        public TPhase()
        {
            obj = new TSM.Phase();
        }
        public TPhase(int PhaseNumber)
        {
            obj = new TSM.Phase(PhaseNumber);
        }
        public TPhase(int PhaseNumber, string PhaseName, string PhaseComment,int IsCurrentPhase)
        {
            obj = new TSM.Phase(PhaseNumber, PhaseName, PhaseComment, IsCurrentPhase);
        }
        public TPhase(object obj) : base(obj)
        {

        }
        /// <summary>
        /// Insert and Delete cast with 'as' and have no null check, so a wrapper whose obj is null
        /// or not a TSM.Phase throws NullReferenceException.
        /// </summary>
        public override bool Delete()
        {
            return (obj as TSM.Phase).Delete();
        }
        public override bool Insert()
        {
            return (obj as TSM.Phase).Insert();
        }
    }
}
