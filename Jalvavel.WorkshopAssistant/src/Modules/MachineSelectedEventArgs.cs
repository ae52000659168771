/*
 * Carries a single name string as event data, set once at construction and read back through Name.
 */
using System;

namespace Jalvavel.WorkshopAssistant.Modules
{
    public partial class MachineSelectedEventArgs : EventArgs
    {
        private readonly string _settingsName;

        public MachineSelectedEventArgs(string name)
        {
            _settingsName = name;
        }

        public string Name => _settingsName;
    }
}
