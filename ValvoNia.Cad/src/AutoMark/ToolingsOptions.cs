/*
 * Holds three tooling switches, Drillings, Inlines and Scribing, all starting false. Each raises
 * PropertyChanged under its own name, and only when its value actually changes. The copy
 * constructor sets each flag through its setter, so a new copy starts from false and takes the
 * source's values. A flag whose source value is false raises nothing. Copy wraps that constructor
 * to give an independent instance.
 */
using System;

namespace ValvoNia.Cad.AutoMark
{
    [Serializable]
    public class ToolingsOptions : OptionsBase
    {
        private bool drillings = false;
    	public bool Drillings 
        {
            get => drillings;
            set
            {
                if (drillings != value)
                {
                    drillings = value;
                    OnPropertyChanged(nameof(Drillings));
                }
            }
        }

        private bool inlines = false;
    	public bool Inlines 
        {
            get => inlines;
            set
            {
                if (inlines != value)
                {
                    inlines = value;
                    OnPropertyChanged(nameof(Inlines));
                }
            }
        }

        private bool scribing = false;
        public bool Scribing
        {
            get => scribing;
            set
            {
                if (scribing != value)
                {
                    scribing = value;
                    OnPropertyChanged(nameof(Scribing));
                }
            }
        }

        public ToolingsOptions()
        {
        }

        public ToolingsOptions(ToolingsOptions item)
        {
            if (item is null)
                throw new ArgumentNullException(nameof(item));

            Drillings = item.Drillings;
            Inlines = item.Inlines;
            Scribing = item.Scribing;
        }

        public void Validate()
        {

        }

        public ToolingsOptions Copy()
        {
            return new ToolingsOptions(this);
        }
    }
}
