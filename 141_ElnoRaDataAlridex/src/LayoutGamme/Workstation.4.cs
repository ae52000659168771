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
		public override void Refresh()
		{
			// A repaint is skipped while the parent layout is scaling; a control not hosted in a
			// Layout always repaints.
			if (Parent as Layout == null || !(Parent as Layout).ScaleAction)
			{
				base.Refresh();
			}
		}

		public void UpdateGridLocation()
		{
			if (Parent as Layout != null)
			{
				// Snaps the current location to the nearest grid position of the parent layout;
				// nothing changes when the parent is not a Layout.
				Location = Point.Round((Parent as Layout).GetGridPos(new PointF(Location.X, Location.Y)));
			}
		}

		/// <summary>
		/// Makes this tile the only selection, repaints the layout, then sets it as the current
		/// workstation.
		/// </summary>
		public void SelectThisWorkstation()
		{
			if (Parent as Layout != null)
			{
				(Parent as Layout).SelectedWorkstations.Clear();
				(Parent as Layout).SelectedWorkstations.Add(this);
				(Parent as Layout).Refresh();
				(Parent as Layout).CurrentWorksation = this;
			}
		}

		/// <summary>
		/// The handler may fill in the returned arguments; with no subscriber the default arguments
		/// are returned.
		/// </summary>
		internal virtual WorkstationPopupOpenEventArgs OnWorstationContextMenuPopupOpen()
		{
			WorkstationPopupOpenEventArgs workstationPopupOpenEventArgs = new WorkstationPopupOpenEventArgs();
			// Copied to a local so a handler removed between the null check and the call cannot
			// cause a null invocation.
			WorkstationPopupOpenEventHandler workstationPopupOpenEventHandler = bsp;
			if (workstationPopupOpenEventHandler != null)
			{
				workstationPopupOpenEventHandler(this, workstationPopupOpenEventArgs);
			}
			return workstationPopupOpenEventArgs;
		}

		internal virtual void OnWorstationDoubleClick()
		{
			WorkstationEventHandler workstationEventHandler = bsk;
			if (workstationEventHandler != null)
			{
				workstationEventHandler(this, new WorsktationEventArgs(this));
			}
		}

		internal virtual void OnConnectorClick(Connector connector)
		{
			ConnectorClickEventHandler connectorClickEventHandler = bsi;
			if (connectorClickEventHandler != null)
			{
				connectorClickEventHandler(this, new ConnectorEventArgs(connector));
			}
		}

		internal virtual void OnDragDropTooling(ToolingItem item)
		{
			if (bsj != null)
			{
				bsj(this, new DragDropToolingEventArgs(this, bpw, item));
			}
		}

		/// <summary>
		/// Places the expand button against the right edge of bqi, inset by brh, and centres it
		/// vertically on bqk, rounded and then raised by one scaled pixel.
		/// </summary>
		private PointF GetExpandButtonLocation()
		{
			float x = bqi.Right - (float)bri.Width - brh;
			float y = (float)ValvoNia.Base.Tools.Math.Round((double)(bqk.Y + (float)bqk.Height / 2f - (float)bri.Height / 2f), false) - 1f * bqn;
			return new PointF(x, y);
		}

		internal void MyBackgroundPaint(System.Drawing.Graphics graphics)
		{
			// The expanded state is reset whenever btb() is false, so an expanded tile collapses
			// as soon as the condition stops holding.
			if (!btb())
			{
				Expand = false;
			}
			bool error = false;
			graphics.SmoothingMode = SmoothingMode.HighSpeed;
			graphics.InterpolationMode = InterpolationMode.Low;
			graphics.CompositingQuality = CompositingQuality.HighSpeed;
			graphics.TextRenderingHint = TextRenderingHint.SystemDefault;
			bqo = Color.Gainsboro;
			bqp = Color.DarkGray;
			bqq = Color.Gainsboro;
			bqr = Color.LightGray;
			bqs = Color.WhiteSmoke;
			bqt = Color.WhiteSmoke;
			bqu = Color.White;
			Pen separatorPen = new Pen(bqo, 2f);
			Pen pen = null;
			// Frame colour: green when displayed info has no error, red when it has one, and the
			// neutral grey when there is no displayed info.
			if (bql.WorkstationViewRow.DisplayedInfo != null)
			{
				error = bql.WorkstationViewRow.DisplayedInfo.Error;
				if (!error)
				{
					pen = new Pen(Color.ForestGreen, bpk.GetX(2f) * bqn);
				}
				else
				{
					pen = new Pen(Color.Red, bpk.GetX(2f) * bqn);
				}
			}
			else
			{
				pen = new Pen(bqo, bpk.GetX(2f) * bqn);
			}
			Pen pen2 = new Pen(bqo, bpk.GetX(1f) * bqn);
			bqv = new Pen(Color.DarkGray, bpk.GetX(1f) * bqn);
			LinearGradientBrush linearGradientBrush = new LinearGradientBrush(bqk, bqp, bqq, 315f);
			brb = new LinearGradientBrush(bqj, bqt, bqu, 315f);
			brc = new LinearGradientBrush(bqj, bqr, bqs, 315f);
			float num = 5f * bqn;
			bqw = DrawRoundRect((float)ClientRectangle.X, (float)ClientRectangle.Y, (float)ClientRectangle.Width, (float)ClientRectangle.Height, num);
			bqx = DrawRoundRect((float)bqi.X, (float)bqi.Y, (float)bqi.Width, (float)bqi.Height, bpk.GetX(5f) * bqn);
			bqy = DrawRoundRect((float)bqj.X + 1f, (float)bqj.Y + 1f, (float)bqj.Width - 2f, (float)bqj.Height - 2f, num - 1f, num - 1f, 0f, 0f);
			bqz = DrawRoundRect((float)bqk.X + 1f, (float)bqk.Y, (float)bqk.Width - 2f, (float)bqk.Height - 2f, 0f, 0f, num - 1f, num - 1f);
			bra = DrawRoundRect((float)bqk.X + 1f, (float)bqk.Y, (float)bqk.Width - 2f, (float)bqk.Height - 2f, 0f, 0f, 0f, 0f);
			double centerX = bqi.X + bqi.Width / 2d;
			double headerCenterY = bqi.Y + bpn / 2d;
			Font font = new Font(Font, System.Drawing.FontStyle.Bold);
			brd = new StringFormat(StringFormatFlags.LineLimit);
			brd.Trimming = StringTrimming.EllipsisCharacter;
			brd.Alignment = StringAlignment.Center;
			brf = new Font(font.FontFamily, font.SizeInPoints * bqn);
			Layout layout = Parent as Layout;
			// Pens, paths, brushes and fonts are rebuilt before this check so the cached paths and
			// text layout stay current, but nothing is drawn while the layout is scaling.
			if (layout.ScaleAction)
			{
				return;
			}
			try
			{
				graphics.DrawPath(pen, bqx);
				PointF point = new PointF(bqi.Left + 1f, bqi.Top + bpn);
				PointF point2 = new PointF(bqi.Right - 1f, bqi.Top + bpn);
				graphics.DrawLine(separatorPen, point, point2);
				// The variant of the bqk path with square corners is used only while the tooling
				// list is expanded and has items; otherwise the rounded bottom corners close the
				// tile.
				if (bqf && bpw.Count > 0)
				{
					if (btb())
					{
						graphics.FillPath(linearGradientBrush, bra);
					}
					else
					{
						graphics.FillPath(linearGradientBrush, bqz);
					}
				}
				else
				{
					graphics.FillPath(linearGradientBrush, bqz);
				}
				RectangleF empty = RectangleF.Empty;
				if (btb())
				{
					PointF p = GetExpandButtonLocation();
					empty = new RectangleF(p, bri);
					if (bqf)
					{
						// Each tooling row sits bpp below the previous one, starting under the
						// header (bpn) and the bpo offset, drawn 3 pixels higher.
						for (int i = 0; i < bpw.Count; i++)
						{
							point = new PointF(bqi.Left + 1f, bqi.Top + bpn + bpo + (float)i * bpp - 3f);
							point2 = new PointF(bqi.Right - 2f, bqi.Top + bpn + bpo + (float)i * bpp - 3f);
							if (bpx.Contains(bpw[i]))
							{
								RectangleF rect = new RectangleF(point, new SizeF(bqi.Width, bpp));
								LinearGradientBrush brush = new LinearGradientBrush(rect, bqt, bqu, 315f);
								graphics.FillRectangle(brush, rect);
							}
							graphics.DrawLine(pen2, point, point2);
							Font font2 = new Font(Font.FontFamily, Font.SizeInPoints * bqn);
							Brush brush2 = Brushes.DimGray;
							// Assumes ToolingLinkCollection, bsc and bsd are index-aligned with
							// bpw; a shorter collection would throw, and the catch below would
							// silently end the paint.
							ProductionInfo productionInfo = bql.WorkstationViewRow.ToolingLinkCollection[i].DisplayedInfo;
							PointF pointF = PointF.Empty;
							if (productionInfo != null)
							{
								font2 = new Font(Font.FontFamily, Font.SizeInPoints * bqn, System.Drawing.FontStyle.Bold);
								brush2 = Brushes.ForestGreen;
								if (error)
								{
									brush2 = Brushes.Red;
								}
								string text = ((ProductionUnitMeasureDetail)productionInfo).ConfigUnitOfMeasureValueAndUnit.Value.ToStringInvariant() + ((ProductionUnitMeasureDetail)productionInfo).ConfigUnitOfMeasureValueAndUnit.Unit;
								SizeF sizeF = graphics.MeasureString(text, font2);
								// With a quantity, the name's right edge stops before the measured
								// quantity text; without one, it stops 24 scaled units from the
								// right.
								pointF = new PointF(point2.X - sizeF.Width - bpk.GetX(24f) * bqn, point.Y + bpk.GetY(4f) * bqn);
								graphics.DrawString(text, font2, brush2, pointF);
							}
							else
							{
								pointF = new PointF(point2.X - bpk.GetX(24f) * bqn, point.Y + bpk.GetY(4f) * bqn);
							}
							PointF empty2 = PointF.Empty;
							// The name is pushed right to leave room for the bsd icon only when
							// that icon is visible.
							empty2 = (bsd[i].Visible ? new PointF(point.X + bpk.GetX(20f) * bqn, point.Y + bpk.GetY(4f) * bqn) : new PointF(point.X + bpk.GetX(4f) * bqn, point.Y + bpk.GetY(4f) * bqn));
							PointF pointF2 = new PointF(p.X, empty2.Y - bpk.GetY(2f) * bqn);
							SizeF sizeF2 = graphics.MeasureString(bpw[i].Name, font2);
							RectangleF layoutRectangle = new RectangleF(empty2, new SizeF(pointF.X - empty2.X, sizeF2.Height));
							using (StringFormat stringFormat2 = new StringFormat())
							{
								stringFormat2.Trimming = StringTrimming.EllipsisCharacter;
								graphics.DrawString(bpw[i].Name, font2, brush2, layoutRectangle, stringFormat2);
							}
							RectangleF rect2 = new RectangleF(pointF2, bri);
							// Hit-test bounds are stored here during painting, so clicks on row
							// buttons depend on the last paint.
							bsc[i].Bound = (RectangleF)Rectangle.Round(rect2);
							SizeF sizeF3 = new SizeF(bpk.GetX(14f) * bqn, bpk.GetY(14f) * bqn);
							PointF point3 = new PointF(brh, empty2.Y - bpk.GetY(0f) * bqn);
							RectangleF rect3 = new RectangleF(point3, sizeF3);
							bsd[i].Bound = (RectangleF)Rectangle.Round(rect3);
							// Formula markers are drawn only while the parent layout is in Process
							// mode; other modes show the tooling rows without them.
							if (!(((Layout)Parent).Mode != PropertiesGroupTabMode.Process))
							{
								if (bql.WorkstationViewRow.ToolingLinkCollection[i].BOO_PRM.ToString() == global::cx.dmd(11268))
								{
									Icon icon = new Icon(Resources.MENUS_TOOLBARS___SELECTION_PROCESS_Formula_debug, Size.Round(bri));
									try
									{
										PointF point4 = new PointF(pointF2.X - bpk.GetX(2f) * bqn - bri.Width, pointF2.Y);
										RectangleF rect4 = new RectangleF(point4, bri);
										graphics.DrawIcon(icon, Rectangle.Round(rect4));
									}
									finally
									{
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
				// When btb() is false the expand button bound becomes empty, which makes it
				// unclickable.
				bsa.Bound = (RectangleF)Rectangle.Round(empty);
				Size size;
				if (bpt != null)
				{
					ValvoNia.Base.DpiManager dpiManager = bpk;
					size = bpt.Size;
					int num2 = (int)ValvoNia.Base.Tools.Math.Round(dpiManager.GetX((double)size.Width) * bqn, false);
					ValvoNia.Base.DpiManager dpiManager2 = bpk;
					size = bpt.Size;
					Size size2 = new Size(num2, (int)ValvoNia.Base.Tools.Math.Round(dpiManager2.GetY((double)size.Height) * bqn, false));
					// The header icon is centred horizontally and lifted 10 scaled units above the
					// header centre.
					Point iconLocation = new Point((int)ValvoNia.Base.Tools.Math.Round(centerX - size2.Width / 2d, false), (int)ValvoNia.Base.Tools.Math.Round(headerCenterY - size2.Height / 2d - bpk.GetY(10d) * bqn, false));
					brg = new Rectangle(iconLocation, size2);
					// The status icon uses the same size, offset 65 scaled units right of centre
					// and 17 below the header centre (a negative offset subtracted).
					iconLocation = new Point((int)ValvoNia.Base.Tools.Math.Round(centerX - size2.Width / 2d + bpk.GetX(65d) * bqn, false), (int)ValvoNia.Base.Tools.Math.Round(headerCenterY - size2.Height / 2d - bpk.GetY(-17d) * bqn, false));
					if (WorkstationItem.WSSupervisorData != null)
					{
						if (WorkstationItem.WSSupervisorData.Status != WsItemStatus.None)
						{
							bsb.Bound = (RectangleF)Rectangle.Round(new Rectangle(iconLocation, size2));
							WsItemStatus status = WorkstationItem.WSSupervisorData.Status;
							// A running machine that has an alarm text is shown with the alarm
							// icon instead.
							if (status == WsItemStatus.Running)
							{
								if (!string.IsNullOrWhiteSpace(WorkstationItem.WSSupervisorData.Alarm))
								{
									status = WsItemStatus.Alarm;
								}
							}
							bsb.ImageNo = status;
						}
						else
						{
							bsb.ImageNo = WsItemStatus.None;
						}
					}
					else
					{
						bsb.ImageNo = WsItemStatus.None;
					}
					// The title sits directly under the header icon when there is one, otherwise
					// 16 scaled units below the header centre.
					bre = new RectangleF(bqi.X, (float)headerCenterY + size2.Height / 2f, bqi.Width, bpk.GetY(32f) * bqn);
				}
				else
				{
					bre = new RectangleF(bqi.X, (float)headerCenterY + bpk.GetY(16f) * bqn, bqi.Width, bpk.GetY(32f) * bqn);
				}
				graphics.DrawString(Text, brf, Brushes.DimGray, bre, brd);
				// Debug aid: with a debugger attached, holding left Ctrl and left Shift overlays
				// the workstation id.
				if (System.Diagnostics.Debugger.IsAttached && Keyboard.IsKeyDown(Key.LeftCtrl) && Keyboard.IsKeyDown(Key.LeftShift))
				{
					graphics.DrawString(WorkstationViewRow.WS_ID.ToString(), new Font(Font.FontFamily, Font.SizeInPoints * bqn * 1.2f, System.Drawing.FontStyle.Bold), Brushes.Black, (PointF)new Point((int)headerCenterY, (int)headerCenterY));
				}
				if (btb())
				{
					RectangleF layoutRectangle2 = new RectangleF(bqi.X + brh, empty.Y, empty.Left - bqi.X - 2f * brh, bpk.GetY(16f) * bqn);
					StringFormat stringFormat3 = new StringFormat(StringFormatFlags.LineLimit);
					stringFormat3.Trimming = StringTrimming.EllipsisCharacter;
					graphics.DrawString(bqd, brf, Brushes.White, new RectangleF(layoutRectangle2.X, layoutRectangle2.Y, layoutRectangle2.Width, layoutRectangle2.Height), stringFormat3);
				}
			}
			catch
			{
			}
		}
	}
}
