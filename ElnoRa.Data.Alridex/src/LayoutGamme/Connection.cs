/*
 * Models a directed line between two connectors on a layout surface. It starts as a temporary line
 * whose loose end follows the pointer, then, once finalized, becomes a link bound to a path data
 * row and its XML serialization record. A non-empty tempPoint marks the temporary state:
 * MoveEndTempPoint moves that end, and Finalize attaches the end connector, row and serializer and
 * clears it. Each geometry change grows a cached dirty rectangle that the layout can invalidate,
 * and Draw resets that rectangle to the current bounds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ElnoRa.Data.Alridex.LayoutGamme.Serialization;
using NormeLin.Plm.WsPathViewView;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
	public class Connection : IDisposable
	{
		/// <summary>
		/// Serves both as the hit-test tolerance and, times 20, as bounding-box padding: 5 × 20 =
		/// 100 units on each side.
		/// </summary>
		private const float lineWidth = 5f;
		private const bool debug = false;

		private Connector startConnector;
		private Connector endConnector;
		/// <summary>
		/// PointF.Empty means "no loose end", so a temporary end placed exactly at (0,0) reads as a
		/// finished connection.
		/// </summary>
		private PointF tempPoint = PointF.Empty;
		/// <summary>
		/// Union of every bounds rectangle computed since the last Draw, so a repaint covers both
		/// the old and the new position of a moving line.
		/// </summary>
		private RectangleF updatePath;
		
		public Connector StartConnector { get { return this.startConnector; } }

		public Connector EndConnector { get { return this.endConnector; } }

		public bool IsTempConnection { get { return this.tempPoint != PointF.Empty; } }

		private WsPathViewRow wsPathRow;
		public WsPathViewRow WsPathRow { get { return wsPathRow; } }

		private ConnectionXmlSerialize connectionXmlSerialize;
		public ConnectionXmlSerialize ConnectionXmlSerialize { get { return connectionXmlSerialize; } }

		/// <summary>
		/// Reads wsPathRow without a null check, so it throws on a temporary connection that has no
		/// row yet.
		/// </summary>
		public bool GrpChecked { get { return wsPathRow.WSG_ORD != DBNull.Value && wsPathRow.WSG_ORD != null; } }

		private Layout layout;

		/// <summary>
		/// Temporary-line constructor. tempPoint must be set before UpdatePath, because
		/// GetRectangle otherwise reads endConnector, which is null here. The layout is null when
		/// the connector's parent is not a Layout.
		/// </summary>
		public Connection(Connector start) {
			layout = start.Control.Parent as Layout;
			tempPoint = start.AnchorPoint;
			startConnector = start;
			endConnector = null;
			wsPathRow = null;
			this.UpdatePath();
		}
		/// <summary>
		/// Constructor for an already-stored connection. Both connectors are set before UpdatePath
		/// because GetRectangle reads them. wsPathRow and connectionXmlSerialize must be non-null,
		/// since they are subscribed to and written straight away.
		/// </summary>
		public Connection(WsPathViewRow wsPathRow, ConnectionXmlSerialize connectionXmlSerialize, Connector start, Connector end) {
			this.layout = start.Control.Parent as Layout;
			this.tempPoint = PointF.Empty;
			this.startConnector = start;
			this.endConnector = end;
			this.UpdatePath();
			this.connectionXmlSerialize = connectionXmlSerialize;
			this.wsPathRow = wsPathRow;
			this.wsPathRow.PropertyChanged += WsPathRow_PropertyChanged;
			this.connectionXmlSerialize.StartconnectorType = start.Type;
			this.connectionXmlSerialize.EndconnectorType = end.Type;
		}

		private void UpdatePath()
		{
			this.updatePath = RectangleF.Union(this.updatePath, this.GetRectangle());
		}

		/// <summary>
		/// A new WSP_ID is copied into the serializer as an int. WSG_ORD and WSP_OBL control the
		/// order badge and the thick line in Draw, so a change to either repaints only the cached
		/// area.
		/// </summary>
		private void WsPathRow_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if(e.PropertyName == nameof(WsPathViewRow.WSP_ID))
			{
				this.connectionXmlSerialize.Id = Convert.ToInt32(this.wsPathRow.WSP_ID);
				return;
			}
			if(e.PropertyName == nameof(WsPathViewRow.WSG_ORD) ||
				e.PropertyName == nameof(WsPathViewRow.WSP_OBL))
			{
				this.layout.Invalidate(Rectangle.Round(this.GetUpdateRectangle()));
			}
		}

		/// <summary>
		/// Box test only: true when p lies inside the box spanned by q and r, widened by lineWidth.
		/// The comparisons pick whichever endpoint is larger. Example: q=(0,0), r=(10,0), p=(12,3)
		/// gives 12&lt;15 and 3&lt;5, so true. HitTest then refines this with an exact distance.
		/// </summary>
		bool onSegment(PointF p, PointF q, PointF r)
		{
			bool insideX = false;
			bool insideY = false;

			if (q.X > r.X)
				insideX = p.X < q.X + lineWidth && p.X > r.X - lineWidth;
			else
				insideX = p.X > q.X - lineWidth && p.X < r.X + lineWidth;

			if (q.Y > r.Y)
				insideY = p.Y < q.Y + lineWidth && p.Y > r.Y - lineWidth;
			else
				insideY = p.Y > q.Y - lineWidth && p.Y < r.Y + lineWidth;

			return insideX && insideY;
		}

		/// <summary>
		/// Returns a point 100 units from the anchor in the connector's direction. Center returns
		/// the anchor itself, and any other type returns PointF.Empty.
		/// </summary>
		private PointF GetPointerFromConnector(Connector connector)
		{
			if (connector.Type == ConnectorType.Center)
			{
				return connector.AnchorPointLayout;
			}
			else if (connector.Type == ConnectorType.Down)
			{
				return new PointF(connector.AnchorPointLayout.X, connector.AnchorPointLayout.Y + 100);
			}
			else if (connector.Type == ConnectorType.Up)
			{
				return new PointF(connector.AnchorPointLayout.X, connector.AnchorPointLayout.Y - 100);
			}
			else if (connector.Type == ConnectorType.Right)
			{
				return new PointF(connector.AnchorPointLayout.X + 100, connector.AnchorPointLayout.Y);
			}
			else if (connector.Type == ConnectorType.Left)
			{
				return new PointF(connector.AnchorPointLayout.X - 100, connector.AnchorPointLayout.Y);
			}
			return PointF.Empty;
		}

		/// <summary>
		/// Spostiamo il puntatore della posizione delal linea temporanea
		/// </summary>
		/// <param name="P"></param>
		public void MoveEndTempPoint(PointF P)
		{
			// Valid only while the line is temporary. After Finalize it throws an exception with
			// an empty message.
			if (this.tempPoint != PointF.Empty)
			{
				this.tempPoint = P;
				this.UpdatePath();
			}
			else throw new Exception("");
		}

		/// <summary>
		/// A target on the same control as the start is ignored, and the line stays temporary.
		/// Calling this on a finished connection throws.
		/// </summary>
		public void Finalize(WsPathViewRow wsPathRow, ConnectionXmlSerialize connectionXmlSerialize, Connector end)
		{
			if (this.startConnector.Control != end.Control)
			{
				if (this.tempPoint != PointF.Empty)
				{
					this.endConnector = end;
					Workstation workstation = end.Control as Workstation;
					this.wsPathRow = wsPathRow;
					if (workstation != null)
					{
						// When the line ends on a workstation, the path row takes that
						// workstation's WS_PID.
						this.wsPathRow.WsPathRow.WS_PID = workstation.WorkstationViewRow.WsRow.WS_PID;
					}
					this.connectionXmlSerialize = connectionXmlSerialize;
					this.wsPathRow.PropertyChanged += WsPathRow_PropertyChanged;
					// Cleared before UpdatePath so the bounds are taken from the new end connector
					// rather than the pointer.
					this.tempPoint = PointF.Empty;
					this.UpdatePath();
					StartPoint startPoint = this.startConnector.Control as StartPoint;
					if (startPoint != null)
					{
						this.connectionXmlSerialize.StartPointId = startPoint.Id;
					}
					this.connectionXmlSerialize.StartconnectorType = this.startConnector.Type;
					this.connectionXmlSerialize.EndconnectorType = end.Type;
					// Repaints the whole layout rather than only the dirty rectangle.
					this.layout.Refresh();
				}
				else throw new Exception("");
			}
		}

		public RectangleF GetUpdateRectangle() {
			return this.updatePath;
		}

		/// <summary>
		/// Padded bounds of the line. Example: begin (50,80) and end (10,200) give left 10, right
		/// 50, top 80, bottom 200, so the result is (-90,-20) with size 240×320. The end is the
		/// pointer while temporary, otherwise the end connector.
		/// </summary>
		public RectangleF GetRectangle() {
			PointF begin = this.startConnector.AnchorPointLayout;
			PointF end = ((this.tempPoint != PointF.Empty) ? this.tempPoint : this.endConnector.AnchorPointLayout);
			float left, right;
			if (begin.X < end.X) {
				left = begin.X;
				right = end.X;
			} else {
				right = begin.X;
				left = end.X;
			}
			float top, bottom;
			if (begin.Y < end.Y) {
				top = begin.Y;
				bottom = end.Y;
			} else {
				bottom = begin.Y;
				top = end.Y;
			}
			return new RectangleF(left - lineWidth * 20, top - lineWidth * 20, right - left + lineWidth * 40, bottom - top + lineWidth * 40);
		}

		/// <summary>
		/// Paints in layers, all scaled by the layout's ScaleFactor. When selected, light-gray
		/// halos go under the line, a wider halo for WSP_OBL "Y", plus discs behind the badge and
		/// the start dot. Then come the thick black stroke for "Y", the thin line with an
		/// arrowhead, the start dot and the WSG_ORD badge. Every GDI object created here is
		/// disposed at the end.
		/// </summary>
		public void Draw(System.Drawing.Graphics g, bool selected) {
			float a = 1;
			if (this.layout != null)
				a = this.layout.ScaleFactor;
			GraphicsPath arrowPath = new GraphicsPath();

			arrowPath.AddLine(new PointF(0, 0), new PointF(3 * a, -5 * a));
			arrowPath.AddLine(new PointF(3 * a, -5 * a), new PointF(-3 * a, -5 * a));
			arrowPath.AddLine(new PointF(-3 * a, -5 * a), new PointF(0, 0));

			CustomLineCap arrow = new CustomLineCap(arrowPath, null);
			arrow.WidthScale = 3 / a;
			arrow.BaseInset = 5 * a;

			CustomLineCap hidden = new CustomLineCap(arrowPath, null);
			// The near-zero WidthScale makes the cap invisible. Only its BaseInset remains, which
			// pulls the thick strokes back from the end point so they stop short of the arrow tip.
			hidden.WidthScale = 0.01f;
			hidden.BaseInset = 5 * a;

			CustomLineCap arrow2 = new CustomLineCap(arrowPath, null);
			arrow2.WidthScale = 0.01f;
			arrow2.BaseInset = 10 * a;

			Pen penWhiteThickParent = new Pen(Color.LightGray, 7 * a);
			Pen pen2blackParent = new Pen(Brushes.Black, 1 * a);

			Pen penWhiteThickChild = new Pen(Color.LightGray, 13 * a);
			Pen pen2blackChild = new Pen(Color.Black, 1 * a);
			Pen penBlackThickChild = new Pen(Color.Black, 5 * a);

			penWhiteThickParent.CustomEndCap = hidden;
			penWhiteThickChild.CustomEndCap = arrow2;
			pen2blackChild.CustomEndCap = arrow;
			penBlackThickChild.CustomEndCap = hidden;

			//	start point and end point of line
			PointF start = this.startConnector.AnchorPointLayout;
			PointF end;
			if (this.tempPoint != PointF.Empty) {
				end = this.tempPoint;
			} else {
				end = this.endConnector.AnchorPointLayout;
			}
			Color innerColor = Color.ForestGreen;
			Color outerColor = Color.LawnGreen;
			Color lightColor = Color.LimeGreen;
			// With a=1 the badge is 28 across (inner radius 14). The gray selection disc is 28 ×
			// 1.3 = 36.4 across, centered by offsetting 18.2. The "Radius" and "Diameter"
			// variables here hold a diameter and a half-width.
			float outerCircleRadius = (7f + 7f + 14) * a;	//	sum of pendingParent
			float innerCircleRadius = outerCircleRadius / 2;
			PointF center = new PointF((start.X + end.X) / 2, (start.Y + end.Y) / 2);
			float outerCircle2Radius = outerCircleRadius * 1.3f;
			float outerCircle2Diameter = outerCircle2Radius / 2;

			RectangleF outerRectangle2 = new RectangleF(center.X - outerCircle2Diameter, center.Y - outerCircle2Diameter,
				outerCircle2Radius, outerCircle2Radius);
			LinearGradientBrush brushPathB = new LinearGradientBrush(outerRectangle2,
																	innerColor, outerColor, 315F);
			RectangleF outerRectangle = new RectangleF(center.X - innerCircleRadius, center.Y - innerCircleRadius,
				outerCircleRadius, outerCircleRadius);
			LinearGradientBrush brushPath = new LinearGradientBrush(outerRectangle,
																	outerColor, lightColor, 315F);
			RectangleF startEllipse = new RectangleF(start.X - 3 * a, start.Y - 3 * a,
														7 * a, 7 * a);
			RectangleF outerStartEllipse = new RectangleF(start.X - 7 * a, start.Y - 7 * a,
														15 * a, 15 * a);

			if (selected) {
				g.DrawLine(penWhiteThickParent, start, end);

				if (this.wsPathRow != null) {
					// white line
					if (this.wsPathRow.WSP_OBL.ToString() == "Y") {
						g.DrawLine(penWhiteThickChild, start, end);
					}
				}

				if (this.wsPathRow != null && this.wsPathRow.WSG_ORD != DBNull.Value) {
					if (this.wsPathRow.WSG_ORD != null) {
						g.FillEllipse(Brushes.LightGray, outerRectangle2);
					}
				}
				g.FillEllipse(Brushes.LightGray, outerStartEllipse);
			}

			if (this.wsPathRow != null) {
				if (this.wsPathRow.WSP_OBL.ToString() == "Y") {
					g.DrawLine(penBlackThickChild, start, end);
				}
			}

			g.DrawLine(pen2blackChild, start, end);
			g.FillEllipse(Brushes.Black, startEllipse);

			if (this.wsPathRow != null && this.wsPathRow.WSG_ORD != DBNull.Value) {
				if (this.wsPathRow.WSG_ORD != null) {
					g.FillEllipse(brushPathB, outerRectangle);
					g.DrawEllipse(pen2blackParent, outerRectangle);

					string myString = this.wsPathRow.WSG_ORD.ToString();
					// Label size is 1.4 times the layout font, scaled with the view so the number
					// keeps fitting the badge.
					float dimens = this.layout.Font.SizeInPoints * a * 1.4f;
					Font baseFont = new Font(this.layout.Font.FontFamily, dimens);
					Font font = new Font(baseFont, FontStyle.Bold);
					baseFont.Dispose();
					SizeF stringSize = g.MeasureString(myString, font);
					PointF pos = new PointF(center.X - stringSize.Width / 2, center.Y - stringSize.Height / 2);
					RectangleF stringRectangle = new RectangleF(pos, stringSize);

					g.DrawString(myString, font, Brushes.White, stringRectangle.Location);
					font.Dispose();
				}
			}

			// Drops the accumulated area and restarts from the bounds just drawn, so the next
			// invalidation covers only the new movement.
			this.updatePath = RectangleF.Empty;
			this.UpdatePath();

			arrow.Dispose();
			arrow2.Dispose();
			hidden.Dispose();
			pen2blackParent.Dispose();
			penWhiteThickParent.Dispose();

			penWhiteThickChild.Dispose();
			penBlackThickChild.Dispose();
			pen2blackChild.Dispose();
			brushPath.Dispose();
			brushPathB.Dispose();
			arrowPath.Dispose();
		}

		/// <summary>
		/// Only finished connections can be hit, because a temporary one has no EndConnector. The
		/// cheap box test runs first, then the exact distance from p to the segment must be under
		/// lineWidth.
		/// </summary>
		public bool HitTest(PointF p) {
			PointF begin;
			PointF end;
			if (this.StartConnector != null && this.EndConnector != null)
			{
					begin = this.StartConnector.AnchorPointLayout;
					end = this.EndConnector.AnchorPointLayout;
					// imposto i due punti della retta
					if (onSegment(p, begin, end)) {
						Segment2D s1 = new Segment2D(begin, end);
						if (new Point2D(p).DistanceTo(s1) < lineWidth) {
							return true;
						}
					}
			}
			return false;
		}

		/// <summary>
		/// Reads both connectors, so it throws on a temporary or disposed connection.
		/// </summary>
		public override String ToString() {
			return "Connection(" +
				"\n\tstart:" + startConnector.AnchorPointLayout.ToString() +
				"\n\tend: " + endConnector.AnchorPointLayout.ToString() +
				")";
		}
		private bool disposed = false;
		/// <summary>
		/// Unsubscribes from the row so later row changes no longer repaint through this
		/// connection. The disposed flag makes repeated calls harmless. Afterwards the connectors
		/// are null, so Draw, GetRectangle and ToString throw.
		/// </summary>
		public void Dispose() {
			if (!this.disposed) {
				if (this.wsPathRow != null) {
					this.wsPathRow.PropertyChanged -= WsPathRow_PropertyChanged;
					this.wsPathRow = null;
				}
				this.connectionXmlSerialize = null;
				this.startConnector = null;
				this.endConnector = null;
				this.disposed = true;
			}
		}
	}
}
