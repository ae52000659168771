/*
 * Carries one phase's number, name, comment and current-phase flag, optionally alongside a wrapped
 * object read through Obj. Three of the four constructors fill fields from their arguments and
 * leave Obj null. Only the object-taking constructor sets Obj, and it leaves every other field at
 * its default.
 */
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.Api.Model
{
    [Serializable()]
    public partial class TPhase : IPhase, ITekla
    {
        /// <summary>
        /// Kept as an int, so any integer passed in is stored unchanged; nothing here limits it to
        /// 0 or 1.
        /// </summary>
        private int isCurrentPhase;
        private string phaseComment;
        private string phaseName;
        private int phaseNumber;
        protected object obj;
        public object Obj
        {
            get
            {
                return obj;
            }
        }
        public virtual int IsCurrentPhase
        {
            get
            {
                return isCurrentPhase;
            }
            set
            {
                 isCurrentPhase = value;
            }
        }
        public virtual string PhaseComment
        {
            get
            {
                return phaseComment;
            }
            set
            {
                 phaseComment = value;
            }
        }
        public virtual string PhaseName
        {
            get
            {
                return phaseName;
            }
            set
            {
                 phaseName = value;
            }
        }
        public virtual int PhaseNumber
        {
            get
            {
                return phaseNumber;
            }
            set
            {
                 phaseNumber = value;
            }
        }
        public TPhase() 
        { 
            this.obj = null;
        }
        /// <summary>
        /// Sets only the number, so PhaseName and PhaseComment stay null and IsCurrentPhase stays
        /// 0. For example, TPhase(3) differs from TPhase(3, "", "", 0) in its two string fields.
        /// </summary>
        public TPhase(int PhaseNumber) 
        { 
            this.obj = null;
            this.phaseNumber = PhaseNumber;
        }
        public TPhase(int PhaseNumber, string PhaseName, string PhaseComment, int IsCurrentPhase)
        { 
            this.obj = null;
            this.phaseNumber = PhaseNumber;
            this.phaseName = PhaseName;
            this.phaseComment = PhaseComment;
            this.isCurrentPhase = IsCurrentPhase;
        }
        public TPhase(object obj)
        {
            this.obj = obj;
        }
    }
}
