// Stand-in for ARsc40 (the CAM engine's resource editor automation library, 4.x), which no registry serves: only what the CAM wrapper calls.
namespace ARsc40
{
    /// <summary>An option of a technology and its default value.</summary>
    public class TechnoOption
    {
        public object Value { get; set; }
        public object Default() => Value;
    }
}
