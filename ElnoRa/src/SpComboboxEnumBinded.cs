/*
 * Shows the members of an enum type as a drop-down list that the user can only pick from. Setting
 * Type or calling SetType builds a list with TradComboListHelper and binds it as DataSource, with
 * "Display" and "Value" as the member names, so SelectedValue holds the member's numeric value.
 * Value and SpValue turn that number back into an enum member, and ValueObject returns it as is.
 * Each selection change raises PropertyChanged for all three, so bound sources refresh. The hiding
 * get-only members keep the binding setup from being changed through this type.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;

namespace ElnoRa
{
    public class SpComboboxEnumBinded : SpComboBox, INotifyPropertyChanged
    {
        private Type eType;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Type Type
        {
            get => eType;
            set
            {
                eType = value;
                if (value != null)
                {
                    // Setting Type to null keeps the current list, because BindList is skipped.
                    BindList();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public object ValueObject
        {
            get => SelectedValue;

            set
            {
                if (value is null)
                {
                    // A null value selects the item whose value is 0.
                    SelectedValue = 0;
                    return;
                }

                // An empty string also selects 0. Any other value goes through the ToInt32
                // extension.
                if (value.ToString().Length > 0)
                {
                    SelectedValue = value.ToInt32();
                }
                else
                {
                    SelectedValue = 0;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public object SpValue
        {
            get
            {
                if (eType != null)
                {
                    if (SelectedValue != null)
                    {
                        // Converts the numeric SelectedValue into the matching enumeration member.
                        return Enum.ToObject(eType, (int)SelectedValue);
                    }
                }

                return null;     
            }

            set
            {
                if (value is null)
                {
                    SelectedValue = 0;
                    return;
                }

                if (value.ToString().Length > 0)
                {
                    SelectedValue = value.ToInt32();
                }
                else
                {
                    SelectedValue = 0;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(true)]
        public object Value
        {
            get
            {
                if (eType != null)
                {
                    if (SelectedValue != null)
                    {
                        // Parsing the numeric text gives the member with that value. For example,
                        // "2" gives the member defined as 2.
                        return Enum.Parse(eType, SelectedValue.ToString());
                    }
                }
                return null;
            }
            set
            {
                // Before any list is bound, the setter does nothing.
                if (base.DataSource != null)
                {
                    if (value != null)
                    {
                        // Only a value of exactly the bound enum type is used. A null value, or a
                        // value of any other type, selects the first item instead.
                        if (value.GetType() == eType)
                        {
                            SelectedValue = System.Convert.ToInt32(value);
                            return;
                        }
                    }
                    base.SelectedIndex = 0;
                }
            }
        }

        private int[] eExcludedItems;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int[] ExcludedItems
        {
            get => eExcludedItems;
            set
            {
                eExcludedItems = value;
                // BindList does nothing while no type is set, so exclusions set first still take
                // effect when the type is bound later.
                BindList();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        public new int SelectedIndex
        {
            get => base.SelectedIndex;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [Bindable(false)]
        public new object SelectedValue
        {
            get => base.SelectedValue;
            set => base.SelectedValue = value;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new string DisplayMember
        {
            get => base.DisplayMember;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new string ValueMember
        {
            get => base.ValueMember;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new ComboBoxStyle DropDownStyle
        {
            get => base.DropDownStyle;

        }

        private IContainer components;

        public SpComboboxEnumBinded()
        {
            InitializeComponent();
            // DropDownList keeps the user from typing text that matches no member.
            base.DropDownStyle = ComboBoxStyle.DropDownList;
            base.DisplayMember = "Display";
            base.ValueMember = "Value";
        }

        private void BindList(bool firstBinding = false)
        {
            if (eType != null)
            {
                base.DisplayMember = "Display";
                // ValueMember is set again only on the binding started by SetType. Other rebinds
                // keep the current member names.
                if (firstBinding)
                {
                    base.ValueMember = "Value";
                }

                var myT = TradComboListHelper.GetAll(eType, eExcludedItems);
                myT.DoTrad();
                // DataSource is assigned after the member names, so the list shows the "Display"
                // text from the start.
                base.DataSource = myT;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);

            OnPropertyChanged(nameof(Value));
            OnPropertyChanged(nameof(ValueObject));
            OnPropertyChanged(nameof(SpValue));
        }

        public void SetType<T>(params T[] excludedItems) where T : Enum, IConvertible
        {
            // Calling SetType with no arguments keeps any exclusions set earlier, instead of
            // clearing them.
            if (excludedItems.Length > 0)
            {
                var arr = new int[excludedItems.Length];
                for (int i = 0; i < excludedItems.Length; i++)
                {
                    // The IConvertible constraint lets Convert.ToInt32 turn each member into the
                    // int form that the list uses for exclusion.
                    arr[i] = Convert.ToInt32(excludedItems[i]);
                }
                eExcludedItems = arr;
            }

            this.eType = typeof(T);
            // Unlike the Type setter, this path binds with firstBinding set, so ValueMember is
            // reapplied.
            BindList(true);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name when no name is passed.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName]string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Disposes the container made in InitializeComponent before the base control is released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

    }
}
