// Stand-in for ARsc40 (the CAM engine's resource editor automation library, 4.x), which no registry serves: only what the CAM wrapper calls.
using System.Linq;

namespace ARsc40
{
    /// <summary>The tools mounted on the machine.</summary>
    public class Turret : ToolList
    {
        /// <summary>The mounted tool with this identifying string, or null.</summary>
        public object GetToolByIdentString(string identString) => this.OfType<Tool>().FirstOrDefault(t => t.IdentString == identString);
    }
}
