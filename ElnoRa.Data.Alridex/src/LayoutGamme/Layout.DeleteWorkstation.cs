/*
 * Part of the Layout panel that removes, adds and positions its child controls, zooms them, and
 * turns LayoutXmlSerialize data into a UTF-16 XML string and back. DeleteWorkstation removes a
 * workstation's outgoing connections through DeleteConnection, and both do nothing when the layout
 * is read-only or mode is not its default value. The shared scaleFactor field is the current zoom:
 * ResizeWorkstation changes it, the Add methods scale new controls to it, and GetZoomFit takes it
 * into account when it computes the zoom that fits the content.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Serialization;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using ElnoRa.Data.Alridex.LayoutGamme.Serialization;
using ValvoNia.Base.Extensions;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    public partial class Layout : Panel
    {
        /// <summary>
        /// Removes a workstation only if CanDelete is true and no WorkstationRemoving handler sets
        /// Cancel. It clears the row's parent id, deletes the outgoing connections, takes the
        /// control out of Controls and then disposes it.
        /// </summary>
        public void DeleteWorkstation(Workstation workstationsItem)
        {
            if (readOnly || mode != default(WorkflowMode))
                return;

            if (workstationsItem.CanDelete)
            {
                var e = new WorkstationCancelEventArgs(workstationsItem);
                e.Cancel = false;
                OnWorkstationRemoving(e);
                if (e.Cancel == false)
                {
                    // A connection still being drawn from this workstation is dropped first, so
                    // nothing is left attached to a disposed control.
                    if (connectionInstanceCreated != null)
                        if (connectionInstanceCreated.StartConnector.Control == workstationsItem)
                            RemoveCurrentConnexion();
                    workstationsItem.WorkstationViewRow.WsRow.WS_PID = DBNull.Value;
                    var lists = outgoingConnections[workstationsItem];
                    // The list is walked from the end so its indices stay valid if
                    // DeleteConnection removes the entry from this same list.
                    for (var i = lists.Count - 1; i >= 0; i--)
                    {
                        var c = lists[i];
                        DeleteConnection(c);
                    }
                    Controls.Remove(workstationsItem);
                    workstationsItem.Dispose();
                    lists.Clear();
                }
            }
        }


        /// <summary>
        /// ConnectionRemoved is raised after the connection leaves outgoingConnections but before
        /// Dispose, so handlers still get a live object.
        /// </summary>
        public void DeleteConnection(Connection connection)
        {
            if (readOnly || mode != default(WorkflowMode))
                return;
            outgoingConnections.Remove(connection);
            OnConnectionRemoved(new ConnectionRemovedEventArgs(connection));
            connection.Dispose();
        }

        /// <summary>
        /// Delete all workstations in the layout.
        /// </summary>
        public void ResetWorkstation()
        {
            // resettingWorkstations is true only while the child controls are disposed and the
            // collection is cleared.
            resettingWorkstations = true;
            foreach (var e in Controls) ((Control)e).Dispose();
            Controls.Clear();
            resettingWorkstations = false;
        }

        /// <summary>
        /// Determines whether the specified point (p) is contained within any connection.
        /// </summary>
        /// <param name="p">The point to test.</param>
        /// <returns>True if point is in a connection, otherwise false.</returns>
        public Connection HitTest(PointF p)
        {
            // Returns the first connection in Connections order whose own HitTest accepts p, or
            // null when none does.
            for (var i = 0; i < Connections.Count; i++)
                if (Connections[i].HitTest(p))
                    return Connections[i];
            return null;
        }

        /// <summary>
        /// Writes the object to memory with a UTF-16 XmlTextWriter and decodes the bytes with
        /// UnicodeEncoding to build the string. Any exception is written to the console and gives
        /// null.
        /// </summary>
        public string Serialize(LayoutXmlSerialize layoutXmlSerialize)
        {
            string strXMLString = null;
            try
            {
                var strXMLData = new XmlSerializer(typeof(LayoutXmlSerialize));
                var objEncoding = new System.Text.UnicodeEncoding();
                using (var memory = new System.IO.MemoryStream())
                {
                    using (var xmlwrite = new System.Xml.XmlTextWriter(memory, System.Text.Encoding.Unicode))
                    {
                        strXMLData.Serialize(xmlwrite, layoutXmlSerialize);
                        strXMLString = objEncoding.GetString(((System.IO.MemoryStream) xmlwrite.BaseStream).ToArray());
                        xmlwrite.Close();
                    }
                    memory.Close();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                strXMLString = null;
            }
            return strXMLString;
        }

        /// <summary>
        /// The string is encoded back to UTF-16 bytes to match Serialize. On any failure, including
        /// a null xml, which makes GetBytes throw, it returns an empty LayoutXmlSerialize instead
        /// of null.
        /// </summary>
        public LayoutXmlSerialize Deserialize(string xml)
        {
            LayoutXmlSerialize data = null;
            try
            {
                var strXMLData = new XmlSerializer(typeof(LayoutXmlSerialize));
                using (var memory = new System.IO.MemoryStream(new System.Text.UnicodeEncoding().GetBytes(xml)))
                {
                    data = (LayoutXmlSerialize) strXMLData.Deserialize(memory);
                    memory.Close();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                data = new LayoutXmlSerialize();
            }

            return data;
        }


        /// <summary>
        /// Multiplies the zoom by value. Layout is suspended and a refresh done here only when the
        /// caller has not already set suspendPainting.
        /// </summary>
        private void ResizeWorkstation(float value)
        {
            if (!suspendPainting)
            {
                isScaling = true;
                SuspendLayout();
            }

            // The new factor is clamped to 0.1 to 4. For example, with scaleFactor at 2 and value 3, v is
            // 6, clamped to 4.
            var v = scaleFactor * value;
            float scale;

            if (v > 4f)
                v = 4f;
            else if (v < 0.1f)
                v = 0.1f;

            // Control.Scale works relative to the current size, so the ratio of the new factor to
            // the old one is applied. For example, scaleFactor 2 and a clamped v of 4 give 2, and
            // a ratio of 1 is skipped as no change.
            scale = v / scaleFactor;
            if (scale != 1 && scale != 0) Scale(new SizeF(scale, scale));
            scaleFactor = v;

            // Once the pixel positions have changed, every grid item recalculates its grid
            // location.
            for (var i = 0; i < Controls.Count; i++)
                if (Controls[i] is IGridItem gw)
                    gw.UpdateGridLocation();
            if (!suspendPainting)
            {
                isScaling = false;
                ResumeLayout();
                Refresh();
            }
        }


        public Workstation AddWorkstation(WorkstationItem workstationItem, Point location, bool toolingListExpand,
            bool centerPoint)
        {
            // The new item takes its parent from parentWorkstation, or has none when parentWorkstation is null.
            if (parentWorkstation == null)
                workstationItem.WorkstationViewRow.WsRow.WS_PID = DBNull.Value;
            else
                workstationItem.WorkstationViewRow.WsRow.WS_PID = parentWorkstation.WorkstationViewRow.WS_ID;

            // The workstation is built at scale 1.0 and scaled by scaleFactor once it has been
            // placed, so it matches the current zoom.
            var layout = new Workstation(workstationItem, 1.0f, workstationIcon, ParentLayoutManager.CalledBySupervisor);
            if (centerPoint)
            {
                // Centres on location using the unscaled size times scaleFactor, because the scale is
                // applied afterwards. For example, X 200, width 100 and scaleFactor 0.5 give 175.
                layout.Location = new Point(
                                      (int) ValvoNia.Base.Tools.Math.Round(location.X - layout.Size.Width * scaleFactor / 2f, false),
                                      (int) ValvoNia.Base.Tools.Math.Round(location.Y - layout.Size.Height * scaleFactor / 2f, false));
            }
            else
                layout.Location = location;

            layout.Scale(new SizeF(scaleFactor, scaleFactor));

            Controls.Add(layout);
            // SetXmlFilePos is called after the location, scale and parent are set.
            layout.SetXmlFilePos();
            return layout;
        }

        /// <summary>
        /// ParentId 0 stands for no parent. If a StartPoint already in Controls holds the same
        /// StartPointXmlSerialize (compared with ==), the last one found is moved and scaled again
        /// instead of a new one being created.
        /// </summary>
        public StartPoint AddStartPoint(StartPointXmlSerialize startPointXmlSerialize, Point location, bool centerPoint)
        {
            if (parentWorkstation == null)
                startPointXmlSerialize.ParentId = 0;
            else
                startPointXmlSerialize.ParentId = parentWorkstation.WorkstationViewRow.WS_ID.ToInt32(0);
            StartPoint startPoint = null;
            foreach (var control in Controls)
                if (control is StartPoint point)
                    if (point.StartPointXmlSerialize == startPointXmlSerialize)
                        startPoint = point;
            if (startPoint == null)
                startPoint = new StartPoint(startPointXmlSerialize);

            if (centerPoint)
            {
                startPoint.Location = new Point(
                                          (int) ValvoNia.Base.Tools.Math.Round(location.X - startPoint.Size.Width * scaleFactor / 2f, false),
                                          (int) ValvoNia.Base.Tools.Math.Round(location.Y - startPoint.Size.Height * scaleFactor / 2f, false));
            }
            else
                startPoint.Location = location;

            startPoint.Scale(new SizeF(scaleFactor, scaleFactor));

            Controls.Add(startPoint);
            startPoint.SetXmlFilePos();
            return startPoint;
        }


        /// <summary>
        /// Finds the largest right and bottom edges of the child controls, measured from the panel
        /// origin. It returns a percentage that fits them inside the parent and never goes above
        /// 100, so it only ever zooms out.
        /// </summary>
        public int GetZoomFit()
        {
            var maxWidth = 0;
            var totalHeight = 0;
            for (var i = 0; i < Controls.Count; i++)
            {
                var loc = Controls[i].Location;
                var maxx = loc.X + Controls[i].Width;
                if (maxWidth < maxx)
                    maxWidth = maxx;
                var maxy = loc.Y + Controls[i].Height;
                if (maxy > totalHeight) totalHeight = maxy;
            }

            if (Parent == null)
                return 100;
            // A 50-unit margin, scaled by scaleFactor, is added. For example, a parent width of 800,
            // maxWidth 1550 and scaleFactor 1 give 800 / 1600 = 0.5, so the method returns 50.
            var ratio = Parent.Width / (maxWidth + 50 * scaleFactor);
            var ratioHeight = Parent.Height / (totalHeight + 50 * scaleFactor);
            // When both ratios are at least 1 the content already fits, so the zoom stays at 100.
            if (ratio < 1 || ratioHeight < 1)
                return (int) ValvoNia.Base.Tools.Math.Round(Math.Min(ratio, ratioHeight) * 100, false);
            return 100;
        }


        /// <summary>
        /// Empties the selected workstations, start points and connections. Callers that change the
        /// selection several times can pass false and refresh once at the end.
        /// </summary>
        public void UnSelectAll(bool refresh = true)
        {
            selectedWorkstations.Clear();
            startPoints.Clear();
            selectedConnections.Clear();
            if (refresh)
                Refresh();
        }
    }
}
