/*
 * Draws a workstation tile hosted on a Layout and turns its interactions into events. Refresh and
 * MyBackgroundPaint both skip drawing while the parent Layout reports ScaleAction.
 * MyBackgroundPaint first rebuilds the tile's pens, brushes, paths and fonts into fields. It then
 * draws the bordered header, the optional tooling rows and the status icon. On the way it stores
 * rounded hit rectangles into buttonZones, checkBoxZones, buttonZoneMenu and checkBoxZone. The On…
 * methods raise the tile's popup, double-click, connector and tooling drag-drop events, and
 * SelectThisWorkstation makes this tile the Layout's only selection.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using ElnoRa.Data.Alridex.Properties;
using ElnoRa.ZoneControl;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using NormeLin.Plm.WorkstationView;
using ZalneBex.Enums;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Input;
using Keyboard = System.Windows.Input.Keyboard;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
	public partial class Workstation : PictureBox, IGridItem
	{
		/// <summary>
		/// Repaints unless the parent is a Layout in the middle of a scale action; with any other
		/// parent, or none, it always repaints.
		/// </summary>
		public override void Refresh()
		{
			if (Parent as Layout == null || !(Parent as Layout).ScaleAction)
			{
				base.Refresh();
			}
		}

		public void UpdateGridLocation()
		{
			if (Parent as Layout != null)
			{
				// Snaps the tile to the Layout grid: GetGridPos maps the current location, and
				// Point.Round rounds each coordinate, so (12.6, 7.2) becomes (13, 7).
				Location = Point.Round((Parent as Layout).GetGridPos(new PointF(Location.X, Location.Y)));
			}
		}

		public void SelectThisWorkstation()
		{
			// Clears the Layout's selection before adding this tile, so it ends up as the only
			// selected workstation, then repaints the Layout and marks this tile as current.
			if (Parent as Layout != null)
			{
				(Parent as Layout).SelectedWorkstations.Clear();
				(Parent as Layout).SelectedWorkstations.Add(this);
				(Parent as Layout).Refresh();
				(Parent as Layout).CurrentWorksation = this;
			}
		}

		internal virtual WorkstationPopupOpenEventArgs OnWorstationContextMenuPopupOpen()
		{
			WorkstationPopupOpenEventArgs workstationPopupOpenEventArgs = new WorkstationPopupOpenEventArgs();
			// The handler is copied to a local before the null check, so an unsubscribe between
			// the check and the call cannot leave a null delegate; the args are returned so the
			// caller can read what subscribers set on them.
			WorkstationPopupOpenEventHandler workstationPopupOpenEventHandler = popupOpenEvent;
			if (workstationPopupOpenEventHandler != null)
			{
				workstationPopupOpenEventHandler(this, workstationPopupOpenEventArgs);
			}
			return workstationPopupOpenEventArgs;
		}

		internal virtual void OnWorstationDoubleClick()
		{
			// Same local-copy pattern as the popup event; the args carry this tile.
			WorkstationEventHandler workstationEventHandler = worstationDoubleClick;
			if (workstationEventHandler != null)
			{
				workstationEventHandler(this, new WorsktationEventArgs(this));
			}
		}

		internal virtual void OnConnectorClick(Connector connector)
		{
			// Same local-copy pattern; the args carry only the clicked connector.
			ConnectorClickEventHandler connectorClickEventHandler = connectorClick;
			if (connectorClickEventHandler != null)
			{
				connectorClickEventHandler(this, new ConnectorEventArgs(connector));
			}
		}

		internal virtual void OnDragDropTooling(ToolingItem item)
		{
			if (dragDropTooling != null)
			{
				// Subscribers receive this tile, its whole tooling collection and the dropped item
				// in one args object.
				dragDropTooling(this, new DragDropToolingEventArgs(this, toolingCollection, item));
			}
		}

		/// <summary>
		/// Places the expand button against the right edge of controlBounds, inset by imageOffset, and centres it
		/// vertically on toolingHeaderBounds, rounded and then raised by one scaled pixel.
		/// </summary>
		private PointF GetExpandButtonLocation()
		{
			// Example: with Right 200, signalSize.Width 16 and imageOffset 4, x is 180.
			float x = controlBounds.Right - (float)signalSize.Width - imageOffset;
			// Example: with header Y 100, Height 20, signalSize.Height 16 and zoom 1, the result
			// is 100 + 10 - 8 = 102, lifted to 101.
			float y = (float)ValvoNia.Base.Tools.Math.Round((double)(toolingHeaderBounds.Y + (float)toolingHeaderBounds.Height / 2f - (float)signalSize.Height / 2f), false) - 1f * zoomLevel;
			return new PointF(x, y);
		}

		internal void MyBackgroundPaint(System.Drawing.Graphics graphics)
		{
			// The expanded state is reset whenever CanExpand() is false, so an expanded tile collapses
			// as soon as the condition stops holding.
			if (!CanExpand())
			{
				Expand = false;
			}
			// error comes from the tile's DisplayedInfo and, further down, also turns each tooling
			// value red.
			bool error = false;
			graphics.SmoothingMode = SmoothingMode.HighSpeed;
			graphics.InterpolationMode = InterpolationMode.Low;
			graphics.CompositingQuality = CompositingQuality.HighSpeed;
			graphics.TextRenderingHint = TextRenderingHint.SystemDefault;
			// The palette is reassigned on every paint, so these fields always hold these colours
			// while drawing.
			backcolorHeading1 = Color.Gainsboro;
			forecolorHeading1 = Color.DarkGray;
			backcolorItem = Color.Gainsboro;
			forecolorItem = Color.LightGray;
			backcolorHeading2 = Color.WhiteSmoke;
			forecolorHeading2 = Color.WhiteSmoke;
			backcolorContent = Color.White;
			Pen separatorPen = new Pen(backcolorHeading1, 2f);
			Pen pen = null;
			// Border colour: green when info is present without error, red with error, grey with
			// no info; width is 2 DPI-scaled pixels times zoom.
			if (workstationItem.WorkstationViewRow.DisplayedInfo != null)
			{
				error = workstationItem.WorkstationViewRow.DisplayedInfo.Error;
				if (!error)
				{
					pen = new Pen(Color.ForestGreen, dpiManager.GetX(2f) * zoomLevel);
				}
				else
				{
					pen = new Pen(Color.Red, dpiManager.GetX(2f) * zoomLevel);
				}
			}
			else
			{
				pen = new Pen(backcolorHeading1, dpiManager.GetX(2f) * zoomLevel);
			}
			Pen pen2 = new Pen(backcolorHeading1, dpiManager.GetX(1f) * zoomLevel);
			rectPen = new Pen(Color.DarkGray, dpiManager.GetX(1f) * zoomLevel);
			LinearGradientBrush linearGradientBrush = new LinearGradientBrush(toolingHeaderBounds, forecolorHeading1, backcolorItem, 315f);
			brushFillPath = new LinearGradientBrush(headerBounds, forecolorHeading2, backcolorContent, 315f);
			brushSelectedFillPath = new LinearGradientBrush(headerBounds, forecolorItem, backcolorHeading2, 315f);
			// This corner radius scales only with zoom, while rectBorderPath's radius is also
			// DPI-scaled.
			float num = 5f * zoomLevel;
			rectPath = DrawRoundRect((float)ClientRectangle.X, (float)ClientRectangle.Y, (float)ClientRectangle.Width, (float)ClientRectangle.Height, num);
			rectBorderPath = DrawRoundRect((float)controlBounds.X, (float)controlBounds.Y, (float)controlBounds.Width, (float)controlBounds.Height, dpiManager.GetX(5f) * zoomLevel);
			// The header path is inset by 1 pixel with only its top corners rounded (radius num -
			// 1); rectBottomPath rounds only the bottom corners and rectToolingPath rounds none.
			rectTopPath = DrawRoundRect((float)headerBounds.X + 1f, (float)headerBounds.Y + 1f, (float)headerBounds.Width - 2f, (float)headerBounds.Height - 2f, num - 1f, num - 1f, 0f, 0f);
			rectBottomPath = DrawRoundRect((float)toolingHeaderBounds.X + 1f, (float)toolingHeaderBounds.Y, (float)toolingHeaderBounds.Width - 2f, (float)toolingHeaderBounds.Height - 2f, 0f, 0f, num - 1f, num - 1f);
			rectToolingPath = DrawRoundRect((float)toolingHeaderBounds.X + 1f, (float)toolingHeaderBounds.Y, (float)toolingHeaderBounds.Width - 2f, (float)toolingHeaderBounds.Height - 2f, 0f, 0f, 0f, 0f);
			double centerX = controlBounds.X + controlBounds.Width / 2d;
			// spaceY is the header band height, so this is the header's vertical midpoint.
			double headerCenterY = controlBounds.Y + spaceY / 2d;
			Font font = new Font(Font, System.Drawing.FontStyle.Bold);
			textFormat = new StringFormat(StringFormatFlags.LineLimit);
			textFormat.Trimming = StringTrimming.EllipsisCharacter;
			textFormat.Alignment = StringAlignment.Center;
			textFont = new Font(font.FontFamily, font.SizeInPoints * zoomLevel);
			// Parent must be a Layout here; this line sits outside the try, so another parent
			// throws at layout.ScaleAction.
			Layout layout = Parent as Layout;
			if (layout.ScaleAction)
			{
				// All the paint fields above are already rebuilt, so they stay current even while
				// drawing is skipped during scaling.
				return;
			}
			try
			{
				graphics.DrawPath(pen, rectBorderPath);
				// The separator runs across the tile spaceY below its top, splitting the header
				// from the tooling area.
				PointF point = new PointF(controlBounds.Left + 1f, controlBounds.Top + spaceY);
				PointF point2 = new PointF(controlBounds.Right - 1f, controlBounds.Top + spaceY);
				graphics.DrawLine(separatorPen, point, point2);
				// The variant of the toolingHeaderBounds path with square corners is used only while the tooling
				// list is expanded and has items; otherwise the rounded bottom corners close the
				// tile.
				if (expand && toolingCollection.Count > 0)
				{
					if (CanExpand())
					{
						graphics.FillPath(linearGradientBrush, rectToolingPath);
					}
					else
					{
						graphics.FillPath(linearGradientBrush, rectBottomPath);
					}
				}
				else
				{
					graphics.FillPath(linearGradientBrush, rectBottomPath);
				}
				// Remains RectangleF.Empty unless CanExpand() places the expand button.
				RectangleF empty = RectangleF.Empty;
				if (CanExpand())
				{
					PointF p = GetExpandButtonLocation();
					empty = new RectangleF(p, signalSize);
					if (expand)
					{
						// Each tooling row sits toolingSpacing below the previous one, starting under the
						// header (spaceY) and the toolingBottomMargin offset, drawn 3 pixels higher.
						for (int i = 0; i < toolingCollection.Count; i++)
						{
							// Example: with Top 0, spaceY 60, toolingBottomMargin 10 and
							// toolingSpacing 20, row i = 2 starts at 60 + 10 + 40 - 3 = 107.
							point = new PointF(controlBounds.Left + 1f, controlBounds.Top + spaceY + toolingBottomMargin + (float)i * toolingSpacing - 3f);
							point2 = new PointF(controlBounds.Right - 2f, controlBounds.Top + spaceY + toolingBottomMargin + (float)i * toolingSpacing - 3f);
							// Rows present in tolingShowedCollection get a gradient background
							// spanning the full tile width.
							if (tolingShowedCollection.Contains(toolingCollection[i]))
							{
								RectangleF rect = new RectangleF(point, new SizeF(controlBounds.Width, toolingSpacing));
								LinearGradientBrush brush = new LinearGradientBrush(rect, forecolorHeading2, backcolorContent, 315f);
								graphics.FillRectangle(brush, rect);
							}
							graphics.DrawLine(pen2, point, point2);
							Font font2 = new Font(Font.FontFamily, Font.SizeInPoints * zoomLevel);
							Brush brush2 = Brushes.DimGray;
							// Assumes ToolingLinkCollection, buttonZones and checkBoxZones are index-aligned with
							// toolingCollection; a shorter collection would throw, and the catch below would
							// silently end the paint.
							ProductionInfo productionInfo = workstationItem.WorkstationViewRow.ToolingLinkCollection[i].DisplayedInfo;
							PointF pointF = PointF.Empty;
							// With info, the value text is right-aligned to end 24 scaled pixels
							// before the row's right end; without info, pointF sits at that same
							// offset so the name width below stays consistent.
							if (productionInfo != null)
							{
								font2 = new Font(Font.FontFamily, Font.SizeInPoints * zoomLevel, System.Drawing.FontStyle.Bold);
								brush2 = Brushes.ForestGreen;
								if (error)
								{
									brush2 = Brushes.Red;
								}
								// DisplayedInfo must be a ProductionUnitMeasureDetail for this
								// cast to succeed; the value is formatted invariantly and the unit
								// appended with no space.
								string text = ((ProductionUnitMeasureDetail)productionInfo).ConfigUnitOfMeasureValueAndUnit.Value.ToStringInvariant() + ((ProductionUnitMeasureDetail)productionInfo).ConfigUnitOfMeasureValueAndUnit.Unit;
								SizeF sizeF = graphics.MeasureString(text, font2);
								pointF = new PointF(point2.X - sizeF.Width - dpiManager.GetX(24f) * zoomLevel, point.Y + dpiManager.GetY(4f) * zoomLevel);
								graphics.DrawString(text, font2, brush2, pointF);
							}
							else
							{
								pointF = new PointF(point2.X - dpiManager.GetX(24f) * zoomLevel, point.Y + dpiManager.GetY(4f) * zoomLevel);
							}
							PointF empty2 = PointF.Empty;
							// The name is pushed right to leave room for the checkBoxZones icon only when
							// that icon is visible.
							empty2 = (checkBoxZones[i].Visible ? new PointF(point.X + dpiManager.GetX(20f) * zoomLevel, point.Y + dpiManager.GetY(4f) * zoomLevel) : new PointF(point.X + dpiManager.GetX(4f) * zoomLevel, point.Y + dpiManager.GetY(4f) * zoomLevel));
							// The row's button zone shares the expand button's x, 2 scaled pixels
							// above the text line.
							PointF pointF2 = new PointF(p.X, empty2.Y - dpiManager.GetY(2f) * zoomLevel);
							SizeF sizeF2 = graphics.MeasureString(toolingCollection[i].Name, font2);
							// Width is pointF.X - empty2.X so the name ends with an ellipsis
							// before the value; with empty2.X 21 and pointF.X 150 it gets 129
							// pixels.
							RectangleF layoutRectangle = new RectangleF(empty2, new SizeF(pointF.X - empty2.X, sizeF2.Height));
							using (StringFormat stringFormat2 = new StringFormat())
							{
								stringFormat2.Trimming = StringTrimming.EllipsisCharacter;
								graphics.DrawString(toolingCollection[i].Name, font2, brush2, layoutRectangle, stringFormat2);
							}
							RectangleF rect2 = new RectangleF(pointF2, signalSize);
							// Bounds are rounded to whole pixels before being stored as the row's
							// clickable zone.
							buttonZones[i].Bound = (RectangleF)Rectangle.Round(rect2);
							SizeF sizeF3 = new SizeF(dpiManager.GetX(14f) * zoomLevel, dpiManager.GetY(14f) * zoomLevel);
							PointF point3 = new PointF(imageOffset, empty2.Y - dpiManager.GetY(0f) * zoomLevel);
							RectangleF rect3 = new RectangleF(point3, sizeF3);
							// The check box is a 14-by-14 scaled square placed imageOffset from
							// the tile's left, level with the name text.
							checkBoxZones[i].Bound = (RectangleF)Rectangle.Round(rect3);
							// The double negation means this block runs only in
							// WorkflowMode.Process.
							if (!(((Layout)Parent).Mode != WorkflowMode.Process))
							{
								// When BOO_PRM's text matches this resource string, an icon is
								// drawn immediately left of the row's button zone with a 2-pixel
								// gap.
								if (workstationItem.WorkstationViewRow.ToolingLinkCollection[i].BOO_PRM.ToString() == global::cx.dmd(11268))
								{
									Icon icon = new Icon(Resources.MENUS_TOOLBARS___SELECTION_PROCESS_Formula_debug, Size.Round(signalSize));
									try
									{
										PointF point4 = new PointF(pointF2.X - dpiManager.GetX(2f) * zoomLevel - signalSize.Width, pointF2.Y);
										RectangleF rect4 = new RectangleF(point4, signalSize);
										graphics.DrawIcon(icon, Rectangle.Round(rect4));
									}
									finally
									{
										// The icon is created per row and disposed in finally,
										// even if DrawIcon throws.
										if (icon != null)
										{
											((IDisposable)icon).Dispose();
										}
									}
								}
							}
						}
					}
				}
				// When CanExpand() is false the expand button bound becomes empty, which makes it
				// unclickable.
				buttonZoneMenu.Bound = (RectangleF)Rectangle.Round(empty);
				Size size;
				// This icon is the header image, not the per-row one; its size is DPI- and
				// zoom-scaled and it is centred horizontally, 10 scaled pixels above the header
				// midpoint.
				if (icon != null)
				{
					size = icon.Size;
					int num2 = (int)ValvoNia.Base.Tools.Math.Round(dpiManager.GetX((double)size.Width) * zoomLevel, false);
					ValvoNia.Base.DpiManager dpiManager2 = dpiManager;
					size = icon.Size;
					Size size2 = new Size(num2, (int)ValvoNia.Base.Tools.Math.Round(dpiManager2.GetY((double)size.Height) * zoomLevel, false));
					Point iconLocation = new Point((int)ValvoNia.Base.Tools.Math.Round(centerX - size2.Width / 2d, false), (int)ValvoNia.Base.Tools.Math.Round(headerCenterY - size2.Height / 2d - dpiManager.GetY(10d) * zoomLevel, false));
					imageBounds = new Rectangle(iconLocation, size2);
					// The status spot sits 65 scaled pixels right of the centred icon; subtracting
					// GetY(-17) moves it 17 scaled pixels below the icon's centred top.
					iconLocation = new Point((int)ValvoNia.Base.Tools.Math.Round(centerX - size2.Width / 2d + dpiManager.GetX(65d) * zoomLevel, false), (int)ValvoNia.Base.Tools.Math.Round(headerCenterY - size2.Height / 2d - dpiManager.GetY(-17d) * zoomLevel, false));
					if (WorkstationItem.WSSupervisorData != null)
					{
						if (WorkstationItem.WSSupervisorData.Status != WsItemStatus.Unknow)
						{
							checkBoxZone.Bound = (RectangleF)Rectangle.Round(new Rectangle(iconLocation, size2));
							WsItemStatus status = WorkstationItem.WSSupervisorData.Status;
							// A Running workstation with a non-blank Alarm shows the Alarm image;
							// null supervisor data or Unknow shows Unknow and leaves
							// checkBoxZone's bound unchanged.
							if (status == WsItemStatus.Running)
							{
								if (!string.IsNullOrWhiteSpace(WorkstationItem.WSSupervisorData.Alarm))
								{
									status = WsItemStatus.Alarm;
								}
							}
							checkBoxZone.ImageNo = status;
						}
						else
						{
							checkBoxZone.ImageNo = WsItemStatus.Unknow;
						}
					}
					else
					{
						checkBoxZone.ImageNo = WsItemStatus.Unknow;
					}
					// The caption box is 32 scaled pixels tall, placed just under the icon or,
					// with no icon, 16 scaled pixels below the header midpoint.
					textBounds = new RectangleF(controlBounds.X, (float)headerCenterY + size2.Height / 2f, controlBounds.Width, dpiManager.GetY(32f) * zoomLevel);
				}
				else
				{
					textBounds = new RectangleF(controlBounds.X, (float)headerCenterY + dpiManager.GetY(16f) * zoomLevel, controlBounds.Width, dpiManager.GetY(32f) * zoomLevel);
				}
				graphics.DrawString(Text, textFont, Brushes.DimGray, textBounds, textFormat);
				// Debug overlay: the WS_ID is drawn only with a debugger attached and both
				// LeftCtrl and LeftShift held, at (headerCenterY, headerCenterY).
				if (System.Diagnostics.Debugger.IsAttached && Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.LeftShift))
				{
					graphics.DrawString(WorkstationViewRow.WS_ID.ToString(), new Font(Font.FontFamily, Font.SizeInPoints * zoomLevel * 1.2f, System.Drawing.FontStyle.Bold), Brushes.Black, (PointF)new Point((int)headerCenterY, (int)headerCenterY));
				}
				if (CanExpand())
				{
					// The label spans from imageOffset inside the left edge to imageOffset before
					// the expand button; with X 0, imageOffset 4 and button left 180, it gets 172
					// pixels.
					RectangleF layoutRectangle2 = new RectangleF(controlBounds.X + imageOffset, empty.Y, empty.Left - controlBounds.X - 2f * imageOffset, dpiManager.GetY(16f) * zoomLevel);
					StringFormat stringFormat3 = new StringFormat(StringFormatFlags.LineLimit);
					stringFormat3.Trimming = StringTrimming.EllipsisCharacter;
					graphics.DrawString(toolingBoxText, textFont, Brushes.White, new RectangleF(layoutRectangle2.X, layoutRectangle2.Y, layoutRectangle2.Width, layoutRectangle2.Height), stringFormat3);
				}
			}
			catch
			{
			}
		}
	}
}
