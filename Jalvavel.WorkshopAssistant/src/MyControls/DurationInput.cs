/*
 * A masked text box that holds a TimeSpan in Value1, starting at zero; setting it only stores the
 * value.
 */
using System;
namespace Jalvavel.WorkshopAssistant.MyControls
{
    internal class DurationInput : SpMaskedTextBox
    {
        public TimeSpan Value1
        {
            get => _Value1;
            set
            {
                if (value == _Value1)
                    return;
                _Value1 = value;
            }
        }
        private TimeSpan _Value1 = TimeSpan.Zero;
    }
}
