/*
 * Stores the character height and width for mark text, both starting at 20.0, and raises
 * PropertyChanged when either one changes. The copy constructor and Copy duplicate both values.
 */
using System;

namespace ValvoNia.Cad.AutoMark
{
    [Serializable]
    public class TextOptions : OptionsBase
    {
        private double characterHeight = 20.0;
        public double CharacterHeight
        {
            get => characterHeight;
            set
            {
                // The comparison is exact. Because NaN never equals itself, assigning NaN raises
                // the event every time, even when the value is already NaN.
                if (characterHeight != value)
                {
                    characterHeight = value;
                    OnPropertyChanged(nameof(CharacterHeight));
                }
            }
        }

        private double characterWidth = 20.0;
        public double CharacterWidth
        {
            get => characterWidth;
            set
            {
                if (characterWidth != value)
                {
                    characterWidth = value;
                    OnPropertyChanged(nameof(CharacterWidth));
                }
            }
        }

        public TextOptions()
        {
        }

        public TextOptions(TextOptions item)
        {
            if (item is null)
                throw new ArgumentNullException(nameof(item));

            CharacterHeight = item.CharacterHeight;
            CharacterWidth = item.CharacterWidth;
        }

        public void Validate()
        {

        }

        public TextOptions Copy()
        {
            return new TextOptions(this);
        }
    }
}
