using System.Windows.Forms;
using System.Drawing;
using NormeLin;
using DevComponents.DotNetBar;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using ValvoNia.Base;
using System.Drawing.Drawing2D;
using System.Collections.ObjectModel;
using ValvoNia.Base.Collections;
using NormeLin.Plm;
using ElnoRa.ZoneControl;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    /// <summary>Poste de travail dans le gamme</summary>
    public partial class Workstation : PictureBox, IGridItem
    {
        /// <summary>Rapporte la mise à l'échelle du contrôle</summary>
        /// <param name="factor"></param>
        /// <param name="specified"></param>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
		{
			// X or Y rescales the location; Width or Height changes the zoom and rebuilds all
			// sizes, so a pure relocation never alters the zoom.
			if (specified.HasFlag(BoundsSpecified.X) || specified.HasFlag(BoundsSpecified.Y))
			
				base.ScaleControl(factor, BoundsSpecified.Location);

			if ((specified & BoundsSpecified.Size) != BoundsSpecified.None)
			{
				// The zoom is cumulative: two successive scalings by 1.25 and 0.8 bring it back to
				// its starting value. Only the width factor is used, so non-uniform scaling is
				// taken as uniform.
				this.zoomLevel *= factor.Width;
				

				// Every size is a base value times the zoom and the DPI factor, for example 75 at
				// zoom 1.5 and a DPI factor of 1.25 gives a spacing of 140.625.
				this.workstationWidth = ConstWidth * this.zoomLevel * (float)dpiManager.YFactor;
				

				this.spaceY = 75f * this.zoomLevel * (float)dpiManager.YFactor;
				this.toolingSpacing = 20f * this.zoomLevel * (float)dpiManager.YFactor;
				this.toolingMarginTop = 8f * this.zoomLevel * (float)dpiManager.YFactor;
				this.toolingBottomMargin = 30f * this.zoomLevel * (float)dpiManager.YFactor;


				// The position is recomputed only after all sizes have been updated, because it
				// depends on them.
				this.SetPictureBoxLocation();
			}
			
		}
		
		/// <summary>See base class</summary>
		protected override void Dispose(bool disposing)
		{
			// The base control is released before the fields below are cleared.
			base.Dispose(disposing);

			this.superTooltipInfo = null;
			this.connectionCollection = null;

			if (this.buttonZones != null)
			{
				this.buttonZones.Clear();
				this.buttonZones = null;
			}

			if (this.checkBoxZones != null)
			{
				this.checkBoxZones.Clear();
				this.checkBoxZones = null;
			}

			if (this.workstationItem != null)
			{
				// The tooling handler is detached before the item reference is dropped; after that
				// point it could no longer be reached to unsubscribe.
				if (this.workstationItem.WorkstationViewRow != null)
					this.workstationItem.WorkstationViewRow.ToolingLinkCollection.ListChanged -= this.OnWorkStationToolingCollectionChanged;

				this.workstationItem.PropertyChanged -= OnWorkstationItemPropertyChanged;
				this.workstationItem = null;
			}

			if (this.superTooltip != null)
			{
				this.superTooltip.Dispose();
				this.superTooltip = null;
			}

			if (this.toolingCollection != null)
			{
				foreach (ToolingItem tooling in this.toolingCollection)
					tooling.Dispose();
				// The handler is detached before clearing, so Clear does not raise ListChanged
				// into a control being disposed.
				this.toolingCollection.ListChanged -= this.OnWorkStationToolingCheckBoxChanged;
				this.toolingCollection.Clear();
				this.toolingCollection = null;
			}
			
			if (this.menuContext != null)
			{
				// The context menu is unbound from this control before the menu bar is disposed.
				this.menuContext.SetContextMenuEx(this, null);
				this.menuContext.Dispose();
				this.menuContext = null;
			}

			if (this.buttonItem != null)
			{
				this.buttonItem.PopupOpen -= OnContextMenuPopupOpen;
				this.buttonItem.Dispose();
				this.buttonItem = null;
			}


			// Reset ZoneControl
			if (this.zoneControlManager != null)
			{
				this.zoneControlManager.Dispose();
				this.zoneControlManager = null;
			}

			// Free
			this.manager = null;
		}

		
	

		/// <summary>Round rectangle</summary>
		/// <param name="x">Left</param>
		/// <param name="y">Top</param>
		/// <param name="width">Width</param>
		/// <param name="height">Height</param>
		/// <param name="Radius">Rayon applique a chaque coin</param>
		public static GraphicsPath DrawRoundRect(float x, float y, float width, float height, float Radius)
		{
			return DrawRoundRect(x, y, width, height, Radius, Radius, Radius, Radius);
		}
		/// <summary>Round rectangle</summary>
		/// <param name="x">Left</param>
		/// <param name="y">Top</param>
		/// <param name="width">Width</param>
		/// <param name="height">Height</param>
		/// <param name="R1">Top left radius</param>
		/// <param name="R2">Top right radius</param>
		/// <param name="R3">Bottom right radius</param>
		/// <param name="R4">Bottom left radius</param>
		public static GraphicsPath DrawRoundRect(float x, float y, float width, float height, float R1, float R2, float R3, float R4)
		{
			// Radii below one pixel are treated as zero, so no arc is added at that corner and the
			// path keeps a square corner there.
			float numM = 1.0f;
			if (R1 < numM)
				R1 = 0f;
			if (R2 < numM)
				R2 = 0f;
			if (R3 < numM)
				R3 = 0f;
			if (R4 < numM)
				R4 = 0f;
			GraphicsPath res = new GraphicsPath();

			// Top left
			res.AddLine(x + R1, y, x + width - (R2 * 2), y); // Ligne
			// Arcs are drawn in a bounding box twice the radius wide; angles are in degrees,
			// clockwise from the positive x axis.
			if (R2 != 0)
				res.AddArc(x + width - R2 * 2, y, R2 * 2, R2 * 2, 270, 90); // ARc

			// Top rigth
			res.AddLine(x + width, y + R2, x + width, y + height - (R3 * 2)); // Ligne
			if (R3 != 0)
				res.AddArc(x + width - (R3 * 2), y + height - (R3 * 2), R3 * 2, R3 * 2, 0, 90); // Arc

			// Bottom right
			res.AddLine(x + width - (R3 * 2), y + height, x + R4, y + height); // Ligne
			if (R4 != 0)
				res.AddArc(x, y + height - (R4 * 2), R4 * 2, R4 * 2, 90, 90); // Arc
			
			// Gauche
			res.AddLine(x, y + height - (R4 * 2), x, y + R1); // Ligne
			if (R1 != 0)
				res.AddArc(x, y, R1 * 2, R1 * 2, 180, 90); // Arc

			// Close
			res.CloseFigure();
			return res;
		}

#if LAYOUTGAMME_REPEATED_MEMBERS // repeats the member of the same name in Workstation.Constructor.cs; one copy is built
		public delegate void WorkstationPopupOpenEventHandler(object sender, WorkstationPopupOpenEventArgs e);
#endif
	}
	
	/// <summary>
	/// CanSaveTimes is true unless a handler sets it to false.
	/// </summary>
	public class WorkstationPopupOpenEventArgs:PopupOpenEventArgs
	{
		public bool CanSaveTimes = true;
	}
	/// <summary>Collection of workstations</summary>
	public class WorkstationCollection : SortableBindingList<Workstation>
	{
	}
}
