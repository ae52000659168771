// Stand-in for ARsc40 (the CAM engine's resource editor automation library, 4.x), which no registry serves: only what the CAM wrapper calls.
namespace ARsc40
{
    public class Parameter
    {
        public string Title { get; set; }
        public object Value { get; set; }
        public object GetValue() => Value;
        /// <summary>The parameter's default value (the 4.1.0 resource editor (067) reads a techno parameter's so).</summary>
        public object DefaultValue() => Value;
    }
}
