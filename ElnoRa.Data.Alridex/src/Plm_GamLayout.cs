using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ElnoRa.Data.Alridex.LayoutGamme.Serialization;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using ElnoRa.Data.Alridex.Production;
using ValvoNia.Base;
using NormeLin.Plm;
using System.Xml.Serialization;
using ElnoRa.Data.Alridex.LayoutGamme;
using GrpFab = NormeLin.Plm.GrpFab;

namespace ElnoRa.Data.Alridex
{
    namespace LayoutGamme
    {
        namespace Serialization
        {
            /// <summary>
            /// Class that represents a Workstation
            /// </summary>
            [Serializable]
            public class WorkstationXmlSerialize : INotifyPropertyChanged, IEditableObject
            {
                /// <summary>
                /// The identifier of the workstation row
                /// It's a temporary pointer that point in the row
                /// </summary>
                [XmlIgnore]
                private int id;

                /// <summary>
                /// The position of the workstation on X axis on the diagram
                /// </summary>
                [XmlIgnore]
                private int x;

                /// <summary>
                /// The static dpiManager
                /// </summary>
                [XmlIgnore]
                private static readonly DpiManager dpiManager = DpiManager.GetDefault();

                /// <summary>
                /// The position of the workstation on Y axis on the diagram
                /// </summary>
                [XmlIgnore]
                private int y;

                /// <summary>
                /// Save the state of the icon
                /// </summary>
                [XmlIgnore]
                private bool toolingItemExpand;

                /// <summary>
                /// Save the state of the item
                /// </summary>
                [XmlIgnore]
                private bool showOnLayout;

                /// <summary>
                /// Check if the object is currently editing
                /// To query this availability it's necessary to use BeginEdit, EndEdit, CancelEdit
                /// </summary>
                [XmlIgnore]
                private bool isBeginEdit;

                /// <summary>
                /// Used to backup the row from the modification
                /// </summary>
                [XmlIgnore]
                private WorkstationXmlSerialize backup;

                /// <summary>
                /// Gets or sets the identifier
                /// </summary>
                public int Id
                {
                    get { return id; }
                    set
                    {
                        if (id != value)
                        {
                            id = value;
                            OnPropertyChanged("Id");
                        }
                    }
                }

                /// <summary>
                /// Gets or sets the x position of the workstation on the diagram
                /// </summary>
                [XmlIgnore]
                public int X
                {
                    // X stores the raw saved value and reads it through dpiManager, so callers see
                    // the scaled coordinate while XSerialized keeps the stored one; the setter
                    // converts back with SetX before comparing, so equality is judged on stored
                    // values.
                    get { return dpiManager.GetX(x); }
                    set
                    {
                        // The comparison uses the converted value, so two screen values that map
                        // to the same stored value raise no PropertyChanged.
                        int gammeValue = dpiManager.SetX(value);
                        if (x != gammeValue)
                        {
                            x = gammeValue;
                            OnPropertyChanged("X");
                        }
                    }
                }

                /// <summary>
                /// Gets or sets the y position of the workstation on the diagram
                /// </summary>
                [XmlIgnore]
                public int Y
                {
                    get { return dpiManager.GetY(y); }
                    set
                    {
                        // Same rule as X: convert to the stored form first, then compare and
                        // notify only on a real change.
                        int gammeValue = dpiManager.SetY(value);
                        if (y != gammeValue)
                        {
                            y = gammeValue;
                            OnPropertyChanged("Y");
                        }
                    }
                }

