/*
 * A single method, SetCompatibility, that receives an IniFile.
 */
using ValvoNia.Base.Ini;

namespace ElnoRa.Link {
    public interface ITransmissionCompatibility {
        void SetCompatibility(IniFile iniFile);

    }
}
