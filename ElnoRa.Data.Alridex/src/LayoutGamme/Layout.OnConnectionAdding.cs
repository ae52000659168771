using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using ValvoNia.Base;
using NormeLin.Plm;

using WorkstationType = ValvoNia.Base.WorkstationType;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    public partial class Layout : Panel
    {
        #region Handlers/Actions

        private void OnConnectionAdding(object sender, ConnectorEventArgs e)
        {
            // A connection is built in two clicks: the first stores a pending Connection in connectionInstanceCreated
            // and adds it to outgoingConnections at once, the second finalizes it; connectionInstanceCreated is non-null only between
            // those clicks.
            if (connectionInstanceCreated == null)
            {
                // Permet d'empêcher de sortir plusieurs chemins du poste de production qui n'est pas une étape
                if (e.Connector.Control is Workstation workstation && workstation.WorkstationItem.WorkstationType.Type == WorkstationType.WsType.NotValutable)
                {
                    return;
                }
                // Permet d'empêcher de sortir plusieurs chemins d'un poste dont le chemin sortant est marqué OBL
                if (e.Connector.Control is Workstation destination)
                {
                    // outgoingConnections is indexed by workstation here, so the loop sees every connection
                    // touching it; only those that start at it are checked for the WSP_OBL flag.
                    foreach (var currentConnection in outgoingConnections[destination])
                    {
                        if (currentConnection.StartConnector.Control != destination) continue;
                        // WSP_OBL is compared through its string form, so only a value printing as
                        // "1" blocks another outgoing path.
                        if (currentConnection.WsPathRow.WSP_OBL.ToString() == "1")
                        {
                            return;
                        }
                    }
                }
                connectionInstanceCreated = new Connection(e.Connector);
                outgoingConnections.Add(connectionInstanceCreated);
            }
            else
            {
                // A second click on the pending start control is ignored and the pending
                // connection stays open.
                if (connectionInstanceCreated.StartConnector.Control == e.Connector.Control)
                {
                    return;
                }

                // A StartPoint can never be an end, so a second click on one leaves the pending
                // connection untouched.
                if (!(e.Connector.Control is StartPoint))
                {
                    // On ne peut pas avoir plusieurs étapes
                    if (connectionInstanceCreated.StartConnector.Control is StartPoint)
                    {
                        // This cast assumes every non-StartPoint connector control is a
                        // Workstation; a different control type would give a null key.
                        foreach (var currentConnection in outgoingConnections[e.Connector.Control as Workstation])
                        {
                            if (currentConnection.StartConnector.Control is StartPoint)
                            {
                                return;
                            }
                        }
                    }

                    // Si le poste est un centre de charge, son prédécesseur doit être une étape
                    if (e.Connector.Control is Workstation workstation && workstation.WorkstationViewRow.GetWorkstationType().Type == WorkstationType.WsType.Charge)
                    {
                        if (!(connectionInstanceCreated.StartConnector.Control is StartPoint))
                        {
                            return;
                        }
                    }

                    // Empêcher la connexion d'un noeud de départ au meme noeud d'arrivée
                    foreach (var currentConnection in outgoingConnections[e.Connector.Control as Workstation])
                    {
                        // Rejects a duplicate link with the same start and end; the pending
                        // connection stays in outgoingConnections until RemoveCurrentConnexion drops it.
                        if (currentConnection.StartConnector.Control == connectionInstanceCreated.StartConnector.Control)
                        {
                            return;
                        }
                    }

                    ConnectionAddingEventArgs _ca = new ConnectionAddingEventArgs(connectionInstanceCreated.StartConnector, e.Connector);
                    ConnectionAddedEventArgs _cae = new ConnectionAddedEventArgs(connectionInstanceCreated);
                    // Handlers of the adding event fill WsPathRow and ConnectionXmlSerialize on
                    // the args, so the event must be raised before Finalize reads them.
                    OnConnectionAdding(_ca);
                    connectionInstanceCreated.Finalize(_ca.WsPathRow, _ca.ConnectionXmlSerialize, e.Connector);
                    // Clearing connectionInstanceCreated before raising the added event lets a handler start a new
                    // connection without it being taken as the second click of this one.
                    connectionInstanceCreated = null;
                    OnConnectionAdded(_cae);
                }
            }
        }

        private void OnProductionToolingRemoved(object sender, ProductionToolingRemovedEventArgs e)
        {
            OnProductionToolingRemoved(e.Workstation, e.TolId);
        }

        private void OnInnerControlDragStart(object sender, EventArgs e)
        {
            OnInnerControlDragStart(sender as Control, e);
        }

        private void OnOpenLayout(object sender, EventArgs e)
        {
            OnOpenLayout(sender as Workstation);
        }

        #endregion

        #region Méthodes

        private void ScanningBackGroundWithLines(System.Drawing.Graphics g, Color c)
        {
            Pen rp = new Pen(c, 1);
            // Grid spacing is 25 pixels times scaleFactor; with scaleFactor = 2 lines fall every 50 pixels, the
            // first at 25, so they sit midway between cell edges.
            float step = 25 * scaleFactor;

            for (float i = step / 2; i <= Width; i += step)
            {
                PointF start = new PointF(i, 0);
                PointF end = new PointF(i, Height);
                g.DrawLine(rp, Point.Round(start), Point.Round(end));
            }

            for (float i = step / 2; i <= Height; i += step)
            {
                PointF start = new PointF(0, i);
                PointF end = new PointF(Width, i);
                g.DrawLine(rp, Point.Round(start), Point.Round(end));
            }
        }

        private void DrawConnections(System.Drawing.Graphics g)
        {
            foreach (var connection in outgoingConnections)
            {
                // Sur le switch de modif du layout les connexions peuvent déjà être crées sans avoir été associées dans le tableau des nouvelles connexions --> bug dessin graphique
                if (connection == null || selectedConnections == null) continue;
                // Links whose start or end control is hidden are skipped, so collapsed items leave
                // no dangling lines.
                if (connection.StartConnector != null && !connection.StartConnector.Control.Visible) continue;
                if (connection.EndConnector != null && !connection.EndConnector.Control.Visible) continue;
                // The flag tells Draw whether the link is in selectedConnections, the set of new links that are
                // shown greyed.
                connection.Draw(g, selectedConnections.Contains(connection));
            }
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(e);
        }

        private void RemoveCurrentConnexion()
        {
            // Only a pending connection that is still in outgoingConnections is removed; an already finalized one
            // is left alone.
            if (connectionInstanceCreated != null && outgoingConnections != null && outgoingConnections.Contains(connectionInstanceCreated))
            {
                outgoingConnections.Remove(connectionInstanceCreated);
                connectionInstanceCreated = null;
                Refresh();
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Handlers are detached after the base dispose, so events raised during base disposal
            // still reach them.
            this.ControlRemoved -= InnerControls_ControlRemoved;
            this.ControlAdded -= InnerControls_ControlAdded;

            // Dispose des connexions lors de la fermeture du layout
            if (outgoingConnections != null)
            {
                foreach (var con in outgoingConnections)
                {
                    // Each connection is disposed before the list is cleared so its drawing
                    // resources are released with the layout.
                    con.Dispose();
                }

                outgoingConnections.ListChanged -= OutgoingConnections_ListChanged;
                outgoingConnections = null;
            }

            LayoutContainer = null;
            workstationIcon.Dispose();
        }

        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            base.OnDragEnter(drgevent);
            StartPointItem start = null;
            WorkstationItem ws = null;
            ButtonItem buttonItem = null;

            // GetData returns null when the format is absent, so the is-test guards the cast; a
            // StartPointItem wins if both are present.
            if (drgevent.Data.GetData(typeof(StartPointItem)) is StartPointItem) start = (StartPointItem)drgevent.Data.GetData(typeof(StartPointItem));
            if (drgevent.Data.GetData(typeof(WorkstationItem)) is WorkstationItem) ws = (WorkstationItem)drgevent.Data.GetData(typeof(WorkstationItem));
            if (start != null)
            {
                buttonItem = start;
            }
            else if (ws != null)
            {
                buttonItem = ws;
            }

            if (buttonItem != null)
            {
                // Quand les permissions utilisateurs écrasent les permissions de formulaires
                if (!buttonItem.Enabled) return;
                Size originalSize = buttonItem.Icon.Size;
                using (Bitmap bitMap = new Bitmap(originalSize.Width, originalSize.Height))
                {
                    using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitMap))
                    {
                        // The white fill gives the icon an opaque background in the cursor bitmap.
                        graphics.FillRectangle(Brushes.White, new Rectangle(0, 0, originalSize.Width, originalSize.Height));
                        graphics.DrawIcon(buttonItem.Icon, 0, 0);
                    }

                    // The hotspot is fixed at 16,16, the centre of a 32-pixel icon; other icon
                    // sizes shift it off centre.
                    previousCursor = DynamicCursorManager.CreateCursor(bitMap, new Point(16, 16));
                    Cursor.Current = previousCursor;
                }
            }
            else
            {
                Cursor.Current = Cursors.Default;
            }
        }

        protected override void OnDragOver(DragEventArgs drgevent)
        {
            // The cursor is reapplied on every drag-over because the system resets it during the
            // drag.
            if (previousCursor != null) Cursor.Current = previousCursor;
            base.OnDragOver(drgevent);
        }

        protected override void OnDragLeave(EventArgs e)
        {
            base.OnDragLeave(e);
            if (previousCursor == null) return;
            previousCursor = null;
            Cursor.Current = Cursors.Default;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // Nothing beyond the base background is drawn while scaling.
            if (ScaleAction) return;
            if (showGrid) ScanningBackGroundWithLines(e.Graphics, Color.LightGray);

            if (mode == WorkflowMode.Write)
            {
                using (Pen resizePen = new Pen(Brushes.DarkGray, 3))
                {
                    Point beginR1 = Point.Empty;
                    Point endR1 = Point.Empty;
                    Point beginR2 = Point.Empty;
                    Point endR2 = Point.Empty;
                    // resizeOffset follows the mouse plus ptToGripSize, moved back 3 pixels to centre the
                    // 3-pixel pen on the pointer.
                    Point resizeOffset = PointToClient(Control.MousePosition) + ptToGripSize - new Size(3, 3);
                    // The two thick lines mark the right and bottom edges; in a resize mode the
                    // moving edge follows the mouse instead of the panel size.
                    switch (resizeAction)
                    {
                        case ResizeAction.HResize:
                            beginR1 = new Point(Width - 3, 0);
                            endR1 = new Point(Width - 3, resizeOffset.Y);
                            beginR2 = new Point(0, resizeOffset.Y);
                            endR2 = new Point(Width - 1, resizeOffset.Y);
                            break;

                        case ResizeAction.VResize:
                            beginR1 = new Point(resizeOffset.X, 0);
                            endR1 = new Point(resizeOffset.X, Height - 1);
                            beginR2 = new Point(0, Height - 3);
                            endR2 = new Point(resizeOffset.X, Height - 3);
                            break;

                        case ResizeAction.HVResize:
                            beginR1 = new Point(resizeOffset.X, 0);
                            endR1 = new Point(resizeOffset.X, resizeOffset.Y - 1);
                            beginR2 = new Point(0, resizeOffset.Y);
                            endR2 = new Point(resizeOffset.X - 1, resizeOffset.Y);
                            break;

                        case ResizeAction.Null:
                            beginR1 = new Point(Width - 3, 0);
                            endR1 = new Point(Width - 3, Height - 1);
                            beginR2 = new Point(0, Height - 3);
                            endR2 = new Point(Width - 1, Height - 3);
                            break;
                    }

                    e.Graphics.DrawLine(resizePen, beginR1, endR1);
                    e.Graphics.DrawLine(resizePen, beginR2, endR2);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // isPainting guards against re-entrant painting while connections are being drawn.
            if (isPainting) return;
            if (ScaleAction) return;
            isPainting = true;
            base.OnPaint(e);
            // qualité du dessin
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            DrawConnections(e.Graphics);
            isPainting = false;
        }
    }
}