                /// <summary>
                /// Property used to save the data
                /// </summary>
                [XmlElement("X")]
                [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
                public int XSerialized
                {
                    // Reads and writes the raw field with no dpiManager conversion and no
                    // PropertyChanged, so loading from XML neither rescales nor notifies
                    // listeners.
                    get { return x; }
                    set { x = value; }
                }

                /// <summary>
                /// Property used to save the data
                /// </summary>
                [XmlElement("Y")]
                [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
                public int YSerialized
                {
                    // Raw stored Y, written as element "Y" with no conversion or notification,
                    // matching XSerialized.
                    get { return y; }
                    set { y = value; }
                }

                /// <summary>
                /// Gets or sets if the icon must be display or not
                /// </summary>
                public bool ToolingItemExpand
                {
                    get { return toolingItemExpand; }
                    set
                    {
                        if (toolingItemExpand != value)
                        {
                            toolingItemExpand = value;
                            OnPropertyChanged("ToolingItemExpand");
                        }
                    }
                }

                /// <summary>
                /// Gets or sets if the workstation is shown on the layout
                /// </summary>
                public bool ShowOnLayout
                {
                    get { return showOnLayout; }
                    set
                    {
                        if (showOnLayout != value)
                        {
                            showOnLayout = value;
                            OnPropertyChanged("ShowOnLayout");
                        }
                    }
                }

                /// <summary>
                /// Occurs when a property value changes
                /// </summary>
                public event PropertyChangedEventHandler PropertyChanged;

                /// <summary>
                /// Default constructor
                /// </summary>
                public WorkstationXmlSerialize()
                {
                    // -1 is the starting value for id, x and y; since the setters compare before
                    // notifying, a new object raises nothing until a value differs from these.
                    id = -1;
                    showOnLayout = false;
                    toolingItemExpand = false;
                    x = -1;
                    y = -1;
                }

                /// <summary>
                /// Occurs if the value of a property is changed
                /// </summary>
                /// <param name="propertyName">Gets the name of the property that changed</param>
                protected virtual void OnPropertyChanged(string propertyName)
                {
                    // Handlers are read from the event field twice; with no subscribers nothing is
                    // raised.
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                    }
                }

                /// <summary>
                /// Copy all values found in instance to the parameter found
                /// </summary>
                /// <param name="workstationXmlSerialize"></param>
                public void CopyTo(WorkstationXmlSerialize workstationXmlSerialize)
                {
                    // Id is not copied, so the backup taken in BeginEdit keeps -1 and CancelEdit
                    // never changes Id. X and Y go through the converting properties, so the
                    // target receives SetX(GetX(x)), which matches the source only if that round
                    // trip returns the same stored value.
                    workstationXmlSerialize.ShowOnLayout = this.ShowOnLayout;
                    workstationXmlSerialize.Y = this.Y;
                    workstationXmlSerialize.ToolingItemExpand = this.ToolingItemExpand;
                    workstationXmlSerialize.X = this.X;
                }

                /// <summary>
                /// Begins an edit on the row and saves the current row state
                /// </summary>
                public void BeginEdit()
                {
                    if (!isBeginEdit)
                    {
                        // Only the first BeginEdit takes a snapshot; nested calls keep the
                        // original backup, so CancelEdit goes back to the state before the first
                        // BeginEdit.
                        backup = new WorkstationXmlSerialize();
                        CopyTo(backup);
                        isBeginEdit = true;
                    }
                }

                /// <summary>
                /// Cancel the edit on row and restores the original row state
                /// </summary>
                public void CancelEdit()
                {
                    if (isBeginEdit)
                    {
                        // Restoring through the public setters raises PropertyChanged for each
                        // value that differs from the backup, so bound views update on cancel.
                        backup.CopyTo(this);
                        // Clearing the backup and the flag means a second CancelEdit or EndEdit
                        // does nothing.
                        backup = null;
                        isBeginEdit = false;
                    }
                }

                /// <summary>
                /// Ends the edit on the current row
                /// </summary>
                public void EndEdit()
                {
                    if (isBeginEdit)
                    {
                        // Keeps the current values; only the snapshot is dropped.
                        backup = null;
                        isBeginEdit = false;
                    }
                }
            }
        }
        namespace ItemList
        {
            /// <summary>
            /// Represents a GrpFab as an item
            /// </summary>
            [System.ComponentModel.DesignTimeVisible(false)]
            public class GrpFabItem : DevComponents.DotNetBar.ButtonItem
            { // by default button item is not visible in the designer
                /// <summary>
                /// Data row that represents the grpFab
                /// </summary>
                GrpFab.GrpFab_Row dataRow;

                /// <summary>
                /// Gets the dataRow
                /// </summary>
                public GrpFab.GrpFab_Row DataRow
                {
                    get { return dataRow; }
                }

                /// <summary>
                /// Default constructor
                /// </summary>
                /// <param name="dataRow">Datarow of GrpFab</param>
                public GrpFabItem(GrpFab.GrpFab_Row dataRow)
                {
                    this.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
                    this.dataRow = dataRow;
                    // The caption and Name both come from GRP_NAM and are refreshed together when
                    // that column changes.
                    this.Text = dataRow.GRP_NAM.ToString();
                    // The subscription ties the item to the row's lifetime; Dispose removes it so
                    // the row no longer holds this item.
                    this.dataRow.PropertyChanged += dataRow_PropertyChanged;
                    this.Name = dataRow.GRP_NAM.ToString();
                }

                /// <summary>
                /// Occurs when a property is changed on data row
                /// </summary>
                /// <param name="sender">The sender of event</param>
                /// <param name="e">Provides with the eventargs</param>
                void dataRow_PropertyChanged(object sender, PropertyChangedEventArgs e)
                {
                    // Only a change to the GRP_NAM column updates the item; other column changes
                    // are ignored.
                    if(e.PropertyName== GrpFab.GrpFab_Row.GRP_NAMColumn.ColumnName)
                    {
                        this.Name = dataRow.GRP_NAM.ToString();
                        this.Text = dataRow.GRP_NAM.ToString();
                        // An item not yet placed in a container has no Parent, so only the item's
                        // own text is updated.
                        if(this.Parent!=null)
                        {
                            this.Parent.Refresh();
                        }
                    }
                }

                /// <summary>
                /// Releases the resources used by the item
                /// </summary>
                /// <param name="disposing">true to release both managed and unmanaged resources;
                /// false to release only unmanaged resources.</param>
                protected override void Dispose(bool disposing)
                {
                    // The null check lets Dispose run more than once; after the first call dataRow
                    // is null and the handler is not removed again.
                    if (dataRow != null)
                    {
                        this.dataRow.PropertyChanged -= dataRow_PropertyChanged;
                        this.dataRow = null;
                    }
                    base.Dispose(disposing);
                }
            }          

            /// <summary>
            /// Represents the StartWork as an item
            /// </summary>
            [System.ComponentModel.DesignTimeVisible(false)]
            public class StartPointItem : DevComponents.DotNetBar.ButtonItem
            {
                /// <summary>
                /// Constructor
                /// </summary>
                public StartPointItem()
                {
                    this.Icon = ElnoRa.Data.Alridex.Properties.Resources.StartPointIco;
                    this.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
                    // The caption is taken from the translation key when the item is built, so a
                    // later language change does not update it.
                    this.Text = Traduction.TradWord("GOGRP_POINTDEBUT");
                    this.ImagePosition = DevComponents.DotNetBar.eImagePosition.Left;
                    // Fixed Name, so every StartPointItem has the same Name.
                    this.Name = "StartPointItem";
                }
            }
        }
    }
}
