/*
 * Implements part of the Workspace control: reading entity indices from a captured back buffer,
 * copying labels and the document to another workspace, page setup and multi-page printing of
 * hidden-lines views, context-menu handlers for rotation and the 3D mouse, and a set of small
 * nested helper types. For printing, PageSetup configures the shared WorkspacePrintDocument and
 * its UseCustomPrintRect flag. Each queued PaperLayout then pairs a HiddenLinesViewOnPaper with a
 * paper size and orientation. During a print job, OnQueryPageSettings and OnPrintPage walk Pages
 * through CurrentPageIndex, and ResetPrintState clears that state once the last page is sent.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Control.Mouse3D;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace devDept.Eyeshot.Control
{
	/// <exclude />
	public abstract partial class Workspace : WorkspaceBase, IWorkspace, IWorkspaceInternal, ISupportWorkManager
	{
        /// <summary>
        /// Returns the indices that htb.GetEntityIndicesFromBmp finds inside selectionBox over the
        /// pixel buffer rgbValues, described by its stride and bytes per pixel. The box arrives in
        /// screen coordinates and is clamped to the viewport before its location is converted to
        /// viewport coordinates. firstOnly is passed through unchanged.
        /// </summary>
        protected internal virtual int[] GetVisibleEntitiesFromBackBuffer(Viewport viewport, byte[] rgbValues, int stride, int bpp, System.Drawing.Rectangle selectionBox, bool firstOnly)
        {
            // Clamping must come before ScreenToViewport, because ClampSelectionBox compares
            // against viewport.Location and Size, which are screen-space values.
            this.ClampSelectionBox(viewport, ref selectionBox);
            selectionBox.Location = viewport.ScreenToViewport(selectionBox.Location);

            // A box that is still negative or has no area after clamping (for example, one lying
            // wholly left of the screen) yields an empty array, and the buffer is never read.
            if (selectionBox.X < 0 || selectionBox.Y < 0 || selectionBox.Width <= 0 || selectionBox.Height <= 0)
            {
                return new int[0];
            }
            else
            {
                int[] visibleEntities = htb.GetEntityIndicesFromBmp(selectionBox, firstOnly, rgbValues, bpp, stride);
                return visibleEntities;
            }
        }

        /// <summary>
        /// Trims box in place so it does not extend past the left or top screen edge, or past the
        /// viewport's right and bottom edges. Example: with the viewport at X=100 and width 200, a
        /// box at X=250 with width 100 has Right 350, which exceeds 299, so its width becomes
        /// 300-250=50.
        /// </summary>
        private void ClampSelectionBox(Viewport viewport, ref System.Drawing.Rectangle box)
        {
            // Example: X=-10 with Width=50 becomes X=0 with Width=40, so the visible part keeps
            // its right edge. A box that lay wholly left of 0 ends up with Width of zero or less,
            // and the caller rejects it.
            if (box.X < 0)
            {
                box.Width = box.Width + box.X;
                box.X = 0;
            }
            else if (box.Right > viewport.Location.X + viewport.Size.Width - 1)
                box.Width = viewport.Location.X + viewport.Size.Width - box.X;
            if (box.Y < 0)
            {
                box.Height = box.Height + box.Y;
                box.Y = 0;
            }
            else if (box.Bottom > viewport.Location.Y + viewport.Size.Height - 1)
                box.Height = viewport.Location.Y + viewport.Size.Height - box.Y;
        }

        public System.Drawing.Color GetPixel(int x, int y)
        {
            return htb.GetPixel(x, y);
        }

        /// <summary>
        /// Labels are copied before the document. replaceRootBlock and keepTessellation are passed
        /// through to Document.CopyTo.
        /// </summary>
        public void CopyTo(Workspace destination, bool replaceRootBlock = true, bool keepTessellation = false)
        {
            this.CopyLabels(destination);
            this.Document.CopyTo(destination.Document, replaceRootBlock, keepTessellation);
        }

        /// <summary>
        /// Appends a Clone() of each label in this.hhe().Labels to destination.hhe().Labels, after
        /// adding a new Viewport to destination.jjo when that list is empty. Labels already in the
        /// destination are kept, so calling this twice duplicates them.
        /// </summary>
        private protected void CopyLabels(Workspace destination) {
            if (destination.jjo.Count == 0)
                destination.jjo.Add(new Viewport());
            foreach (Labels.Label label in this.hhe().Labels)
                destination.hhe().Labels.Add((Labels.Label)label.Clone());
        }

        /// <summary>
        /// ResetOpenBlocks(true) runs before the owned document is purged.
        /// </summary>
        public void Purge()
        {
            this.ResetOpenBlocks(true);
            ownedDocument.Purge();
        }

        #region PageSetupDialog

        [Category("Workspace - Printing")]
        [Description("Print document name. It also appears during print preview preparation.")]
        public string PrintDocumentName
        {
            get
            {
                return printDocument.DocumentName;
            }

            set
            {
                printDocument.DocumentName = value;
            }
        }

        
        /// <summary>
        /// Designer serialization hook: the name is saved only when it differs from the resource
        /// default that ResetPrintDocumentName restores.
        /// </summary>
        private bool ShouldSerializePrintDocumentName()
        {
            return printDocument.DocumentName != global::Resources.bnu(-14856330);
        }

        private void ResetPrintDocumentName()
        {
            printDocument.DocumentName = global::Resources.bnu(-14856330);
        }

        #endregion

        /// <summary>
        /// Shows a page setup dialog if showDialog is true, assigning to this.PrintDialog.Document the same PrintDocument used for printing. 
        /// </summary>
        public bool PageSetup(bool allowMargins = false, bool showDialog = true, int? defaultMargins = null, PaperSize paperSize = null, bool? landscape = null)
		{
            // Applying the paper size first lets the custom-paper check below see the caller's
            // choice.
            if (paperSize != null) // setup a paper size if paperSize has a value
            {
                printDocument.DefaultPageSettings.PaperSize = paperSize;
			}
            // When the dialog is shown, a custom paper size is replaced by the printer's first
            // listed paper. If the printer lists none, the custom size stays.
            if (showDialog && printDocument.DefaultPageSettings.PaperSize.Kind == PaperKind.Custom) // use first paper as default if custom and show dialog
            {
				PaperSize firstPaperSize = printDocument.PrinterSettings.PaperSizes.Cast<PaperSize>().FirstOrDefault();
				if (firstPaperSize != null)
					printDocument.DefaultPageSettings.PaperSize = firstPaperSize;
			}
			if (landscape.HasValue)
			{
                printDocument.DefaultPageSettings.Landscape = landscape.Value;
			}

			PageSetupDialog setupDialog = new PageSetupDialog();     
            setupDialog.Document = printDocument; 
            setupDialog.AllowMargins = allowMargins;            
            // OnPrintPage reads this flag. When true, it prints to PageSettings.PrintableArea;
            // otherwise it uses the margin bounds.
            printDocument.UseCustomPrintRect = !allowMargins; // set margins to 0 by default if margins are not allowed

            // save margins to restore in case of cancel (default ones if present, or page settings otherwise) 
            Margins initialMargins = (Margins)setupDialog.Document.DefaultPageSettings.Margins.Clone();
            // Default margins are applied after initialMargins was cloned, so a cancelled dialog
            // also undoes them. The same value in printer units goes to all four sides.
            if (defaultMargins.HasValue) // assigns default margins to the document page settings (using printer units)
            {
                setupDialog.Document.DefaultPageSettings.Margins.Left = setupDialog.Document.DefaultPageSettings.Margins.Right =
                setupDialog.Document.DefaultPageSettings.Margins.Top = setupDialog.Document.DefaultPageSettings.Margins.Bottom = defaultMargins.Value;
            }
			DialogResult result;
            // With showDialog false, no user choice is made and the result is treated as OK, so
            // the settings above are kept.
            if (showDialog)
                result = setupDialog.ShowDialog(); // shows setup dialog
            else
            {
                setupDialog.Document.DefaultPageSettings.Margins = setupDialog.Document.DefaultPageSettings.Margins; // applying default settings
				result = DialogResult.OK;
			}

            // On OK, the dialog's document is stored back as printDocument. On cancel, only the
            // margins are rolled back; paper size and orientation changes made above remain.
            if (result == DialogResult.OK)
            {
                if (RegionInfo.CurrentRegion.IsMetric) // user prefers to work in metric units (mm or 1/100 of inches)
                {
                    setupDialog.Document.DefaultPageSettings.Margins = PrinterUnitConvert.Convert(setupDialog.Document.DefaultPageSettings.Margins, PrinterUnit.Display, PrinterUnit.TenthsOfAMillimeter);
                }

                this.printDocument = (WorkspacePrintDocument)setupDialog.Document;
            }
            else
            {
                setupDialog.Document.DefaultPageSettings.Margins = initialMargins;
            }

			// Returns true exactly when the settings were accepted, either by the user or
			// implicitly because no dialog was shown.
			return result == DialogResult.OK;
		}
		
		/// <summary>
		/// Sets a printer configuration that is used during printing. Note. PrinterSettings properties can also be assigned within a PrintPage event handler.
		/// </summary>
		public void SetPrinterSettings(PrinterSettings printerSettings, bool showDialog = true) 
		{
			// Replaces the whole PrinterSettings object. ShowPrintDialog is stored on the print
			// document as a flag.
			this.printDocument.PrinterSettings = printerSettings;
            this.printDocument.ShowPrintDialog = showDialog;
		}
		
		/// <summary>
		/// Sets a printer controller that is used during printing. Note. PrintController can also be setup within a PrintPage event handler.
		/// </summary>
		public void SetPrintController(PrintController printController) 
		{
            // A null controller is ignored, so the current PrintController stays in effect.
            if (printController != null)
			    this.printDocument.PrintController = printController;
		}

        /// <summary>
        /// Calls hhm(), then builds a hidden-lines view and hands it to StartWork. When useMargins
        /// is true, it uses the preview variant that also receives size; otherwise it uses the
        /// plain on-paper variant. useBestPaperSize selects between the best-paper and
        /// default-paper preview types.
        /// </summary>
        internal virtual void DrawHiddenLinesOnPaper(Size size, bool useMargins, bool useBestPaperSize) {
            this.hhm();
            HiddenLinesView hiddenLinesView;
            if (useMargins)
                hiddenLinesView = new HiddenLinesViewOnPaperPreview(new HiddenLinesViewSettingsEx(this.hhe(), (IWorkspaceInternal)this, useBestPaperSize ? hiddenLinesViewType.PreviewNoHiddenLinesToBestPaperSize : hiddenLinesViewType.PreviewNoHiddenLinesToDefaultPaperSize), size);
            else
                hiddenLinesView = new HiddenLinesViewOnPaper(new HiddenLinesViewSettingsEx(this.hhe(), (IWorkspaceInternal)this, useBestPaperSize ? hiddenLinesViewType.PreviewNoHiddenLinesToBestPaperSize : hiddenLinesViewType.PreviewNoHiddenLinesToDefaultPaperSize));
            this.StartWork(hiddenLinesView);
        }

        internal static void AdjustPageRect(PrintPageEventArgs e, ref RectangleF rect) {
        }

        /// <summary>
        /// Returns the rectangle to print into, plus the offsets that OnPrintPage subtracts from
        /// PrintableArea. In preview both offsets are zero and the margin bounds are returned
        /// unchanged. On a real device, PrintPageMetrics supplies the offsets and bounds already
        /// shifted by them.
        /// </summary>
        internal static System.Drawing.Rectangle GetPrintBoundsWithOffset(PrintPageEventArgs e, bool isPreview, out int offsetX, out int offsetY) {
            if (isPreview) {
                offsetX = 0;
                offsetY = 0;
                return e.MarginBounds;
            }
            PrintPageMetrics metrics = new PrintPageMetrics(e);
            offsetX = metrics.DpiOffsetX;
            offsetY = metrics.DpiOffsetY;
            return metrics.PrintableBounds;
        }

		
		#region CameraAxes
 
		/// <summary>
		/// Copies the menu item's checked state into hhe().Rotate.Enabled and repaints, so the
		/// change shows without waiting for another redraw.
		/// </summary>
		private void OnRotateMenuClick(object sender, EventArgs e)
		{
            this.hhe().Rotate.Enabled = RotateMenuItem.Checked;
			Invalidate();
		}

        private void OnMouse3DEnabledClick(object sender, EventArgs e)
        {
            this.Mouse3D.Enabled = Mouse3DEnabledMenuItem.Checked;
        }

        /// <summary>
        /// Refreshes the check marks just before the center-of-rotation submenu opens. The three
        /// visibility items are set from one mode value, so at most one of them is checked.
        /// </summary>
        private void OnCenterMenuOpening(object sender, EventArgs e)
        {
            AutoCenterMenuItem.Checked = this.Mouse3D.AutoCenterOfRotation;

            centerOfRotationVisibilityType mode = this.Mouse3D.CenterOfRotationVisibilityMode;

            CenterNeverMenuItem.Checked = mode == centerOfRotationVisibilityType.Never;
            CenterWhenRotatingMenuItem.Checked = mode == centerOfRotationVisibilityType.OnCenterOfRotation;
            CenterAlwaysMenuItem.Checked = mode == centerOfRotationVisibilityType.Always;
        }

        private void OnCenterNeverClick(object sender, EventArgs e)
        {
            this.Mouse3D.CenterOfRotationVisibilityMode = centerOfRotationVisibilityType.Never;
            // Invalidate repaints so the new visibility of the rotation center is drawn at once.
            Invalidate();
        }

        private void OnCenterAlwaysClick(object sender, EventArgs e)
        {
            this.Mouse3D.CenterOfRotationVisibilityMode = centerOfRotationVisibilityType.Always;
            Invalidate();
        }

        private void OnLockHorizonClick(object sender, EventArgs e)
        {
            this.Mouse3D.LockHorizon = LockHorizonMenuItem.Checked;
        }

        /// <summary>
        /// Syncs the rotate, 3D mouse and lock-horizon check marks from the current settings each
        /// time the menu opens. This lets the click handlers simply copy Checked back.
        /// </summary>
        private void OnMenuOpening(object sender, CancelEventArgs e)
		{
            RotateMenuItem.Checked = this.hhe().Rotate.Enabled;
            Mouse3DEnabledMenuItem.Checked = this.Mouse3D.Enabled;
            LockHorizonMenuItem.Checked = this.Mouse3D.LockHorizon;
		}

        /// <summary>
        /// True only when the weak reference still holds a target and that target is this very
        /// instance. A collected target gives false.
        /// </summary>
        private bool IsCurrentWorkspace(WeakReference<IWorkspaceInternal> reference)
        {
            IWorkspaceInternal target;
            return reference.TryGetTarget(out target) && (object)target == (object)this;
        }


        #endregion

	
		internal delegate void DrawSceneCallback(DrawSceneParams drawParams);

		#region Enums/Classes

		/// <summary>
		/// Selection granularity for assemblies, with Branch and Leaf as the only two values.
		/// </summary>
		public enum assemblySelectionType 
		{
			Branch,
			Leaf 
		}

        #endregion

  
        #region CursorContainer

        [Serializable]
        internal sealed class OpenBlockData : IDisposable
        {
            /// <summary>
            /// The block that this open-block entry refers to.
            /// </summary>
            public Block Block;
            /// <summary>
            /// Stack of block-reference entries, created empty with initial capacity 0.
            /// </summary>
            public Stack<Workspace.CurrentBlockRefData> CurrentBlockReferencesData;
            /// <summary>
            /// Optional camera owned by this entry; Dispose releases it when it is set.
            /// </summary>
            public global::devDept.Eyeshot.Camera Camera;
            
            public OpenBlockData( Block block )
            {
                this.Block = block;
                this.CurrentBlockReferencesData = new Stack<Workspace.CurrentBlockRefData>( 0 );
            }

            /// <summary>
            /// Disposes only Camera, and only when it is set. Block and the stacked
            /// CurrentBlockRefData entries are not disposed here.
            /// </summary>
            public void Dispose()
            {
                if( this.Camera != null )
                {
                    this.Camera.Dispose();
                }
            }
        }

        /// <summary>
        /// Records one block reference together with its entity index and its ParentBlockReference.
        /// Dispose disposes only the ParentBlockReference.
        /// </summary>
        [Serializable]
        internal sealed class CurrentBlockRefData : IDisposable
        {
            public int EntityIndex;
            public ParentBlockReference ParentSceneBlockReference;
            public BlockReference BlockReference;
            
            public CurrentBlockRefData(int entityIndex, BlockReference blockReference, ParentBlockReference parentSceneBlockReference)
            {
                this.EntityIndex = entityIndex;
                this.ParentSceneBlockReference = parentSceneBlockReference;
                this.BlockReference = blockReference;
            }

            public void Dispose()
            {
                this.ParentSceneBlockReference.Dispose();
            }
        }

        /// <summary>
        /// Represents a cursor
        /// </summary>
        /// <remarks>
        /// This class holds a reference on a cursor without taking ownership of it. Therefore, when an instance of <see cref="CursorContainer"/> is no longer used, the associated cursor is not disposed. The application is responsible for disposing of it. However, note that several instances of <see cref="CursorContainer"/> are likely to share a reference on a single cursor, which holds the actual reference count to deal with multiple ownership.
        /// </remarks>
        public struct CursorContainer : ICursorContainer
        {
            public CursorContainer(Cursor cursor)
            {
                this.Cursor = cursor;
            }

            public Cursor Cursor;
        }

        /// <summary>
        /// Provides data for <see cref="Control.Workspace.ViewChanged"/> event
        /// </summary>
        public class ViewChangedEventArgs : HandledEventArgs
        {
            /// <summary>
            /// Backing field for ViewType, fixed at construction. Because the class derives from
            /// HandledEventArgs, handlers can also set Handled.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private viewType viewType;

            public ViewChangedEventArgs(viewType viewType)
            {
                this.viewType = viewType;
            }

            /// <summary>
            /// Gets the <see cref="Eyeshot.viewType"/> that was set
            /// </summary>
            public viewType ViewType
            {
                get
                {
                    return this.viewType;
                }
            }
        }

        /// <summary>
        /// Delegate for the <see cref="Control.Workspace.ViewChanged"/> event
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">Provides data for the event</param>        
        public delegate void ViewChangedEventHandler(object sender, ViewChangedEventArgs e);

        /// <summary>
        /// Delegate for the <see cref="Control.Workspace.CameraMove"/> event
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">Provides data for the event</param>        
        public delegate void CameraMoveEventHandler(object sender, CameraMoveEventArgs e);

        /// <summary>
        /// Delegate for the <see cref="Control.Workspace.BoundingBoxChanged"/> event
        /// </summary>
        /// <param name="sender">The source of the event</param>
        public delegate void BoundingBoxChangedHandler(object sender);

        /// <summary>
        /// Delegate for the <see cref="Control.Workspace.SelectionChanged"/> event
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">Provides data for the event</param>        
        /// <remarks>
        /// Note.                            
        /// SelectionChanged event occurs when the user has clicked on an entity or on empty space during selection, or if during selection move a delegate occurs setting SelectionChangedEventArgs.Abort = true .
        /// </remarks>
        public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

        /// <summary>
        /// Delegate for the <see cref="Control.Workspace.ErrorOccurred"/> event
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="args">Provides data for the event</param>        
        public delegate void ErrorEventHandler(object sender, ErrorOccurredEventArgs args);

        /// <summary>
        /// Provides data for the <see cref="Control.Workspace.ErrorOccurred"/> event
        /// </summary>
        public class ErrorOccurredEventArgs : EventArgs
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string message;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private string stackTrace;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private Object objectNotCompiled;

            /// <summary />
            public ErrorOccurredEventArgs(string message, string stackTrace, EntityGraphicsData graphicsDataWithError)
            {
                this.message = message;
                this.stackTrace = stackTrace;

                // When no graphics data is given, ObjectNotCompiled stays null; otherwise it holds
                // that data's Parent.
                if (graphicsDataWithError != null)
                    this.objectNotCompiled = graphicsDataWithError.Parent;
            }

            /// <summary>
            /// Message of the error
            /// </summary>
            public string Message { get { return this.message; } }

            /// <summary>
            /// Stack trace in which the error occurred
            /// </summary>
            public string StackTrace { get { return this.stackTrace; } }

            /// <summary>
            /// Object trying to be tesselated or compiled. Could be of class <see cref="Entities.Entity"/>, <see cref="Block"/>, <see cref="Layer"/>. Could be null if the error message is not associated to a particular entity.
            /// </summary>
            public Object ObjectNotCompiled { get { return this.objectNotCompiled; } }

        }

        #endregion

        #region PageSetUp

        /// <exclude/>
        internal sealed class WorkspacePrintDocument : PrintDocument
        {
            /// <summary>
            /// Set to !allowMargins by PageSetup. It selects between PrintableArea and the margin
            /// bounds in OnPrintPage.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool UseCustomPrintRect;

            /// <summary>
            /// When true, ResetPrintState keeps the Pages list so the same layouts can be printed
            /// again. Dispose clears it first so pages are always released.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool KeepPages;

            /// <summary>
            /// Index of the next page to print. OnPrintPage increments it after each page, and
            /// ResetPrintState sets it back to 0.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public int CurrentPageIndex;

            /// <summary>
            /// Read by the PaperLayout constructor to decide whether paper should be fitted to the
            /// active sheet of a Drawing.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool HasSheetSettings;

            /// <summary>
            /// Stored by SetPrinterSettings.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool ShowPrintDialog = true;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public List<PaperLayout> Pages = new List<PaperLayout>();

            /// <summary>
            /// Set back to true by ResetPrintState.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public bool ReadyToPrint = true;


            /// <summary>
            /// Requires 0 &lt;= CurrentPageIndex &lt; Pages.Count; outside that range the List
            /// indexer throws ArgumentOutOfRangeException.
            /// </summary>
            public PaperLayout GetCurrentPage()
            {
                return this.Pages[this.CurrentPageIndex];
            }

            /// <summary>
            /// PrintDocument raises this before each page. Writing the current layout's paper and
            /// orientation into both the event settings and DefaultPageSettings lets each page use
            /// its own paper. OnPrintPage then reads PrintableArea from those updated defaults.
            /// </summary>
            protected override void OnQueryPageSettings(QueryPageSettingsEventArgs e)
            {
                base.OnQueryPageSettings(e);

                PaperLayout page = this.GetCurrentPage();

                e.PageSettings.PaperSize = base.DefaultPageSettings.PaperSize = page.PaperSize;
                e.PageSettings.Landscape = base.DefaultPageSettings.Landscape = page.Landscape;
            }

            /// <summary>
            /// Each different view must be printed on a different page, so every time the object PrintDocument calls the method OnPrintPage because it needs a new page, we check if there are still views to print, and in this case our method sets the printing parameters (paperSize and printable area) and calls the HiddenLinesViewOnPaper.Print method.
            /// </summary>
            protected override void OnPrintPage(PrintPageEventArgs e)
            {
                // The base call is made first, so PrintPage handlers attached by the application
                // run before the layout is drawn.
                base.OnPrintPage( e );

                // When Pages has run out, the else branch below sets HasMorePages to false and the
                // state is reset without drawing anything.
                if( this.CurrentPageIndex < this.Pages.Count )
                {
                    PaperLayout currentHLV = this.GetCurrentPage();

                    System.Drawing.Rectangle marginBoundsZeroOffset;
                    RectangleF printableArea;

                    int widthMarginsOffsetCorrection;
                    int heightMarginOffsetCorrection;

                    // Preview output gets the unshifted margin bounds. Real printers get bounds
                    // and offsets corrected by the device offsets that PrintPageMetrics reads.
                    marginBoundsZeroOffset = Workspace.GetPrintBoundsWithOffset( e, this.PrintController.IsPreview, out widthMarginsOffsetCorrection, out heightMarginOffsetCorrection );

                    // A usable PrintableArea is preferred. If it has no area, the margin bounds
                    // are used when they have area. If neither does, an EyeshotException is
                    // thrown.
                    if( base.DefaultPageSettings.PrintableArea.Width > 0 && base.DefaultPageSettings.PrintableArea.Height > 0 )
                    {
                        // When margins are disabled, the full printable area is used, shifted by
                        // the device offsets so that it lines up with the Graphics origin.
                        if( this.UseCustomPrintRect )
                        {
                            printableArea = base.DefaultPageSettings.PrintableArea;
                            printableArea.Offset
                                ( -widthMarginsOffsetCorrection, -heightMarginOffsetCorrection );

                            // Width and height are swapped for landscape so the rectangle matches
                            // the rotated page. Example: 850 by 1100 becomes 1100 by 850, with X
                            // and Y unchanged.
                            if( base.DefaultPageSettings.Landscape )
                                printableArea = new RectangleF
                                        ( printableArea.X, printableArea.Y, printableArea.Height, printableArea.Width );
                        }
                        else
                        {
                            // With margins allowed, the page is printed inside the margin bounds
                            // returned by GetPrintBoundsWithOffset.
                            printableArea = marginBoundsZeroOffset;

                            if( RegionInfo.CurrentRegion.IsMetric )
                            {
                                Workspace.AdjustPageRect( e, ref printableArea );
                            }
                        }
                    }
                    else if( e.MarginBounds.Width > 0 && e.MarginBounds.Height > 0 )
                    {
                        printableArea = marginBoundsZeroOffset;

                        if( RegionInfo.CurrentRegion.IsMetric )
                        {
                            Workspace.AdjustPageRect(e, ref printableArea);
                        }
                    }
                    else
                        throw new EyeshotException(global::Resources.bnu(-14854093));

                    // The chosen rectangle is copied into the view, and round caps are set on all
                    // six pens before drawing, so every edge, silhouette and wire is drawn with
                    // round ends on paper.
                    currentHLV.HiddenLinesView.PrintRect = new RectangleF(printableArea.Left, printableArea.Top, printableArea.Width, printableArea.Height);
                    HiddenLinesViewSettingsEx hdlViewSettings = (HiddenLinesViewSettingsEx)currentHLV.HiddenLinesView.HdlViewSettings;
                    hdlViewSettings.PenEdge.SetLineCap(LineCap.Round, LineCap.Round, DashCap.Round);
                    hdlViewSettings.PenSilhouette.SetLineCap(LineCap.Round, LineCap.Round, DashCap.Round);
                    hdlViewSettings.PenWire.SetLineCap(LineCap.Round, LineCap.Round, DashCap.Round);
                    hdlViewSettings.PenHiddenEdge.SetLineCap(LineCap.Round, LineCap.Round, DashCap.Round);
                    hdlViewSettings.PenHiddenSilhouette.SetLineCap(LineCap.Round, LineCap.Round, DashCap.Round);
                    hdlViewSettings.PenHiddenWire.SetLineCap(LineCap.Round, LineCap.Round, DashCap.Round);

                    currentHLV.HiddenLinesView.Print( e );
                    // The index advances only after a page is printed. Example: with 3 pages, the
                    // third call prints index 2, sets the index to 3 and reports HasMorePages
                    // false.
                    ++CurrentPageIndex;
                    e.HasMorePages = CurrentPageIndex < Pages.Count;
                }
                else
                    e.HasMorePages = false;

                // Once the last page is sent, or no page was left, the print state is reset so the
                // next job starts from page 0.
                if( !e.HasMorePages )
                {
                    this.ResetPrintState();
                }

            }

            /// <summary>
            /// Clears Pages unless KeepPages is set, then always clears HasSheetSettings, rewinds
            /// CurrentPageIndex to 0 and sets ReadyToPrint.
            /// </summary>
            public void ResetPrintState()
            {
                if( !this.KeepPages )
                {
                    this.Pages.Clear();
                }

                this.HasSheetSettings = false;
                this.CurrentPageIndex = 0;

                this.ReadyToPrint = true;
            }

            /// <exclude/>
            protected override void Dispose(bool disposing)
            {
                // KeepPages is cleared first so ResetPrintState always empties Pages on disposal.
                this.KeepPages = false;
                this.ResetPrintState();

                base.Dispose(disposing);
            }
        }

        /// <exclude/>
        internal sealed class PaperLayout
        {
            public HiddenLinesViewOnPaper HiddenLinesView;
            public PaperSize PaperSize;
            public bool Landscape;
            public RectangleF PrintRect;

            /// <summary>
            /// Stores the view and picks paper. A Drawing whose print document has HasSheetSettings
            /// gets the printer paper closest to its active sheet. Any other workspace copies the
            /// document's default paper size and orientation.
            /// </summary>
            public PaperLayout(HiddenLinesViewOnPaper hiddenLinesView, Workspace workspace) {
                this.HiddenLinesView = hiddenLinesView;
                if (workspace is Drawing && workspace.printDocument.HasSheetSettings) {
                    this.FitPaperToSheet(( (Drawing)workspace ).ActiveSheet);
                    return;
                }
                PaperSize = workspace.printDocument.DefaultPageSettings.PaperSize;
                Landscape = workspace.printDocument.DefaultPageSettings.Landscape;
            }

            /// <summary>
            /// Finds paper for the sheet using the default printer's paper list. It compares
            /// inches, because PaperSize reports hundredths of an inch. If the printer lists no
            /// papers, PaperSize and Landscape keep their defaults.
            /// </summary>
            private void FitPaperToSheet(Sheet sheet)
            {
                PrinterSettings printerSettings = new PrinterSettings();

                // Both sheet sides are converted from the sheet's own units to inches so they can
                // be compared with the paper dimensions.
                double sheetWidth = sheet.Width * devDept.Geometry.Utility.GetLinearUnitsConversionFactor(sheet.Units, linearUnitsType.Inches);
                double sheetHeight = sheet.Height * devDept.Geometry.Utility.GetLinearUnitsConversionFactor(sheet.Units, linearUnitsType.Inches);

                double sheetArea = sheetWidth * sheetHeight;
                double minDiff = Double.MaxValue;

                foreach (PaperSize candidate in printerSettings.PaperSizes)
                {
                    double paperWidth = candidate.Width / 100.0;
                    double paperHeight = candidate.Height / 100.0;

                    // A match within 0.01 inch on both sides returns at once. Same orientation
                    // gives portrait; swapped sides give landscape.
                    if (Math.Abs(paperWidth - sheetWidth) < 0.01 && Math.Abs(paperHeight - sheetHeight) < 0.01)
                    {
                        this.Landscape = false;
                        this.PaperSize = candidate;
                        return;
                    }

                    if (Math.Abs(paperWidth - sheetHeight) < 0.01 && Math.Abs(paperHeight - sheetWidth) < 0.01)
                    {
                        this.Landscape = true;
                        this.PaperSize = candidate;
                        return;
                    }

                    // Without an exact match, the paper whose area is closest to the sheet's area
                    // wins. Ties keep the earlier candidate because the test is strict.
                    double diff = Math.Abs(paperWidth * paperHeight - sheetArea);

                    if (diff < minDiff)
                    {
                        minDiff = diff;
                        this.PaperSize = candidate;
                        // Landscape is chosen so the paper's long side follows the sheet's long
                        // side. Example: for 8.5 by 11 paper and a 16 by 10 sheet, the paper is
                        // taller than wide and the sheet is wider than tall, so Landscape is true.
                        this.Landscape = paperWidth < paperHeight ? sheetWidth > sheetHeight : sheetWidth < sheetHeight;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Represents a method to be used by Eyeshot in hosting applications, for example to put up and down a lock/unlock license button
        /// </summary>
        public delegate void DesignTimeFuncHandler();

        /// <summary>
        /// Represents a method to be used to show the navigation controls if a Navigation Timer control is added to the client's Windows Form and registered to the viewport of interest.
        /// </summary>
        /// <param name="sender">The source of the event, typically the navigation timer.</param>
        /// <param name="e">The event data.</param>
        public delegate void NavigationTimerHandler(object sender, EventArgs e);

        #region WorkspaceDrawForSelectionEntityDelegate

        /// <summary>
        /// Holds static delegate fields only; it has no logic of its own. The fields stay null
        /// until assigned elsewhere.
        /// </summary>
        private static class SelectionDelegateCache
        {
            public static global::ht.SelectionCallback SelectionDelegateSlotA;
            public static global::ht.SelectionCallback SelectionDelegateSlotB;

            
                public static WorkspaceDrawForSelectionEntityDelegate DrawForSelectionFirst;

            
                public static WorkspaceDrawForSelectionEntityDelegate DrawForSelectionSecond;

            public static WorkspaceDrawForSelectionEntityDelegate DrawForSelectionThird;

            public static WorkspaceDrawForSelectionEntityDelegate DrawForSelectionFourth;

            public static WorkspaceDrawForSelectionEntityDelegate DrawForSelectionFifth;

            public static WorkspaceDrawForSelectionEntityDelegate DrawForSelectionSixth;

            public static WorkspaceDrawForSelectionEntityDelegate DrawForSelectionSeventh;
            
            public static WorkspaceDrawForSelectionEntityDelegate DrawForSelectionEighth;

            public static WorkspaceDrawForSelectionEntityDelegate DrawForSelectionNinth;
        }
        #endregion

        internal delegate void DrawSceneAction(DrawSceneParams drawParams);

        /// <exclude />
        private sealed class PrintPageMetrics
        {
            /// <summary>
            /// Margin bounds shifted left and up by the device offsets, in hundredths of an inch.
            /// </summary>
            public readonly System.Drawing.Rectangle PrintableBounds;

            public readonly int DpiOffsetX;
            public readonly int DpiOffsetY;

            [DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps")]
            private static extern int GetDeviceCaps(IntPtr hdc, Int32 index);

            public PrintPageMetrics(
                PrintPageEventArgs e)
            {
                // The HDC is released right after both GetDeviceCaps queries, because the Graphics
                // object cannot be used for drawing while its HDC is held.
                IntPtr hdc = e.Graphics.GetHdc();

                this.DpiOffsetX = GetDeviceCaps(hdc, 112);
                this.DpiOffsetY = GetDeviceCaps(hdc, 113);

                e.Graphics.ReleaseHdc(hdc);

                // in hundreds of an inch

                this.DpiOffsetX = (int)(this.DpiOffsetX * 100.0 / e.Graphics.DpiX);
                // Converts device units to hundredths of an inch. Example: 60 device units at 600
                // dpi give (int)(60*100/600) = 10.
                this.DpiOffsetY = (int)(this.DpiOffsetY * 100.0 / e.Graphics.DpiY);

                // In hundreds of an inch. Margins are in hundreds of an inch too.
                this.PrintableBounds = e.MarginBounds;

                // Offset shifts the copied rectangle in place, so PrintableBounds ends up
                // expressed relative to the device's drawable origin.
                this.PrintableBounds.Offset(-this.DpiOffsetX, -this.DpiOffsetY);
            }
        }
        private delegate void EntityAction(Entities.Entity entity);

        #region RotationCenterHelper

        /// <summary>
        /// Snapshot of the rotate mode, rotation center and action mode taken from a workspace, so
        /// they can be put back later with RestoreState.
        /// </summary>
        private struct RotationState
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public rotationType RotationMode;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public actionType ActionMode;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            public rotationCenterType RotationCenter;

            public RotationState(Workspace workspace)
            {
                this.RotationMode = workspace.hhe().Rotate.RotationMode;
                this.ActionMode = workspace.ActionMode;
                this.RotationCenter = workspace.hhe().Rotate.RotationCenter;
            }

            /// <summary>
            /// Restores the rotation mode and center first, then ActionMode.
            /// </summary>
            internal void RestoreState(Workspace workspace)
            {
                workspace.hhe().Rotate.RotationMode = this.RotationMode;
                workspace.hhe().Rotate.RotationCenter = this.RotationCenter;
                workspace.ActionMode = this.ActionMode;
            }
        }
        #endregion

        [Serializable]
        private sealed class CursorHelpers {
            /// <summary>
            /// Single shared instance whose methods can be bound to the static delegate fields
            /// below. The fields stay null until assigned.
            /// </summary>
            public static readonly CursorHelpers Instance = new CursorHelpers();
            public static Func<ToolBarButton, bool> ToolBarButtonFilter;
            public static Func<ToolBarButton, bool> PauseToolBarButtonFilter;
            public static Func<Entities.Entity, double> EntityScreenSizeSelector;
            public static Func<Block, string> BlockNameSelector;
            public static Func<Layer, bool> LayerDirtySelector;
            public static Func<Entities.Entity, bool> EntityDirtySelector;
            public static EntityAction ClearCompositeCurveSelectionAction;
            public static EntityAction ClearRegionSelectionAction;
            public static EntityAction ClearBrepEdgesSelectionAction;
            public static EntityAction ClearBrepVerticesSelectionAction;
            public static EntityAction DoNothingEntityAction;
            public static EntityAction SetEntityDirtyAction;
            public static EntityAction ClearEntityDirtyAction;
            public static Func<KeyValuePair<int, Delegate>, int> DelegateKeySelector;
            public static IsInScreenDelegate IsEntityInScreen;
            public static IsInScreenDelegate IsEntityInScreenSecondary;
            public static IsInScreenDelegate IsEntityInScreenTertiary;
            public CursorHelpers() { }

            internal bool IsPauseButton(
                ToolBarButton button) {
                return button is PauseToolBarButton;
            }

            internal double GetScreenSize(
                Entities.Entity entity) { return entity.screenSize; }

            internal bool IsLayerDirty(
                Layer layer) { return layer.isDirtyForFlattenTree; }

            internal bool IsEntityDirty(
                Entities.Entity entity) {
                return entity.isDirtyForFlattenTree;
            }

            internal void DoNothing(
                Entities.Entity entity)
            {
            }

            /// <summary>
            /// The Clear* helpers each use an "as" cast: entities of other types are ignored, and
            /// matching ones have their sub-item selection cleared with selectionStatusType.Entity.
            /// </summary>
            internal void ClearCompositeCurveSelection(
                Entities.Entity entity)
            {
                CompositeCurve curve = entity as CompositeCurve;
                if (curve != null)
                    curve.ClearSubCurvesSelection(selectionStatusType.Entity);
            }

            internal void ClearRegionSelection(
                Entities.Entity entity)
            {
                Entities.Region region = entity as Entities.Region;
                if (region != null)
                    region.ClearSubContoursSelection(selectionStatusType.Entity);
            }
            internal void ClearBrepEdgesSelection(
                Entities.Entity entity)
            {
                Brep brep = entity as Brep;
                if (brep != null)
                    brep.ClearEdgesSelection(selectionStatusType.Entity);
            }

            internal void ClearBrepVerticesSelection(
                Entities.Entity entity)
            {
                Brep brep = entity as Brep;
                if (brep != null)
                    brep.ClearVerticesSelection(selectionStatusType.Entity);
            }
            /// <summary>
            /// Both frustum tests call through the IEntityInternal interface. IsCrossing and
            /// AllVerticesInFrustum are separate checks on the same frustum.
            /// </summary>
            internal bool IsCrossingFrustum(
                Entities.Entity entity,
                FrustumParams frustum)
            {
                return ((Entities.IEntityInternal)entity).IsCrossing(frustum);
            }

            internal bool AllVerticesInFrustum2(
                Entities.Entity entity,
                FrustumParams frustum)
            {
                return ((Entities.IEntityInternal)entity).AllVerticesInFrustum(frustum);
            }

            /// <summary>
            /// Matches only properties whose declared type is exactly Cursor.
            /// </summary>
            internal bool IsCursorProperty(
                global::System.Reflection.PropertyInfo property) {
                return property.PropertyType == typeof( Cursor );
            }

            internal Cursor GetCursorValue(
                global::System.Reflection.PropertyInfo property) {
                // Reads with a null target, so it works only for static properties; an instance
                // property would make GetValue throw.
                return ( Cursor )property.GetValue( null );
            }
        }

        /// <summary>
        /// Both fields are nullable, so "nothing saved" can be told apart from a saved default
        /// value.
        /// </summary>
        private sealed class SavedActionState
        {
            public actionType? SavedAction;
            public CursorContainer? SavedCursor;

            public SavedActionState() { }
        }

        #region WarningUI

        internal delegate void WorkAction();

        /// <exclude/>
        private sealed class WaitSignalInvoker
        {
            public Workspace Owner;
            public WorkAction Callback;

            /// <summary>
            /// Blocks until gne is signalled, signals it again so a later waiter is not left
            /// blocked if the handle resets on release, and only then runs Callback on the waiting
            /// thread.
            /// </summary>
            internal void WaitAndInvoke()
            {
                this.Owner.gne.WaitOne();
                this.Owner.gne.Set();
                this.Callback();
            }
        }
        #endregion

        #region ToolBarHiddenOnMouse

        private sealed class ToolBarHitTester
        {
            /// <summary>
            /// Mouse position captured once, so IsOverToolBar can be passed around as a predicate
            /// over many toolbars.
            /// </summary>
            public MouseEventArgs MouseArgs;

            internal bool IsOverToolBar(ToolBar toolBar)
            {
                return toolBar.fia(this.MouseArgs.X, this.MouseArgs.Y);
            }
        }
        #endregion

        /// <exclude/>
        private sealed class ScreenSizeCalculator
        {
            public Workspace Owner;
            public Viewport Viewport;

            /// <exclude/>
            public ScreenSizeCalculator() { }

            /// <summary>
            /// Returns entity.screenSize when hde accepts the entity for this viewport; otherwise
            /// it returns a negative value. For non-negative sizes that value lies in [-1, 0), so
            /// such entities rank below every accepted one. Example: a size of 4 gives -1/5 = -0.2,
            /// and a size of 0 gives -1.
            /// </summary>
            internal double CalculateScreenSize(Entities.Entity entity)
            {
                if (this.Owner.hde(entity, this.Viewport))
                    return entity.screenSize;
                return -1.0 / (entity.screenSize + 1.0);
            }
        }
        /// <summary>
        /// Selection group
        /// </summary>
        private sealed class SelectedEntitiesCollector
        {

            /// <summary>
            /// geometrical visible selected entities
            /// </summary>
            public global::System.Collections.Generic.HashSet<devDept.Eyeshot.Entities.Entity> Entities;
            /// <summary>
            /// Entities must be assigned before either Add method is called. The HashSet drops
            /// duplicates, and each item is cast directly, so a non-Entity item throws
            /// InvalidCastException.
            /// </summary>
            public SelectedEntitiesCollector() { }

            internal void AddSelectedEntity(
                SelectedItem item) {
                this.Entities.Add(
                    ( devDept.Eyeshot.Entities.Entity )item.Item);
            }

            internal void AddSelectedEntityItem(
                SelectedItem item) {
                this.Entities.Add(
                    ( devDept.Eyeshot.Entities.Entity )item.Item);
            }
        }

        private sealed class PendingEventData {
            public object PendingSender;
            public string PendingKey;
        }

        /// <exclude/>
        private sealed class ArrowHeadDrawer
        {

            /// <exclude/>
            public RenderContextBase arrowRenderContext;
            /// <exclude/>
            public ArrowHeadDrawer() { }

            /// <summary>
            /// Draws an open chevron with its tip at the origin and its arms at X=-6, Y=±3, so it
            /// points along +X. The strip is drawn on arrowRenderContext.
            /// </summary>
            internal void DrawArrowHead(
                RenderContextBase renderContext,
                Object data) {
                this.arrowRenderContext.DrawLineStrip(new Point3D[] { new Point3D(-6, -3), new Point3D(0, 0), new Point3D(-6, 3) });
            }
        }

        /// <exclude/>
        internal sealed class CursorStateTracker
        {
            internal bool PreviousValue;
            internal bool PreviousActive;
            public CursorStateTracker() { }

            internal void UpdateCursorState(
                Workspace workspace,
                bool active) {
                // Reacts only to changes of active. When becoming active while not Moving, it sets
                // the default cursor. When becoming inactive while an action mode is set, it
                // restores the cursor from hfb().
                if( !workspace.Moving & active && !this.PreviousActive )
                    workspace.heg( cursorType.Default );
                else if( !active && workspace.ActionMode != actionType.None && this.PreviousActive )
                    workspace.heg( workspace.hfb() );

                this.PreviousActive = active;
            }

            internal void ComputeChanged(
                Workspace workspace,
                bool value,
                out bool changed)
            {
                // XOR reports a change whenever the new value differs from the previous one.
                // Example: previous false and value true give true; the stored value then becomes
                // true.
                changed = value ^ this.PreviousValue;
                this.PreviousValue = value;
            }
        }
        /// <exclude/>
        private sealed class SpeedFactorMenuHandler
        {
            public Workspace Owner;
            public int SpeedIndex;

            /// <exclude/>
            public SpeedFactorMenuHandler() { }

            /// <summary>
            /// Acts as a radio group. Only the clicked item in gff's drop-down is checked, and
            /// SpeedFactor is taken from SpeedPresets.dzt at this handler's SpeedIndex. Each item's
            /// handler carries its own index.
            /// </summary>
            internal void OnSpeedItemClick(
                Object sender,
                global::System.EventArgs e) {
                foreach( ToolStripMenuItem item in ( ToolStripItemCollection )( (ToolStripDropDownItem)this.Owner.gff ).DropDownItems )
                {
                    if (item == sender)
                    {
                        item.Checked = true;
                        this.Owner.Mouse3D.
                            SpeedFactor = SpeedPresets.dzt[this.SpeedIndex];
                    }
                    else
                        item.Checked = false;
                }
            }
        }

        /// <exclude/>
        private sealed class ViewRefresher
        {
            public Viewport Viewport;
            public Workspace Owner;
            public Object Sender;

            /// <exclude/>
            public ViewRefresher() { }

            /// <summary>
            /// Calls fwg on the viewport, then gsh. Last, it raises gkd, with the null-conditional
            /// call skipping it when there are no subscribers.
            /// </summary>
            internal void RefreshAndRaise()
            {
                this.Viewport.fwg( this.Owner, this.Owner.hsz, this.Owner.hta, 1.0 );

                this.Owner.gsh();

                this.Owner.gkd?.Invoke( this.Sender, EventArgs.Empty );
            }

        }
        /// <exclude/>
        private sealed class ClipboardWriter
        {
            public string Format;
            public Object Data;


            public ClipboardWriter() { }

            /// <summary>
            /// Clipboard.SetData must run on an STA thread, which is why the format and data are
            /// captured in this object for a later call.
            /// </summary>
            internal void CopyToClipboard()
            {
                Clipboard.SetData
                    ( this.Format, this.Data );
            }
        }

    }
}
