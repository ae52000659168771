/*
 * Runs a batched capture job. OnRun builds a 300x300 preview control through OnInvokeMethod and
 * asks the subclass for the row ids belonging to Id. It wraps each id in a one-column
 * SqlDataRecord and, every _rowSize records or at the last id, has the subclass turn the batch
 * into a dictionary of byte arrays. That dictionary is then raised through ByteResultAvailable,
 * and any progress the handlers report is forwarded to the process's own progress reporting.
 * RunState links the worker loop with the methods passed to OnInvokeMethod by carrying the owner,
 * the current batch and a cached invoker.
 */
using Microsoft.SqlServer.Server;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Preview;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cad.Graphics;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using LocalSettings = ValvoNia.Cad.LocalSettings;

namespace Jalvavel.Processes.Base.Capture
{
    public abstract class BaseCaptureManager : ApplicationProcess
    {
        /// <summary>
        /// Number of id records collected before each GetResult call.
        /// </summary>
        private const int _recordSize = 10;

        ImageFormat _imageFormat = ImageFormat.Jpeg;

        /// <summary>
        /// Stays -1 only until the constructor runs, which accepts only positive values.
        /// </summary>
        int _id = -1;       
        int _rowSize = _recordSize;

        PreviewControl _capt3DControl;        
        /// <summary>
        /// Holds only the most recent batch's result, because each LoadResult call replaces it
        /// instead of adding to it.
        /// </summary>
        Dictionary<int, byte[]> _byteResult;

        #region events

        public event CaptureEventHandler CaptureCreated;

        public event ByteResultAvailableEventHandler ByteResultAvailable;

        #endregion

        #region properties
        public int Id
        {
            get { return _id; }
        }
        public override string Text
        {
            get { return "BaseCaptureManager"; }
        }
        public PreviewControl Capt3DControl
        {
            get { return _capt3DControl; }
        }
        public ImageFormat ImageFormat
        {
            get { return _imageFormat; }
            set { _imageFormat = value; }
        }
        public Dictionary<int, byte[]> ByteResult
        {
            get { return _byteResult; }
            protected set { _byteResult = value; }
        }
        #endregion

        /// <summary>
        /// Zero or a negative id throws before any state is set.
        /// </summary>
        public BaseCaptureManager(int id)
        {
            if (id <= 0)
                throw new ArgumentOutOfRangeException("id");

            _id = id;
            base.TradStatus = false;
        }

        protected virtual void OnByteResultAvailable(ByteResultAvailableEventArgs e)
        {
            if (ByteResultAvailable != null)
                ByteResultAvailable(this, e);
        }
        /// <summary>
        /// Raises CaptureCreated, then always reports progress with the translated "Liste" word,
        /// two spaces and the name.
        /// </summary>
        protected virtual void OnCaptureCreated(int preId, string preNam, int progressPercent)
        {
            if (CaptureCreated != null)
                CaptureCreated(this, new CaptureEventArgs(preId, preNam, progressPercent));

            base.OnProgressChanged(progressPercent, Traduction.TradWord("Liste") + @"  " + preNam, null);
        }

        /// <summary>
        /// Any exception during setup makes this return null. GraphicOptions is created with
        /// defaults when missing, so ScreenshotView can be read.
        /// </summary>
        protected virtual PreviewControl BuildCaptureControl()
        {
            try
            {
                var ctrl = new PreviewControl();

                ctrl.Options.ControlOptions.TabOptions.Enabled = false;
                ctrl.Options.ControlOptions.TabOptions.Tab2DEnabled = false;
                ctrl.Options.ControlOptions.MenuOptions.Enabled = false;
                ctrl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowCoordinateSystemSymbol = false;
                ctrl.Options.ViewportOptions.OptionsEyeshot.IsAsynchronous = false;

                if (LocalSettings.GraphicOptions == null)
                    LocalSettings.GraphicOptions = new GraphicOptions();

                ctrl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ScreenshotView = LocalSettings.GraphicOptions.ScreenshotView;
                ctrl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowDeformedSolids = true;
                ctrl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode = ValvoNia.Cad.Graphics.SolidsMode.ShellWire;

                ctrl.Options.PreviewOptions.PartPreviewUseMeshes = false;
                ctrl.Options.PreviewOptions.PartPreviewUsePartialView = false;
                ctrl.Initialize();

                // The control's handle is forced into existence before the fixed 300x300 size is
                // applied.
                ctrl.CreateControl();
                ctrl.Size = new System.Drawing.Size(300, 300);

                return ctrl;
            }
            catch { return null; }
        }

        /// <summary>
        /// Relays progress that ByteResultAvailable handlers report through the event args.
        /// </summary>
        private void OnByteResultProgressChanged(object sender, ProgressChangedEventArgs e)
          => base.OnProgressChanged(e.Percent, e.StatusText, null);

