/*
 * Groups the location, tooling and text settings into one object that reports any change inside
 * them as a change of its own. Each child setter moves the PropertyChanged subscription from the
 * old child to the new one. An edit to a nested option therefore raises PropertyChanged here under
 * the child's property name. Copying goes through Inject, which clones each non-null child with
 * its own Copy. Validate fills any missing child with defaults before validating it.
 */
using System;
using System.ComponentModel;

namespace ValvoNia.Cad.AutoMark
{
    [Serializable]
    public class Options : OptionsBase
    {
        private LocationOptions location;
        public LocationOptions Location
        {
            get => location;
            set
            {
                // Unsubscribing from the old child first stops a replaced child from still raising
                // events on this object.
                if (location != value)
                {
                    if (location != null)
                        location.PropertyChanged -= Location_PropertyChanged;
                    location = value;
                    if (location != null)
                        location.PropertyChanged += Location_PropertyChanged;

                    OnPropertyChanged(nameof(Location));
                }
            }
        }

        private ToolingsOptions toolings;
        public ToolingsOptions Toolings
        {
            get => toolings;
            set
            {
                if (toolings != value)
                {
                    if (toolings != null)
                        toolings.PropertyChanged -= Toolings_PropertyChanged;
                    toolings = value;
                    if (toolings != null)
                        toolings.PropertyChanged += Toolings_PropertyChanged;

                    OnPropertyChanged(nameof(Toolings));
                }
            }
        }

        private TextOptions text;
        public TextOptions Text
        {
            get => text;
            set
            {
                if (text != value)
                {
                    if (text != null)
                        text.PropertyChanged -= Text_PropertyChanged;
                    text = value;
                    if (text != null)
                        text.PropertyChanged += Text_PropertyChanged;

                    OnPropertyChanged(nameof(Text));
                }
            }
        }

        public Options()
        {
            Location = new LocationOptions();
            Toolings = new ToolingsOptions();
            Text = new TextOptions();
        }

        public Options(Options item)
        {
            if (item is null)
                throw new ArgumentNullException(nameof(item));

            // Unlike the parameterless constructor, this one creates no defaults, so a child that
            // is null on item stays null here until Validate runs.
            Inject(item);
        }

        public void Inject(Options item)
        {
            if (item is null)
                throw new ArgumentNullException(nameof(item));

            // A null child on item leaves the current child in place, so Inject on an existing
            // object overwrites only what item supplies.
            if (item.Location != null)
                Location = item.Location.Copy();


            if (item.Toolings != null)
                Toolings = item.Toolings.Copy();

            if (item.Text != null)
                Text = item.Text.Copy();
        }

        public void Validate()
        {
            // Once this method returns, every child is non-null and has had its own Validate
            // called.
            if (Location is null)
                Location = new LocationOptions();
            Location.Validate();

            if (Toolings is null)
                Toolings = new ToolingsOptions();
            Toolings.Validate();

            if (Text is null)
                Text = new TextOptions();
            Text.Validate();
        }

        public Options Copy()
        {
            // Each child is cloned through its Copy, so the result shares no child objects with
            // this one.
            return new Options(this);
        }

        #region Events Handlers
        /// <summary>
        /// The child's own property name is dropped, so listeners learn only which child changed.
        /// </summary>
        void Location_PropertyChanged(object sender, PropertyChangedEventArgs e) => OnPropertyChanged(nameof(Location));
        void Toolings_PropertyChanged(object sender, PropertyChangedEventArgs e) => OnPropertyChanged(nameof(Toolings));
        void Text_PropertyChanged(object sender, PropertyChangedEventArgs e) => OnPropertyChanged(nameof(Text));
        #endregion
    }
}
