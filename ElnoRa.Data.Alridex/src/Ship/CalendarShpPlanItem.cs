/*
 * Draws and keeps in step one calendar bar of a shipping plan, backed by a carriage, shipment or
 * package row whose departure forecast gives the bar's day. Each bar listens to its row so that a
 * rename updates the bar text. Paint draws a rounded frame, a lighter fill, an optional image and
 * paperclip, centred text, and then either a drawing list or a circular production progress built
 * from a composition query. Copies made by Copy share the row and the progress data, and text,
 * colour, image and attachment flag pass both ways between a copy and its BaseCalendarItem through
 * paired events.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.ProgressMonitor;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentDet;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace ElnoRa.Data.Alridex.Ship
{
	using Graphics = System.Drawing.Graphics;

	/// <summary>
	/// Calendar item whose day comes from the row's departure forecast. Its look is refreshed from
	/// the row, from its base item and from the progress monitor.
	/// </summary>
	internal class CalendarShpPlanItem : DevComponents.DotNetBar.Schedule.CustomCalendarItem
	{
		#region Constructors

		public CalendarShpPlanItem(string Note,
									Color color,
									Row row,
									CalendarShpPlanItemType calendarShpPlanItemType,
									bool attachedDocument,
									string drawingList)
		{
			this.row = row;

			this.Text = Note;
			this.itemColor = color;
			this.drawingList = drawingList;
			progressValue = new ProgressMonitorData();
			// Row must not be null here; renaming the record updates the bar text. CancelEvent
			// and Dispose remove this handler.
			Row.PropertyChanged += rowPropertyChanged;
			this.attachedDocument = attachedDocument;
			// Hooks this item's own change events so that later edits are pushed on to
			// BaseCalendarItem once one is set.
			itemChangedEvents(true);
			ItemType = calendarShpPlanItemType;
		}

		#endregion Constructors

		#region Public Properties

		const int cornerSize = 10;
		const int imageSize = 5;
		/// <summary>
		/// StartTime adds this value as minutes, not hours.
		/// </summary>
		const double spanEndHours = 9.5;
		System.Drawing.Color itemColor = Color.Black;
		Image image;
		ProgressMonitorData progressValue;
		Row row;
		bool attachedDocument;
		string drawingList = string.Empty;
		CalendarShpPlanItemType itemType;
		/// <summary>
		/// Every item made by Copy is kept here so that a new ProgressValue reaches all of them.
		/// </summary>
		List<CalendarShpPlanItem> copies = new List<CalendarShpPlanItem>();

		public override DevComponents.DotNetBar.Schedule.CustomCalendarItem BaseCalendarItem
		{
			get { return base.BaseCalendarItem; }
			// Handlers move from the old base item to the new one only when the reference really
			// changes, so setting the same item twice does not subscribe twice.
			set
			{
				if (this.BaseCalendarItem != value)
				{
					if (this.BaseCalendarItem != null)
						baseCalendarItemEvent(false);
					base.BaseCalendarItem = value;
					if (value != null)
						baseCalendarItemEvent(true);
				}
			}
		}

		public Image Image
		{
			get { return image; }
			set
			{
				if (this.image != value)
				{
					image = value;
					OnImageChanged(EventArgs.Empty);
				}
			}
		}

		public bool AttachedDocument
		{
			get { return attachedDocument; }
			// Raises ImageChanged even when the flag is unchanged. planningEvent then passes the
			// flag and image on to the base item.
			set
			{
				attachedDocument = value;
				OnImageChanged(EventArgs.Empty);
			}
		}

		public string DrawingList
		{
			get { return drawingList; }
			set { drawingList = value; }
		}

		public override DateTime StartTime
		{
			get { return base.StartTime; }
			set
			{
				if (this.StartTime != value)
				{
					base.StartTime = value;
					// The end is pushed 9.5 minutes after the start, so an item fills its 10-minute slot
					// less the half-minute offset of the planning. Only a changed start moves the end,
					// so setting the same start again leaves a separately set EndTime alone.
					base.EndTime = value + TimeSpan.FromMinutes(spanEndHours);
				}
			}
		}

		public Row Row
		{
			get { return row; }
			// Moves the rename handler from the old row to the new one, so a replaced row no
			// longer changes this bar's text.
			set
			{
				if (row != null)
					row.PropertyChanged -= rowPropertyChanged;
				row = value;
				if (row != null)
					row.PropertyChanged += rowPropertyChanged;
				this.Refresh();
			}
		}
		public ProgressMonitorData ProgressValue
		{
			get { return progressValue; }
			// Copies share this same monitor instance. Assigning a new one here sets it on each
			// recorded copy, which passes it on to its own copies in turn.
			set
			{
				if (this.progressValue != value)
				{
					progressValue = value;
					foreach (var item in copies)
						item.ProgressValue = value;
				}
			}
		}

		public Color Color
		{
			get { return itemColor; }
			set
			{
				if (itemColor != value)
				{
					itemColor = value;
					OnColorChanged(EventArgs.Empty);
				}
			}
		}

		public CalendarShpPlanItemType ItemType
		{
			get { return itemType; }
			set { itemType = value; }
		}

		public DateTime DisplayDate
		{
			// The day part of the row's forecast, read from the field that matches ItemType. With
			// no row, or an ItemType outside the three handled kinds, it throws.
			get
			{
				if (ItemType == CalendarShpPlanItemType.Carriage && row != null)
					return (row as Carriage_Row).CAR_DEP_FCAST.ToDateTime(true).Date;
				if (ItemType == CalendarShpPlanItemType.Shipment && row != null)
					return (row as Shipment_Row).SHP_DEP_FCAST.ToDateTime(true).Date;
				if (ItemType == CalendarShpPlanItemType.Package && row != null)
					return (row as Package_Row).PKG_DEP_FCAST.ToDateTime(true).Date;

				throw new Exception("DisplayDate not set");
			}
		}

		#endregion Public Properties

		#region Pubilc metods

		/// <summary>
		/// Build production progress monitor
		/// </summary>
		/// <returns></returns>
		ProgressMonitorData setProgressMonitor()
		{
			string firsttitle = string.Empty;
			DataView dvProduction = null;
			var carrage = row as Carriage_Row;
			double productionCount = 0;

			if (row is Carriage_Row)
			{
				firsttitle = "מצב ייצור מנה";
			}

			var shipment = row as Shipment_Row;
			if (shipment != null)
			{
				firsttitle = " מצב ייצור תיק שילוח";
			}

			// A carriage row takes this branch before the shipment test, so only one query runs.
			if (carrage != null)
			{
				var hashShpIds = NormeLin.Plm.Ship.CarriageShp.CarriageShp_Factory.GetShpIdsByCarIds(new() { carrage.CAR_ID.ToInt32() }).ToHashSet();
				var hashPkgIds = ShipmentDet_Factory.GetPkgIdsByShpIds(hashShpIds);
				dvProduction = NormeLin.Plm.Ship.Commons.QueriesFactory.GetShpWithPkgCompositionDataMonitorByComId(-1, hashShpIds, hashPkgIds);
			}
			else if (shipment != null)
			{
				//יצור תיק שילוח
				var hashPkgIds = ShipmentDet_Factory.GetPkgIdsByShpIds([shipment.SHP_ID.ToInt32()]);
				dvProduction = NormeLin.Plm.Ship.Commons.QueriesFactory.GetShpWithPkgCompositionDataMonitorByComId(shipment.COM_ID.ToInt32(), [shipment.SHP_ID.ToInt32()], hashPkgIds);
			}
			else
			{
				var package = row as Package_Row;

				if (package != null)
				{
					// The title for a package is set only here, while the carriage and shipment
					// titles are set above.
					firsttitle = "מצב ייצור אריזה";
					dvProduction = NormeLin.Plm.Ship.Commons.QueriesFactory.GetPackageCompositionDataMonitorByComId(package.COM_ID.ToInt32(), package.PKG_ID.ToInt32());
				}
			}

			if (dvProduction != null)
				productionCount = calculateProductionCount(dvProduction);

			var progressMonitor = new ProgressMonitorData(firsttitle);
			progressMonitor.AddValues(new ProgressMonitorValues(firsttitle, productionCount, Color.FromArgb(0x91, 0xD2, 0xFF).ToArgb(), firsttitle));
			return progressMonitor;
		}

		/// <summary>
		/// Subscribes or unsubscribes the handlers that copy this item's text, colour, image and
		/// flag into BaseCalendarItem. Dispose calls it with false.
		/// </summary>
		void itemChangedEvents(bool apply)
		{
			if (apply)
			{
				TextChanged += noteChanged;
				ColorChanged += carChanged;
				ImageChanged += planningEvent;
			}
			else
			{
				TextChanged -= noteChanged;
				ColorChanged -= carChanged;
				ImageChanged -= planningEvent;
			}
		}

		void baseCalendarItemEvent(bool apply)
		{
			// Listens to the base item's events so that changes made there are pulled into this
			// item. This is the reverse of itemChangedEvents.
			if (BaseCalendarItem is CalendarShpPlanItem item)
			{
				if (apply)
				{
					item.TextChanged += new(textChanged);
					item.ColorChanged += new(colorChanged);
					item.ImageChanged += new(attachedDocumentChanged);
				}
				else
				{
					item.TextChanged -= textChanged;
					item.ColorChanged -= colorChanged;
					item.ImageChanged -= attachedDocumentChanged;
				}
			}
		}

		private void noteChanged(object? sender, EventArgs e)
		{
			if (BaseCalendarItem is CalendarShpPlanItem item)
			{
				item.Text = Text;
			}
		}

		private void textChanged(object? sender, EventArgs e)
		{
			if (BaseCalendarItem is CalendarShpPlanItem item)
			{
				Text = item.Text;
				this.Refresh();
			}
		}

		public override void RecalcSize()
		{
			base.RecalcSize();
		}

		/// <summary>
		/// The frame is painted before the content, because the content path is one pixel smaller
		/// and would otherwise be covered. The compositing quality is put back afterwards, since
		/// the Graphics object is shared with other items.
		/// </summary>
		public override void Paint(DevComponents.DotNetBar.ItemPaintArgs e)
		{
			Graphics g = e.Graphics;

			var originalCompositingQuality = g.CompositingQuality;

			g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
			drawCorners(g);
			DrawContent(g);
			g.CompositingQuality = originalCompositingQuality;
		}

		/// <summary>
		/// Draw time spans corners
		/// </summary>
		/// <param name="g"></param>
		void drawCorners(Graphics g)
		{
			using (GraphicsPath gp = getPath(g, 0))
			{
				// White would leave the lightened fill invisible, so black is used as the base for
				// the frame colour instead.
				HSLColor hsl = new(this.itemColor);

				if (this.itemColor == Color.White)
					hsl = new(Color.Black);

				// Darkens the colour for the border and for the selected fill, while unselected
				// items are filled white.
				hsl.Luminosity -= 50;
				using (var selectedBrush = new SolidBrush(hsl))
					g.FillPath((this.IsSelected ? selectedBrush : Brushes.White), gp);
				using (var borderPen = new Pen(hsl))
					g.DrawPath(borderPen, gp);
			}
		}

		/// <summary>
		/// Draw time span
		/// </summary>
		/// <param name="g"></param>
		private void DrawContent(Graphics g)
		{
			// Clips to the inner rounded path so that the fill, images and text cannot paint over
			// the frame drawn by drawCorners.
			using (GraphicsPath gp = getPath(g, -1))
			{
				Region oldClip = g.Clip;

				using (Region region = new Region(oldClip.GetRegionData()))
				{
					region.Intersect(gp);

					RectangleF bounds = Bounds;

					HSLColor backColor = new(this.itemColor);
					// The inner fill is lighter than the item colour, and the frame is darker.
					backColor.Luminosity += 10;

					using (var backBrush = new SolidBrush(backColor))
					{
						g.Clip = region;
						g.FillPath(backBrush, gp);

						if (Image != null)
						{
							// Bars lower than 20 pixels use a 16×16 image at X+6, Y+2. Taller bars
							// use 32×32 at X+6, Y+3, because imageSize/2 is integer division and
							// gives 2.
							if (bounds.Height < 20f)
								using (var resized = Image.ResizeImage(new(16, 16)))
									g.DrawImage(resized,
										Bounds.X + imageSize + 1, Bounds.Y + imageSize / 2);
							else
								using (var resized = Image.ResizeImage(new(32, 32)))
									g.DrawImage(resized,
										Bounds.X + imageSize + 1, Bounds.Y + imageSize / 2 + 1);
						}

						if (attachedDocument)
						{
							using var attacheImage = Properties.Resources.Paperclip32x32.ToBitmap();

							// The paperclip sits at the right edge. A small bar places the
							// 16-pixel icon at X+Width-22, and a tall bar places the unscaled
							// 32-pixel icon at X+Width-38.
							if (bounds.Height < 20f)
								using (var resizedAttache = attacheImage.ResizeImage(new(16, 16)))
									g.DrawImage(resizedAttache,
										Bounds.X + Bounds.Width - 16 - imageSize - 1,
										Bounds.Y + imageSize / 2);
							else
								g.DrawImage(attacheImage,
									Bounds.X + Bounds.Width - 32 - imageSize - 1,
									Bounds.Y + imageSize / 2 + 1);
						}

						string text = this.Text;

						using (StringFormat sf = new())
						{
							sf.Alignment = StringAlignment.Center;
							sf.LineAlignment = StringAlignment.Center;
							g.DrawString(text, SystemFonts.DefaultFont, Brushes.Navy, bounds, sf);
						}

						// A carriage with a non-zero CAR_TYP shows neither the drawing list nor
						// the progress circle.
						bool drawCarrageProccessView = false;
						Carriage_Row carrageRow = row as Carriage_Row;
						if (carrageRow != null)
						{
							if (carrageRow.CAR_TYP.ToInt32(0) != 0)
							{
								drawCarrageProccessView = true;
							}
						}

						if (bounds.Height > 19)
						{
							if (drawCarrageProccessView is false)
							{
								bool drawingListShown = false;

								// A non-empty drawing list replaces the progress circle, but only
								// for shipments and only when Param.ShipementDrawingInfo is on.
								if (ItemType == CalendarShpPlanItemType.Shipment && Param.ShipementDrawingInfo)
								{
									if (drawingList != null && DrawingList.Length > 0)
									{
										using (StringFormat sf = new())
										{
											RectangleF boundsDrawingList = this.Bounds;
											// Four pixels are taken off the height so that the
											// bottom-aligned list clears the rounded frame.
											boundsDrawingList.Height -= 4;

											sf.Alignment = StringAlignment.Center;
											sf.LineAlignment = StringAlignment.Far;
											g.DrawString(DrawingList, SystemFonts.DefaultFont, Brushes.Navy, boundsDrawingList, sf);
										}

										drawingListShown = true;
									}
								}

								if (!drawingListShown)
								{
									// The progress area starts 42 pixels below the top. On shorter
									// bars the Graphics clip cuts it off.
									var imageBounds = new RectangleF(Bounds.X + imageSize + 1, Bounds.Y + 42, 150f, 20f);

									var progress = ProgressValue;

									progress.Style = ProgressStyle.Circle;

									using (var font = new Font("Arial", 9f))
									{
										progress.Draw(g, Rectangle.Round(imageBounds), font);

										if (progress.Count == 1)
										{
											using var format = new StringFormat();
											format.Alignment = StringAlignment.Center;
											format.LineAlignment = StringAlignment.Center;
											format.Trimming = StringTrimming.Character;
											format.FormatFlags = StringFormatFlags.LineLimit;

											// With a single value, the percentage is drawn as text
											// on top of the circle. The "#####" format prints 25.4
											// as "25%", and 0 as just "%". FillValue must be
											// non-null.
											g.DrawString($"{(float)progress[0].FillValue!.Value:#####}%", font, Brushes.Black, imageBounds, format);
										}
									}
								}
							}
						}
					}
				}

				// Restore clip region.
				g.Clip = oldClip;
				// After the clip is restored, the selection outline is drawn along the inner path.
				if (IsSelected)
					g.DrawPath(Pens.Black, gp);
			}
		}

		/// <summary>
		/// Get time span round corners path
		/// </summary>
		/// <param name="g"></param>
		/// <param name="offset"></param>
		/// <returns></returns>
		GraphicsPath getPath(Graphics g, int offset)
		{
			GraphicsPath gp = new();
			Rectangle rect = this.Bounds;
			rect.Inflate(offset, offset);
			rect.Width--;
			rect.Height--;
			Rectangle paintingRect = new(rect.Right - cornerSize, rect.Bottom - cornerSize, cornerSize, cornerSize);

			gp.AddArc(paintingRect, 0, 90);
			paintingRect.X = rect.X;
			gp.AddArc(paintingRect, 90, 90);
			paintingRect.Y = rect.Y;
			gp.AddArc(paintingRect, 180, 90);
			paintingRect.X = rect.Right - cornerSize;
			gp.AddArc(paintingRect, 270, 90);
			// Joins the four arcs with straight sides.
			gp.CloseAllFigures();
			return gp;
		}

		public override void InternalMouseMove(MouseEventArgs objArg)
		{
			this.HitArea = getHitArea(objArg);
			base.InternalMouseMove(objArg);
		}

		private DevComponents.DotNetBar.Schedule.CalendarItem.eHitArea getHitArea(MouseEventArgs objArg)
		{
			// Only Move or None is ever returned. An unlocked bar can therefore be dragged but is
			// never offered an edge resize.
			if (!this.Locked)
				return DevComponents.DotNetBar.Schedule.CalendarItem.eHitArea.Move;
			else
				return DevComponents.DotNetBar.Schedule.CalendarItem.eHitArea.None;
		}

		protected override void InvokeDoubleClick()
		{
			base.InvokeDoubleClick();
		}

		protected override void OnClick()
		{
			base.OnClick();
		}

		public override void InternalMouseDown(MouseEventArgs objArg)
		{
			base.InternalMouseDown(objArg);
		}

		public override DevComponents.DotNetBar.BaseItem Copy()
		{
			// The empty text is overwritten by CopyToItem. The new item also subscribes to the row
			// in its constructor.
			CalendarShpPlanItem calendarItem = new CalendarShpPlanItem("", this.itemColor, this.row, this.ItemType, this.attachedDocument, this.drawingList);
			this.CopyToItem(calendarItem);
			copies.Add(calendarItem);
			calendarItem.progressValue = this.progressValue;
			return calendarItem;
		}

		protected override void CopyToItem(DevComponents.DotNetBar.BaseItem copy)
		{
			CalendarShpPlanItem calendarItem = copy as CalendarShpPlanItem;
			calendarItem.itemColor = this.itemColor;
			calendarItem.image = this.image;
			calendarItem.progressValue = this.progressValue;
			calendarItem.attachedDocument = this.attachedDocument;
			base.CopyToItem(calendarItem);
			// The row field is assigned after base.CopyToItem, so the copy ends up with this
			// item's row without going through the Row setter.
			calendarItem.row = this.row;
		}

		protected override void Dispose(bool disposing)
		{
			// Unhooks all three kinds of handler: its own events, the row and the base item.
			// Otherwise the row or the base item would keep calling into a disposed bar.
			itemChangedEvents(false);
			if (row != null)
				row.PropertyChanged -= rowPropertyChanged;
			baseCalendarItemEvent(false);
			base.Dispose(disposing);
		}

		/// <summary>
		/// Uses only rows with COM_TYP 3 and returns votavm3 as a percentage of tavm3k. For
		/// example, sums of 10 and 40 give 25. A zero total, an empty view or null gives 0 instead
		/// of a division by zero.
		/// </summary>
		double calculateProductionCount(DataView productionView)
		{
			double totalComponentCount = 0;
			double hatavaComponentCount = 0;
			if (productionView != null)
			{
				var productionRows = productionView.Table.Select($"COM_TYP = {3}");
				if (productionRows.Length > 0)
				{
					foreach (System.Data.DataRow item in productionRows)
					{
						totalComponentCount += item["tavm3k"].ToDouble(0);
						hatavaComponentCount += item["votavm3"].ToDouble(0);
					}
				}
			}
			if (totalComponentCount == 0) return totalComponentCount;
			return hatavaComponentCount * 100 / totalComponentCount;
		}

		#endregion Pubilc metods

		#region Private metods

		/// <summary>
		/// Only the name field that matches the row's type changes the text: CAR_NAM, SHP_NAM or
		/// PKG_NUM. Other property changes are ignored.
		/// </summary>
		void rowPropertyChanged(object? sender, PropertyChangedEventArgs e)
		{
			var carriage = row as Carriage_Row;

			if (carriage != null)
			{
				if (e.PropertyName == "CAR_NAM")
					this.Text = carriage.CAR_NAM.ToString();
			}
			else
			{
				var shipment = row as Shipment_Row;

				if (shipment != null)
				{
					if (e.PropertyName == "SHP_NAM")
						this.Text = shipment.SHP_NAM.ToString();
				}
				else
				{
					var package = row as Package_Row;

					if (package != null)
					{
						if (e.PropertyName == "PKG_NUM")
							this.Text = package.PKG_NUM.ToString();
					}
				}
			}
		}

		/// <summary>
		/// Cancel screen events
		/// </summary>
		public void CancelEvent()
		{
			Row.PropertyChanged -= rowPropertyChanged;
		}

		/// <summary>
		/// Recalculate production monitor
		/// </summary>
		public void UpdateProgressMonitor()
		{
			// Goes through the ProgressValue setter, so the new monitor also reaches every copy.
			ProgressValue = setProgressMonitor();
		}

		/// <summary>
		/// Update calendar bar by slider again
		/// </summary>
		/// <param name="newDate"></param>
		internal void SetForecast(DateTime newDate)
		{
			// DisplayDate is date-only, so a newDate carrying a time of day never matches and is
			// always written. The getter also throws when there is no row.
			if (DisplayDate == newDate) return;

			switch (ItemType)
			{
				case CalendarShpPlanItemType.Carriage:
					if (row != null)
						(row as Carriage_Row)!.CAR_DEP_FCAST = newDate;
					break;

				case CalendarShpPlanItemType.Shipment:
					if (row != null)
						(row as Shipment_Row)!.SHP_DEP_FCAST = newDate;
					break;

				case CalendarShpPlanItemType.Package:
					if (row != null)
						(row as Package_Row)!.PKG_DEP_FCAST = newDate;
					break;
			}
		}

		/// <summary>
		/// Reset Forecast
		/// </summary>
		internal void ResetForecast()
		{
			// Clears the forecast field for the item's kind, and leaves the row unchanged when
			// there is no row.
			switch (ItemType)
			{
				case CalendarShpPlanItemType.Carriage:
					if (row != null)
						(row as Carriage_Row)!.CAR_DEP_FCAST = null;
					break;

				case CalendarShpPlanItemType.Shipment:
					if (row != null)
						(row as Shipment_Row)!.SHP_DEP_FCAST = null;
					break;

				case CalendarShpPlanItemType.Package:
					if (row != null)
						(row as Package_Row)!.PKG_DEP_FCAST = null;
					break;
			}
		}

		protected virtual void OnColorChanged(EventArgs e)
		{

			if (ColorChanged is not null)
				ColorChanged(this, e);
		}

		private void carChanged(object? sender, EventArgs e)
		{
			if (BaseCalendarItem is CalendarShpPlanItem item)
			{
				item.Color = this.Color;
			}

		}

		protected virtual void OnImageChanged(EventArgs e)
		{
			if (ImageChanged is not null)
				ImageChanged(this, e);
		}

		/// <summary>
		/// Writes the flag field directly instead of the AttachedDocument property. This avoids
		/// raising ImageChanged again and sending the value straight back to the base item.
		/// </summary>
		private void attachedDocumentChanged(object? sender, EventArgs e)
		{
			if (BaseCalendarItem is CalendarShpPlanItem item)
			{
				this.attachedDocument = item.attachedDocument;
				this.Image = item.Image;
				this.Refresh();
			}
		}

		private void colorChanged(object? sender, EventArgs e)
		{
			if (BaseCalendarItem is CalendarShpPlanItem item)
			{
				// The Color setter raises ColorChanged only when the value differs, which stops
				// the exchange between copy and base from looping.
				this.Color = item.Color;
				this.Refresh();
			}
		}

		/// <summary>
		/// Passes this item's image and attachment flag to the base item. That item then raises
		/// ImageChanged, and its other copies pull the values in through attachedDocumentChanged.
		/// </summary>
		private void planningEvent(object? sender, EventArgs e)
		{
			if (BaseCalendarItem is CalendarShpPlanItem item)
			{
				item.Image = this.Image;
				item.AttachedDocument = this.attachedDocument;
			}
		}
		#endregion Private metods

		#region Public Events

		public event EventHandler ImageChanged;
		public event EventHandler ColorChanged;

		#endregion Public Events
	}
}
