/*
 * A radial menu for picking an employee's mood that shows the picked mood's image as the menu's
 * own image. The constructor adds four items, each tagged with a mood, and hooks item clicks. A
 * click saves the mood for EmployeeId through EmployeeMood_Factory, and only when that save
 * returns true does it set the selection. Setting Value, or the int BindableValue used for data
 * binding, raises PropertyChanged for both properties; DoDisplay then copies the matching item's
 * image.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevComponents.DotNetBar;
using NormeLin.Base.EmployeeMood;
using Jalvavel.Processes.Api.Model.Enums;
using Jalvavel.WorkshopAssistant.Properties;
namespace Jalvavel.WorkshopAssistant.MyControls
{
    [DefaultBindingProperty(nameof(BindableValue))]
    [DefaultEvent("ValueChanged")]
    [DefaultProperty(nameof(BindableValue))]
    public class MoodSelector : RadialMenu, INotifyPropertyChanged
    {
        [Category("SelbeRel")][Browsable(true)][Description("Valeur sélectionnée")][Bindable(BindableSupport.Yes)][DefaultValue(typeof(int), "-1")]
        public int BindableValue
        {
            get => (int) Value;
            set => Value = (EmployeeMood) value;
        }
        /// <summary>
        /// -1 means nothing is chosen and matches BindableValue's DefaultValue; no item carries it,
        /// so DoDisplay finds no match.
        /// </summary>
        private EmployeeMood _Value = (EmployeeMood)(-1);
        public EmployeeMood Value
        {
            get => _Value;
            set
            {
                if (_Value != value)
                {
                    _Value = value;
                    // Both names are raised because BindableValue is derived from Value, so
                    // bindings on either refresh.
                    OnPropertyChanged(nameof(Value));
                    OnPropertyChanged(nameof(BindableValue));
                    DoDisplay();
                }
            }
        }
        public int EmployeeId
        {
            get => _EmployeeId;
            set
            {
                if (_EmployeeId != value)
                {
                    _EmployeeId = value;
                }
            }
        }
        private int _EmployeeId = (-1);
        public MoodSelector()
        {
            DisplayAll();
            ItemClick += _OnItemClick;
        }
        private void DisplayAll()
        {
            var superSadIcon = new RadialMenuItem();
            var sadIcon = new RadialMenuItem();
            var unsadIcon = new RadialMenuItem();
            var sadIcon2 = new RadialMenuItem();
            // The loop runs after AddRange, so these items get transparent colours and hidden
            // text, leaving only their images visible.
            Items.AddRange(new BaseItem[] {superSadIcon,sadIcon,unsadIcon,sadIcon2});
            foreach (RadialMenuItem item in Items)
            {
                item.CircularBackColor = Color.Transparent;
                item.CircularBorderColor = Color.Transparent;
                item.CircularForeColor = Color.Transparent;
                item.CircularMenuDiameter = 18;
                item.Text = string.Empty;
                item.TextVisible = false;
            }
            
            superSadIcon.Image = Properties.Resources.mood_image_super_happy;
            sadIcon.Image = Properties.Resources.mood_image_happy;
            unsadIcon.Image = Properties.Resources.mood_image_super_unhappy;
            sadIcon2.Image = Properties.Resources.mood_image_unhappy;
            // Each Tag is the mood a click saves and the value DoDisplay compares against Value.
            superSadIcon.Tag = EmployeeMood.SuperHappy;
            sadIcon.Tag = EmployeeMood.Happy;
            unsadIcon.Tag = EmployeeMood.SuperUnhappy;
            sadIcon2.Tag = EmployeeMood.Unhappy;
            superSadIcon.Name = "Titi 1";
            sadIcon.Name = "Titi 3";
            unsadIcon.Name = "Titi 0";
            sadIcon2.Name = "Titi 2";
        }
        private void DoDisplay()
        {
            foreach (RadialMenuItem item in Items)
            {
                // The unboxing cast requires every item's Tag to be an EmployeeMood.
                if ((EmployeeMood)item.Tag == _Value)
                {
                    Image = item.Image;
                }
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        private void _OnItemClick(object sender, EventArgs e)
        {
            if (sender is RadialMenuItem menuItem)
            {
                if (menuItem.Tag is EmployeeMood mood)
                {
                    // If the save returns false, Value and the shown image stay as they were.
                    if (EmployeeMood_Factory.SaveTodayEmployeeMood(EmployeeId, (int)mood, null))
                    {
                        BindableValue = (int) menuItem.Tag;
                    }
                }
            }
        }
    }
}
