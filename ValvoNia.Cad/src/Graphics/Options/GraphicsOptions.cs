/*
 * Holds the graphics settings of the CAD views and raises PropertyChanged whenever one of them, or
 * any property of a contained ControlOptions, changes. GraphicsOptions subscribes to each
 * ControlOptions in its Controls list: items already present are hooked when the list is assigned,
 * and later ones through the list's AddingNew event. Their change notifications are forwarded
 * under the child's property name. Copies combine CopyFrom for the plain settings with a per-item
 * Clone of the controls, and CreateDefaultOptions builds a ready setup with one control and two
 * viewports.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Graphics.Options
{
    [Serializable]
    public class GraphicsOptions : INotifyPropertyChanged, ICloneable
    {
        private bool activate3DEngine;
        private bool antialiasing;
        private bool useHardwardAcceleration;
        private bool forceHardwareAcceleration;
        private double tolerance;
        private bool useModelOrientation;
        private ControlOptionList controls;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool Activate3DEngine
        {
            get { return activate3DEngine; }
            set { activate3DEngine = value; OnPropertyChanged(); }
        }

        public bool Antialiasing
        {
            get { return antialiasing; }
            set { antialiasing = value; OnPropertyChanged(); }
        }

        public bool UseHardwardAcceleration
        {
            get { return useHardwardAcceleration; }
            set { useHardwardAcceleration = value; OnPropertyChanged(); }
        }

        public bool ForceHardwareAcceleration
        {
            // Reports true only when hardware acceleration is also on. The stored flag keeps its
            // set value, so turning acceleration back on restores an earlier forced choice.
            get { return forceHardwareAcceleration && useHardwardAcceleration; }
            set { forceHardwareAcceleration = value; OnPropertyChanged(); }
        }

        public double Tolerance
        {
            get { return tolerance; }
            set { tolerance = value; OnPropertyChanged(); }
        }

        public bool UseModelOrientation
        {
            get { return useModelOrientation; }
            set { useModelOrientation = value; OnPropertyChanged(); }
        }

        // Another version's setting that ValvoNia.UI.Cad (181) reads: the colour style of the viewports.
        private GraphicStyle graphicStyle;

        public GraphicStyle GraphicStyle
        {
            get { return graphicStyle; }
            set { graphicStyle = value; OnPropertyChanged(); }
        }

        public ControlOptionList Controls
        {
            get { return controls; }
            set
            {
                // Detaching from the old list and its items first stops a replaced list from still
                // forwarding changes into this object.
                if (controls != null)
                {
                    controls.AddingNew -= Controls_AddingNew;
                    foreach (ControlOptions controlOptions in controls)
                        controlOptions.PropertyChanged -= ControlOptions_PropertyChanged;
                }

                controls = value;

                if (controls != null)
                {
                    controls.AddingNew += Controls_AddingNew;
                    foreach (ControlOptions controlOptions in controls)
                        controlOptions.PropertyChanged += ControlOptions_PropertyChanged;
                }

                OnPropertyChanged();
            }
        }

        public GraphicsOptions()
        {
            // Going through the setters raises PropertyChanged, but no handler can be attached yet
            // during construction.
            Activate3DEngine = true;
            Antialiasing = true;
            UseHardwardAcceleration = true;
            ForceHardwareAcceleration = false;
            Tolerance = 0.5;
            UseModelOrientation = true;

            // Assigning through the property hooks AddingNew, so later additions via
            // ControlOptionList.Add are forwarded.
            Controls = new ControlOptionList();
        }

        public GraphicsOptions(GraphicsOptions clone)
        {
            CopyFrom(clone);

            // Each item is added as its Clone result rather than shared with the source, and each
            // Add raises AddingNew, which hooks that clone's change event.
            Controls = new ControlOptionList();
            foreach (var item in clone.Controls)
                Controls.Add(item.Clone() as ControlOptions);
        }

        [XmlIgnore]
        public ControlOptions this[string key]
        {
            get
            {
                if (Controls == null)
                    return null;
                return Controls.Where(c => c.ControlName == key).FirstOrDefault();
            }
            set
            {
                var existing = Controls?.Where(c => c.ControlName == key).FirstOrDefault();
                if (existing != null)
                {
                    // Replacing an entry through the list indexer bypasses AddingNew, so the
                    // handler is moved by hand from the old entry to the new one. No
                    // PropertyChanged is raised for the swap itself.
                    var index = Controls.IndexOf(existing);
                    existing.PropertyChanged -= ControlOptions_PropertyChanged;
                    Controls[index] = value;
                    if (value != null)
                        value.PropertyChanged += ControlOptions_PropertyChanged;
                    return;
                }

                // A key with no entry appends value through ControlOptionList.Add, which hooks its
                // change event. The value's own ControlName is not checked against the key.
                Controls.Add(value);
            }
        }

        public bool Contains(string name)
        {
            // True when at least one control carries exactly this ControlName, using
            // case-sensitive string equality.
            return Controls.Where(c => c.ControlName == name).Count() > 0;
        }

        public void CopyFrom(GraphicsOptions otherOptions)
        {
            // Writes the six scalar settings straight into the fields, so no PropertyChanged fires
            // and Controls stay untouched. ForceHardwareAcceleration is read through its getter,
            // so a source with acceleration off passes false.
            activate3DEngine = otherOptions.Activate3DEngine;
            antialiasing = otherOptions.Antialiasing;
            useHardwardAcceleration = otherOptions.UseHardwardAcceleration;
            forceHardwareAcceleration = otherOptions.ForceHardwareAcceleration;
            tolerance = otherOptions.Tolerance;
            useModelOrientation = otherOptions.useModelOrientation;
        }

        private void Controls_AddingNew(object sender, AddingNewEventArgs e)
        {
            (e.NewObject as ControlOptions).PropertyChanged += ControlOptions_PropertyChanged;
        }

        private void ControlOptions_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Listeners get the child's property name with this GraphicsOptions as sender, so the
            // event alone does not say which control changed.
            OnPropertyChanged(e.PropertyName);
        }

        public static GraphicsOptions CreateDefaultOptions()
        {
            // One control named MainControl, with a 2D wireframe viewport viewed from the top and
            // a 3D viewport left at its defaults. All other settings come from the default
            // constructor.
            var controlOptions = new ControlOptions("MainControl");
            controlOptions.ViewportOptions.Add(new ViewportOptions("Viewport2D d2", DisplayType.Display2D) { RenderingMode = RenderingMode.Wireframe, DefaultView = ViewType.Top, ScreenshotView = ViewType.Top });
            controlOptions.ViewportOptions.Add(new ViewportOptions("Viewport3D d3", DisplayType.Display3D));

            // The collection initializer calls ControlOptionList.Add on the list the constructor
            // created, so the control is hooked for change forwarding.
            return new GraphicsOptions
            {
                Controls = { controlOptions }
            };
        }

        public object Clone()
        {
            return new GraphicsOptions(this);
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // CallerMemberName fills in the calling setter's name, for example Tolerance.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    [Serializable]
    public class ControlOptionList : List<ControlOptions>
    {
        public event AddingNewEventHandler AddingNew;

        /// <summary>
        /// Hides List.Add rather than overriding it, so the event fires only when called through a
        /// ControlOptionList reference. Insert, AddRange and the indexer raise nothing, and
        /// subscribers see the item before it is in the list.
        /// </summary>
        public new void Add(ControlOptions item)
        {
            AddingNew?.Invoke(this, new AddingNewEventArgs(item));
            base.Add(item);
        }
    }
}
