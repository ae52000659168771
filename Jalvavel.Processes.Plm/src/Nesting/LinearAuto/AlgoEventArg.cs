/*
 * Provides event argument types for reporting on a linear nesting run, and a comparer for ordering
 * profiles. SolutionProcessEventArgs carries two counts that are fixed when it is built.
 * SelectBarEventArgs is built with a profile, the collection of completed bars and a time in
 * seconds, and it adds writable values such as the selected bar, the automatic flag and several
 * integer settings. ProfileAutoForTComparer orders profiles by how many of their stock entries are
 * of Standard type, largest count first.
 */
namespace Jalvavel.Processes.Plm.Nesting.LinearAuto
{
    using NormeLin.Plm.LinearAuto;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class SolutionProcessEventArgs : EventArgs
    {
        private int iNbSolution;
        private int iNbBarNotProcessed;

        /// <summary>
        /// Both counts are set only here, because the class exposes no setters, so a receiver can
        /// read them but not change them.
        /// </summary>
        public SolutionProcessEventArgs(int nbsol, int nbNotProcess)
        {
            this.iNbSolution = nbsol;
            this.iNbBarNotProcessed = nbNotProcess;
        }

        public int NbSolution
        {
            get
            {
                return this.iNbSolution;
            }
        }

        public int NbBarNotProcessed
        {
            get
            {
                return this.iNbBarNotProcessed;
            }
        }
    }

    public class SelectBarEventArgs : EventArgs
    {
        private NormeLin.Plm.LinearAuto.LinearNestingBarAuto lnbaField;
        private LinearNestingBarAutoCollection lnbaBarCompleted;
        private ProfileAuto pAutoBase;
        private bool boolAuto;
        private int _TimeSecond;
        private int iPourcentRiblon;
        private int iNbSolution;
        private int iNbRepereMaxi;

        /// <summary>
        /// Only the profile, the completed bars and the time are fixed here; SelectBar, Automatic,
        /// NbSolution, NbRepereMaxi and PourcentRiblon keep their defaults (null, false, 0) until
        /// they are set.
        /// </summary>
        public SelectBarEventArgs(ProfileAuto profileAuto, LinearNestingBarAutoCollection barCompleted, int timeSecond)
        {
            this.pAutoBase = profileAuto;
            this.lnbaBarCompleted = barCompleted;
            this._TimeSecond = timeSecond;
        }

        public bool Automatic
        {
            get
            {
                return this.boolAuto;
            }
            set
            {
                this.boolAuto = value;
            }
        }

        public LinearNestingBarAutoCollection BarCompleted
        {
            get
            {
                return this.lnbaBarCompleted;
            }
        }

        public int NbRepereMaxi
        {
            get
            {
                return this.iNbRepereMaxi;
            }
            set
            {
                this.iNbRepereMaxi = value;
            }
        }

        public int NbSolution
        {
            get
            {
                return this.iNbSolution;
            }
            set
            {
                this.iNbSolution = value;
            }
        }

        public ProfileAuto ProfileAuto
        {
            get
            {
                return this.pAutoBase;
            }
        }

        public int PourcentRiblon
        {
            get
            {
                return this.iPourcentRiblon;
            }
            set
            {
                this.iPourcentRiblon = value;
            }
        }

        public NormeLin.Plm.LinearAuto.LinearNestingBarAuto SelectBar
        {
            get
            {
                return this.lnbaField;
            }
            set
            {
                this.lnbaField = value;
            }
        }

        public int TimeSecond
        {
            get
            {
                return this._TimeSecond;
            }
            set
            {
                this._TimeSecond = value;
            }
        }
    }

    public class ProfileAutoForTComparer : IComparer<ProfileAuto>
    {
        /// <summary>
        /// A null profile sorts before any non-null one, and two nulls compare as equal, so lists
        /// that contain null entries can still be sorted.
        /// </summary>
        public int Compare(ProfileAuto x, ProfileAuto y)
        {
            if ((x == null) && (y == null))
            {
                return 0;
            }
            if (x == null)
            {
                return -1;
            }
            if (y == null)
            {
                return 1;
            }
            // The unary minus reverses the usual ascending order. For example, if x has 3 Standard
            // entries and y has 1, then 3.CompareTo(1) is 1, and negating it gives -1, so x sorts
            // ahead of y. Entries of other types are ignored in the count.
            int num = x.NestDorrevikAutoCollection.Count<NestDorrevikAuto>(m => m.Type == NestDorrevikAuto_Type.Standard);
            return -num.CompareTo(y.NestDorrevikAutoCollection.Count<NestDorrevikAuto>(m => m.Type == NestDorrevikAuto_Type.Standard));
        }
    }
}
