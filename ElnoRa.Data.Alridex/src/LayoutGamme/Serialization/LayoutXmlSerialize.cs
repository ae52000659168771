/*
 * Holds an editable layout (size, workstations, connections and start points) that round-trips
 * through XmlSerializer as UTF-16 text. Editing follows IEditableObject: BeginEdit snapshots the
 * scalar values and list membership into a backup instance through CopyTo, and each child item
 * gets the matching BeginEdit, CancelEdit or EndEdit call as it is copied. Deserialize always
 * leaves the result in edit mode, and a successful Serialize commits and then reopens editing. As
 * a result, CancelEdit reverts to the last loaded or saved state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Xml.Serialization;


namespace ElnoRa.Data.Alridex.LayoutGamme.Serialization
{
    /// <summary>
    /// Only the public properties with getters are written to XML, and the [XmlIgnore] marks on the
    /// private fields have no effect on that.
    /// </summary>
    [Serializable()]
    public class LayoutXmlSerialize : INotifyPropertyChanged, IEditableObject
    {
        /// <summary>
        /// Starts at -1 so that the first start point created by GetNewStartPointXmlSerialize gets
        /// id 0.
        /// </summary>
        [XmlIgnore]
        private int startPointLastId = -1;
        [XmlIgnore]
        private int height;
        [XmlIgnore]
        private int width;
        [XmlIgnore]
        private BindingList<WorkstationXmlSerialize> workstationList;
        [XmlIgnore]
        private BindingList<StartPointXmlSerialize> startPointList;
        [XmlIgnore]
        private BindingList<ConnectionXmlSerialize> connectionList;


        /// <summary>
        /// Guards against nested BeginEdit calls so that the first snapshot is not overwritten.
        /// </summary>
        [XmlIgnore]
        private bool isBeginEdit;
        /// <summary>
        /// Snapshot taken by BeginEdit; it is null when no edit is open.
        /// </summary>
        [XmlIgnore]
        private LayoutXmlSerialize backup;


        /// <summary>
        /// Serialized so that ids of new start points continue past the highest id already issued
        /// after a reload.
        /// </summary>
        public int StartPointLastId { 
            get { return startPointLastId; }
            set { 
                startPointLastId = value;
                OnPropertyChanged("StartPointLastId");
            }
        }

        public int Width
        {
            get { return width; }
            set { 
                width = value;
                OnPropertyChanged("Width");
            }
        }


        public int Height
        {
            get { return height; }
            set { 
                height = value;
                OnPropertyChanged("Height");
            }
        }

        /// <summary>
        /// The lists are get-only, so XmlSerializer fills them by adding to the instances the
        /// constructor creates.
        /// </summary>
        public BindingList<WorkstationXmlSerialize> WorkstationList { get { return this.workstationList; } }

        public BindingList<ConnectionXmlSerialize> ConnectionList { get { return this.connectionList; } }

        public BindingList<StartPointXmlSerialize> StartPointList { get { return this.startPointList; } }


        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sets the size fields directly, so the 4000 by 4000 default raises no PropertyChanged.
        /// </summary>
        public LayoutXmlSerialize()
        {
            this.connectionList = new BindingList<ConnectionXmlSerialize>();
            this.workstationList = new BindingList<WorkstationXmlSerialize>();
            this.startPointList = new BindingList<StartPointXmlSerialize>();
            this.width = 4000;
            this.height = 4000;
        }


        /// <summary>
        /// Works as get-or-create: an unknown id appends a new empty workstation with that id, so a
        /// lookup can grow the list.
        /// </summary>
        public WorkstationXmlSerialize GetWorkstationXmlSerialize(int id) { 
            foreach( WorkstationXmlSerialize ws in this.workstationList) {
                if (ws.Id == id)
                    return ws;
            }
            WorkstationXmlSerialize nws = new WorkstationXmlSerialize();
            nws.Id = id;
            this.workstationList.Add(nws);
            return nws;
        }

        public ConnectionXmlSerialize GetConnectionXmlSerialize(int id)
        {
            foreach (ConnectionXmlSerialize ws in this.connectionList)
            {
                if (ws.Id == id)
                    return ws;
            }
            ConnectionXmlSerialize nws = new ConnectionXmlSerialize();
            nws.Id = id;
            this.connectionList.Add(nws);
            return nws;
        }

        /// <summary>
        /// Unlike the workstation and connection lookups, this returns null for an unknown id and
        /// never adds an entry.
        /// </summary>
        public StartPointXmlSerialize GetStartPointXmlSerialize(int id)
        {
            foreach (StartPointXmlSerialize ws in this.startPointList)
            {
                if (ws.Id == id)
                    return ws;
            }
            return null;
        }


        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }


        /// <summary>
        /// The counter is incremented before use. From -1 the first call yields id 0 and the second
        /// yields id 1, each placed at 100,100.
        /// </summary>
        public StartPointXmlSerialize GetNewStartPointXmlSerialize()
        {
            this.startPointLastId++;
            StartPointXmlSerialize sp = new StartPointXmlSerialize(startPointLastId);
            sp.X = 100;
            sp.Y = 100;
            this.startPointList.Add(sp);
            return sp;
        }

        /// <summary>
        /// Null copies without touching the children, and the other values choose which edit method
        /// each child receives.
        /// </summary>
        public enum CopyActionEdit { Null, BeginEdit, EndEdit, CancelEdit };

        public void CopyTo(LayoutXmlSerialize workstationXmlSerialize)
        {
            CopyTo(workstationXmlSerialize, CopyActionEdit.Null);
        }
        /// <summary>
        /// The target's lists are cleared and then refilled with the same item objects this
        /// instance holds, so both layouts share children. The property setters raise
        /// PropertyChanged on the target.
        /// </summary>
        public void CopyTo(LayoutXmlSerialize workstationXmlSerialize, CopyActionEdit cancel)
        {

            workstationXmlSerialize.Width = this.width;
            workstationXmlSerialize.Height = this.height;
            workstationXmlSerialize.StartPointLastId = this.startPointLastId;
            // Clearing first makes the target's membership match the source exactly, so items
            // added after a snapshot disappear on cancel.
            workstationXmlSerialize.StartPointList.Clear();
            foreach (StartPointXmlSerialize sp in this.startPointList)
            {
                if (cancel == CopyActionEdit.CancelEdit)
                    sp.CancelEdit();
                else if (cancel == CopyActionEdit.BeginEdit)
                    sp.BeginEdit();
                else if (cancel == CopyActionEdit.EndEdit)
                    sp.EndEdit();
                
                workstationXmlSerialize.StartPointList.Add(sp);
            }
            workstationXmlSerialize.ConnectionList.Clear();
            foreach (ConnectionXmlSerialize conn in this.connectionList)
            {
                if (cancel == CopyActionEdit.CancelEdit)
                    conn.CancelEdit();
                else if (cancel == CopyActionEdit.BeginEdit)
                    conn.BeginEdit();
                else if (cancel == CopyActionEdit.EndEdit)
                    conn.EndEdit();
                workstationXmlSerialize.ConnectionList.Add(conn);
            }
            workstationXmlSerialize.WorkstationList.Clear();
            foreach (WorkstationXmlSerialize ws in this.workstationList)
            {
                if (cancel == CopyActionEdit.CancelEdit)
                    ws.CancelEdit();
                else if (cancel == CopyActionEdit.BeginEdit)
                    ws.BeginEdit();
                else if (cancel == CopyActionEdit.EndEdit)
                    ws.EndEdit();
                workstationXmlSerialize.WorkstationList.Add(ws);
            }
        }


        /// <summary>
        /// The backup copies only list membership and scalars; each child's own values rely on its
        /// BeginEdit.
        /// </summary>
        public void BeginEdit()
        {
            if (!isBeginEdit)
            {
                backup = new LayoutXmlSerialize();
                this.CopyTo(backup, CopyActionEdit.BeginEdit);
                isBeginEdit = true;
            }
        }

        /// <summary>
        /// Copies the snapshot back over this instance, restoring size, the id counter and list
        /// membership, and has each child roll back its own edit.
        /// </summary>
        public void CancelEdit()
        {
            if (isBeginEdit)
            {
                backup.CopyTo(this, CopyActionEdit.CancelEdit);
                backup = null;
                isBeginEdit = false;
            }
        }

        /// <summary>
        /// Copying into the backup here has each current child commit its edit; the backup is then
        /// dropped.
        /// </summary>
        public void EndEdit()
        {
            if (isBeginEdit)
            {
                CopyTo(backup, CopyActionEdit.EndEdit);
                backup = null;
                isBeginEdit = false;
            }
        }

        /// <summary>
        /// Null or empty input yields a default layout, as does any deserialization failure after
        /// the exception is written to the console.
        /// </summary>
        public static LayoutXmlSerialize Deserialize(string xml)
        {
            LayoutXmlSerialize workstationXmlSerialize = null;

            if (String.IsNullOrEmpty(xml))
                workstationXmlSerialize = new LayoutXmlSerialize();
            else
            {
                try
                {
                    XmlSerializer deserializer = new XmlSerializer(typeof(LayoutXmlSerialize));
                    // The bytes are encoded as UTF-16, which matches the encoding Serialize
                    // produces.
                    using (System.IO.MemoryStream ms = new System.IO.MemoryStream((new System.Text.UnicodeEncoding()).GetBytes(xml)))
                    {
                        workstationXmlSerialize = (LayoutXmlSerialize)deserializer.Deserialize(ms);
                        ms.Close();
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    workstationXmlSerialize = new LayoutXmlSerialize();

                }
            }
            // Always true at this point, so every returned layout already has an open edit
            // snapshot.
            if(workstationXmlSerialize != null)
                workstationXmlSerialize.BeginEdit();
            return workstationXmlSerialize;
        }

        /// <summary>
        /// Returns null on failure; in that case the edit state is left unchanged.
        /// </summary>
        public static string Serialize(LayoutXmlSerialize layoutXmlSerialize)
        {
            String sXml = null;

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(LayoutXmlSerialize));

                System.Text.UnicodeEncoding encoding = new System.Text.UnicodeEncoding();
                System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
                using (System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(memoryStream, System.Text.Encoding.Unicode))
                {
                    serializer.Serialize(writer, layoutXmlSerialize);
                    // Decodes the whole UTF-16 buffer after the XML document has been written to
                    // it.
                    sXml = encoding.GetString(((System.IO.MemoryStream)writer.BaseStream).ToArray());
                    writer.Close();
                }
                memoryStream.Close();
                // Commits the current state and immediately starts a new snapshot, so a later
                // CancelEdit returns to what was just serialized.
                layoutXmlSerialize.EndEdit();
                layoutXmlSerialize.BeginEdit();
            }
            catch (Exception ex)
            {
                 Console.WriteLine(ex);
                 sXml = null;
            }
            return sXml;
        }
    }
}
