// Stand-in for ActcutInterop.Parameter of the CAM program's resource-editor automation API (no registry serves it); only the members the
// project calls. It keeps what it is given and answers from it.
namespace ActcutInterop
{
    public class Parameter
    {
        public object Value { get; set; }

        public object GetValue() => Value;
    }
}
