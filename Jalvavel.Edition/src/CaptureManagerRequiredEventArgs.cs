/*
 * Carries a request raised from report editing: the calling ReportContext is fixed at
 * construction, while a handler fills in the capture manager and preview entity type for the
 * raiser to read back once the event returns.
 */
using NormeLin.Base.PreviewEntity;
using Jalvavel.Processes.Base.Capture;
using System;

namespace Jalvavel.Edition
{
    public class CaptureManagerRequiredEventArgs : EventArgs
    {
        private readonly ReportContext _callingContext;
        /// <summary>
        /// Stays null until a handler assigns it, so a raiser reading it back gets null when no
        /// handler supplied one.
        /// </summary>
        private BaseCaptureManager _captureManager;
        private PreviewEntityType _previewEntityType;

        public ReportContext CallingContext { get { return _callingContext; } }

        public BaseCaptureManager CaptureManager
        {
            get
            {
                return this._captureManager; 
            }

            set
            {
                _captureManager = value;
            }
        }

        public PreviewEntityType PreviewEntityType
        {
            get
            {
                return this._previewEntityType; 
            }

            set
            {
                _previewEntityType = value;
            }
        }

        public CaptureManagerRequiredEventArgs(ReportContext callingContext)
        {
            _callingContext = callingContext;
        }
    }
}
