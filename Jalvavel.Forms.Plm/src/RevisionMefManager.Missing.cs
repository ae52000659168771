using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// The revision dialog for jobs (MEF) whose drawings changed after nesting, in no part; written from its callers: the
    /// drawing screen opens it for one drawing (FormDrawingManager, on the drawing table's RevisionNestingStatusChanged), the
    /// nesting screens for a list of job ids (FormImbricationManager). Each loads it, shows it when IsNecessary (the
    /// nesting screens always) and disposes of it. Its form and what Load reads are in no piece: Load and ShowDialog throw.
    /// </summary>
    public class RevisionMefManager : IDisposable
    {
        private readonly RevisionMefMode _mode;
        private readonly List<int> _ids;

        /// <summary>For the drawing whose nesting status changed.</summary>
        public RevisionMefManager(int drawingId)
        {
            _mode = RevisionMefMode.Drawing;
            _ids = new List<int> { drawingId };
        }

        /// <summary>For the jobs (MEF) given by id.</summary>
        public RevisionMefManager(List<int> mefIds)
        {
            _mode = RevisionMefMode.Mef;
            _ids = mefIds ?? new List<int>();
        }

        /// <summary>True when Load found revisions to review; false until then.</summary>
        public bool IsNecessary { get; private set; }

        public void Load()
        {
            throw new NotSupportedException("RevisionMefManager.Load (" + _mode + ", " + _ids.Count + " id(s)): the job revision query and its form are in no part.");
        }

        public DialogResult ShowDialog()
        {
            throw new NotSupportedException("RevisionMefManager.ShowDialog: the job revision form is in no part.");
        }

        public void Dispose()
        {
        }
    }
}
