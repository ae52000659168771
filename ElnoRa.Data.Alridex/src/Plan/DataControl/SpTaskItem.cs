/*
 * Extends the task item with four attached dependency properties: a marker collection, an icon,
 * and a baseline start and finish. Because they are registered as attached, the static Get and Set
 * pairs can store them on any DependencyObject. Instance wrappers exist for Markers and the two
 * baseline dates, but not for Icon. None of the registrations gives a default value or a change
 * callback, so each property reads null until it is set.
 */
using System;
using System.Windows;
using System.Windows.Media;
using DlhSoft.Windows.Data;

namespace ElnoRa.Data.Alridex.Plan.DataControl
{
    public class SpTaskItem : TaskItem
    {
        public MarkerCollection Markers
        {
            get { return (MarkerCollection)GetValue(MarkersProperty); }
            // The private setter limits only this wrapper, since SetMarkers or SetValue on the
            // public field can still replace the collection.
            private set { SetValue(MarkersProperty, value); }
        }

        public static DependencyProperty MarkersProperty = DependencyProperty.RegisterAttached("Markers", typeof(MarkerCollection), typeof(SpTaskItem), new FrameworkPropertyMetadata());

        /// <summary>
        /// On objects other than SpTaskItem this returns null unless a collection was set there,
        /// because only the constructor here creates one.
        /// </summary>
        public static MarkerCollection GetMarkers(DependencyObject d)
        {
            return (MarkerCollection)d.GetValue(MarkersProperty);
        }

        public static void SetMarkers(DependencyObject d, MarkerCollection value)
        {
            d.SetValue(MarkersProperty, value);
        }

        /// <summary>
        /// Icon has no instance property, so it is read and written only through GetIcon and
        /// SetIcon.
        /// </summary>
        public static DependencyProperty IconProperty = DependencyProperty.RegisterAttached("Icon", typeof(ImageSource), typeof(SpTaskItem), new FrameworkPropertyMetadata());

        public static ImageSource GetIcon(DependencyObject d)
        {
            return (ImageSource)d.GetValue(IconProperty);
        }

        public static void SetIcon(DependencyObject d, ImageSource value)
        {
            d.SetValue(IconProperty, value);
        }

        /// <summary>
        /// Null means no baseline start has been set.
        /// </summary>
        public DateTime? SpBaselineStart
        {
            get { return (DateTime?)GetValue(SpBaselineStartProperty); }
            set { SetValue(SpBaselineStartProperty, value); }
        }

        public DateTime? SpBaselineFinish
        {
            get { return (DateTime?)GetValue(SpBaselineFinishProperty); }
            set { SetValue(SpBaselineFinishProperty, value); }
        }

        /// <summary>
        /// Neither registration validates or coerces its value, so nothing checks that the start
        /// falls before the finish.
        /// </summary>
        public static DependencyProperty SpBaselineStartProperty = DependencyProperty.RegisterAttached("SpBaselineStart", typeof(DateTime?), typeof(SpTaskItem), new FrameworkPropertyMetadata());
        public static DependencyProperty SpBaselineFinishProperty = DependencyProperty.RegisterAttached("SpBaselineFinish", typeof(DateTime?), typeof(SpTaskItem), new FrameworkPropertyMetadata());

        public static DateTime? GetSpBaselineStart(DependencyObject d)
        {
            return (DateTime?)d.GetValue(SpBaselineStartProperty);
        }

        public static void SetSpBaselineStart(DependencyObject d, DateTime? value)
        {
            d.SetValue(SpBaselineStartProperty, value);
        }

        public static DateTime? GetSpBaselineFinish(DependencyObject d)
        {
            return (DateTime?)d.GetValue(SpBaselineFinishProperty);
        }

        public static void SetSpBaselineFinish(DependencyObject d, DateTime? value)
        {
            d.SetValue(SpBaselineFinishProperty, value);
        }

        public SpTaskItem()
        {
            // Each task gets its own collection here, since the metadata has no default and
            // Markers would otherwise read null.
            this.Markers = new MarkerCollection();
        }
    }
}
