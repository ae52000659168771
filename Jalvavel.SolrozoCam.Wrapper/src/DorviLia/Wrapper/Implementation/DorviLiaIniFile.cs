/*
 * Forwards configuration values to the shared ini file instance obtained from DorviLiaManager.
 */
using Jalvavel.DorviLia.Wrapper.Interface;
using System.Collections.Generic;

namespace Jalvavel.DorviLia.Wrapper.Implementation
{
    public class DorviLiaIniFile : DorviLiaBase, IDorviLiaIniFile
    {
        public override string Name
        {
            get { return nameof(DorviLiaIniFile); }
        }

        public void SetConfig(Dictionary<string, string> configValues)
        {
            // A null dictionary does nothing, so DorviLiaContext's constructor can pass its values
            // without checking them first.
            if (configValues == null) return;
            DorviLiaManager.GetDorviLiaIniFileInstance().SetConfig(configValues);
        }
    }
}
