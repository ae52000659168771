// Stand-in for DevComponents.Instrumentation.GaugeCircularScale of the DevComponents gauge library
// (not served by any registry): a round scale from 0 to MaxValue (100 unless set), its major ticks every
// 10, with its pointers, sections and custom labels.
namespace DevComponents.Instrumentation
{
    public class GaugeCircularScale : GaugeItem
    {
        public double MaxValue { get; set; } = 100;

        public GaugeTickMark MajorTickMarks { get; } = new GaugeTickMark(10);

        public GaugePin MaxPin { get; } = new GaugePin();

        public GaugePin MinPin { get; } = new GaugePin();

        public GenericCollection<GaugePointer> Pointers { get; } = new GenericCollection<GaugePointer>();

        public GenericCollection<GaugeSection> Sections { get; } = new GenericCollection<GaugeSection>();

        public GenericCollection<GaugeCustomLabel> CustomLabels { get; } = new GenericCollection<GaugeCustomLabel>();
    }
}
