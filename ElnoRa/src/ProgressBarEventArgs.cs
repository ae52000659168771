/*
 * Event argument types for status and progress reporting. StateStringChangedEventArgs carries one
 * status text. ProgressBarEventArgs carries progress-bar settings: the DotNetBar progress item
 * type, a maximum, whether the bar stays visible at the end, a current value, and an occurrence
 * count with a step percentage. Each constructor sets one group of fields and leaves the rest at
 * their initial values.
 */
using System;
using DevComponents.DotNetBar;

namespace ElnoRa
{
    public class StateStringChangedEventArgs : EventArgs
    {
        private string m_StateString;

        public string StateString
        { 
            get { return m_StateString; }
            set { m_StateString = value; }
        }

        public StateStringChangedEventArgs(string StateString)
        {
            m_StateString = StateString;
        }
    }

    public class ProgressBarEventArgs : EventArgs
    {
        #region Fields

        private eProgressItemType m_eProgressType;
        /// <summary>
        /// If no constructor or setter overrides them, Maximum is 100 and VisibleAtEnd is true.
        /// </summary>
        private int m_iMaximum = 100;
        private bool m_bVisibleAtEnd = true;
        private int m_iValueProgress;

        /// <summary>
        /// -1 is kept unless the (iNbOccur, iStepPourcent) constructors or the setters supply a
        /// value.
        /// </summary>
        private int m_iStepPourcent = -1;
        private int m_iNbOccur = -1;
        #endregion

        #region  Constructor

        public ProgressBarEventArgs()
        {
        }

        public ProgressBarEventArgs(int iMaximum)
        {
            m_iMaximum = iMaximum;
        }

        /// <summary>
        /// Maximum keeps its default of 100 here.
        /// </summary>
        public ProgressBarEventArgs(int iNbOccur, int iStepPourcent)
        {
            m_iNbOccur = iNbOccur;
            m_iStepPourcent = iStepPourcent;
        }

        /// <summary>
        /// This chains to the two-integer constructor for the count and step, then replaces the
        /// default VisibleAtEnd.
        /// </summary>
        public ProgressBarEventArgs(int iNbOccur, int iStepPourcent, bool bVisibleAtEnd)
            : this(iNbOccur, iStepPourcent)
        {
            m_bVisibleAtEnd = bVisibleAtEnd;
        }

        /// <summary>
        /// This chains to the maximum-only constructor, then replaces the default VisibleAtEnd.
        /// </summary>
        public ProgressBarEventArgs(int iMaximum, bool bVisibleAtEnd)
            : this(iMaximum)
        {
            m_bVisibleAtEnd = bVisibleAtEnd;
        }

        /// <summary>
        /// Maximum stays 100 and NbOccur and StepPourcent stay -1; only the type is set.
        /// </summary>
        public ProgressBarEventArgs(eProgressItemType ProgressType)
        {
            m_eProgressType = ProgressType;
        }
        #endregion

        #region Properties
        public eProgressItemType ProgressType
        {
            get { return m_eProgressType; }
            set { m_eProgressType = value; }
        }

        public int Maximum
        {
            get { return m_iMaximum; }
            set { m_iMaximum = value; }
        }

        public bool VisibleAtEnd
        {
            get { return m_bVisibleAtEnd; }
            set { m_bVisibleAtEnd = value; }
        }

        public int StepPourcent
        {
            get { return m_iStepPourcent; }
            set { m_iStepPourcent = value; }
        }

        public int NbOccur
        {
            get { return m_iNbOccur; }
            set { m_iNbOccur = value; }
        }

         public int iValueProgress
        {
            get { return m_iValueProgress; }
            set { m_iValueProgress = value; }
        }
        #endregion

    }
}