        protected override void OnRun(RunParam<object, object> param)
        {
            int progressPercent = default;
            List<int> rowIds = default;

            RunState sc = new RunState();
            sc.owner = this;

            // BuildControl stores the result of the overridable BuildCaptureControl in
            // _capt3DControl, so a failed build leaves it null and the check below throws.
            base.OnInvokeMethod(new MethodInvoker(sc.BuildControl));

            if (_capt3DControl == null)            
                throw new InvalidOperationException("Object is not null !");            

            sc.rowList = new List<SqlDataRecord>();

            // A percent of -1 is sent with the "Execution" label before the ids are known.
            base.OnProgressChanged(-1, Traduction.TradWord("Execution"), null);

            rowIds = GetRowIds(_id);

            if (rowIds != null && rowIds.Count > 0)
            {
                base.NbTotal = rowIds.Count;
                for (int i = 0;i < base.NbTotal; i++)
                {
                    SqlDataRecord preId = new SqlDataRecord(new SqlMetaData("PreId", SqlDbType.Int));

                    // Percent is taken before the item is handled. With 25 ids, i = 12 gives
                    // round(48.0) = 48, and the last item gives 96, so 100 is sent after the loop.
                    progressPercent = (int)Math.Round((double)i / (double)base.NbTotal * 100d);
                    base.OnProgressChanged(progressPercent, "", null);

                    preId.SetInt32(0, rowIds[i].ToInt32());
                    sc.rowList.Add(preId);

                    // With 25 ids and a batch size of 10, batches are sent at i = 9, 19 and 24,
                    // holding 10, 10 and 5 records. Count restarts because rowList is replaced
                    // after each send.
                    if (sc.rowList.Count % (_rowSize) == 0 || i + 1 == base.NbTotal)
                    {
                        // The invoker is created once and reused. LoadResult reads sc.rowList when
                        // it runs, so it always gets the current batch.
                        base.OnInvokeMethod(sc.getResultInvoker ?? (sc.getResultInvoker = new MethodInvoker(sc.LoadResult)));


                        // The args wrap the dictionary LoadResult has just stored. The handler is
                        // detached and the batch list replaced in finally, even if a subscriber
                        // throws.
                        ByteResultAvailableEventArgs byteResAvaEvt = new ByteResultAvailableEventArgs(ByteResult);
                        byteResAvaEvt.ProgressChanged += OnByteResultProgressChanged;
                        try { OnByteResultAvailable(byteResAvaEvt); }
                        finally { byteResAvaEvt.ProgressChanged -= OnByteResultProgressChanged; sc.rowList = new List<SqlDataRecord>(); }
                    }

                    // Cancel is checked after each id. A cancelled run returns without sending the
                    // pending partial batch and without the final 100 report.
                    if (base.Cancel)
                        return;
                }

                // Reached only when GetRowIds returned at least one id and the run was not
                // cancelled.
                base.OnProgressChanged(100, "", null);
            }
        }
        /// <summary>
        /// The base is disposed first, then the control is disposed through OnInvokeMethod. Any
        /// exception there is swallowed and the field is cleared either way.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            try
            {
                if (_capt3DControl != null)
                    base.OnInvokeMethod(new MethodInvoker(DisposeCaptureControl));
            }
            catch { }
            finally { _capt3DControl = null; }
        }

        /// <summary>
        /// Returns an empty array for a null bitmap; otherwise returns the bitmap encoded in the
        /// given format.
        /// </summary>
        protected static byte[] BitmapToBytes(Bitmap bmp, ImageFormat imageFormat)
        {
            Byte[] logo_bytes = new Byte[0];
            if (bmp != null)
            {
                using (MemoryStream memStream = new MemoryStream())
                {
                    bmp.Save(memStream, imageFormat);
                    logo_bytes = memStream.ToArray();
                    memStream.Close();
                }
            }
            return logo_bytes;
        }

        /// <summary>
        /// Builds a control with the same settings as BuildCaptureControl but does not create
        /// GraphicOptions. Any exception, including one from reading ScreenshotView while
        /// GraphicOptions is unset, makes it return null.
        /// </summary>
        protected static PreviewControl GetCaptureControl()
        {
            try
            {
                var ctrl = new PreviewControl();

                ctrl.Options.ControlOptions.TabOptions.Enabled = false;
                ctrl.Options.ControlOptions.TabOptions.Tab2DEnabled = false;
                ctrl.Options.ControlOptions.MenuOptions.Enabled = false;
                ctrl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowCoordinateSystemSymbol = false;
                ctrl.Options.ViewportOptions.OptionsEyeshot.IsAsynchronous = false;
                ctrl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ScreenshotView = LocalSettings.GraphicOptions.ScreenshotView;
                ctrl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowDeformedSolids = true;
                ctrl.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.SolidsMode = ValvoNia.Cad.Graphics.SolidsMode.ShellWire;

                ctrl.Options.PreviewOptions.PartPreviewUseMeshes = false;
                ctrl.Options.PreviewOptions.PartPreviewUsePartialView = false;
                ctrl.Initialize();

                ctrl.CreateControl();
                ctrl.Size = new System.Drawing.Size(300, 300);
                
                return ctrl;
            }
            catch { return null; }
        }

       
        /// <summary>
        /// A null or empty list ends OnRun after the "Execution" report, with no batches sent.
        /// </summary>
        protected abstract List<int> GetRowIds(int id);
        /// <summary>
        /// Each record has one Int column named "PreId", and a batch holds at most _rowSize
        /// records. The returned dictionary becomes ByteResult and is handed to ByteResultAvailable
        /// subscribers.
        /// </summary>
        protected abstract Dictionary<int, byte[]> GetResult(List<SqlDataRecord> rowIds);

        /// <summary>
        /// Shared state for one OnRun call, used by both the loop and the methods run through
        /// OnInvokeMethod.
        /// </summary>
        private sealed class RunState
        {
            public BaseCaptureManager owner;
            public List<SqlDataRecord> rowList;
            public MethodInvoker getResultInvoker;

            public void BuildControl()
                => this.owner._capt3DControl = this.owner.BuildCaptureControl();
            public void LoadResult()
                => this.owner.ByteResult = this.owner.GetResult(this.rowList);
        }

        /// <summary>
        /// Called only while _capt3DControl is non-null, as checked in Dispose.
        /// </summary>
        private void DisposeCaptureControl()
            => _capt3DControl.Dispose();
    }
}
