// Stand-in for ActCut._Application, the CAM program's application automation object (no registry serves it); only the
// members the project calls. It answers from the key paths it is given.
using System.Collections.Generic;

namespace ActCut
{
    public class _Application
    {
        public Dictionary<string, string> KeyPaths { get; } = new Dictionary<string, string>();

        public string GetKeyPath(string key) => key != null && KeyPaths.TryGetValue(key, out var path) ? path : null;
    }
}
