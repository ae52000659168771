/*
 * Immutable pair of a MinosseProgramType and a Version, set once by the constructor and exposed
 * through read-only properties.
 */
using System;

namespace Jalvavel.Processes.Plm.Minosse
{
    public class MinosseProgramInfo
    {
        private MinosseProgramType programType;
        private Version version;

        public MinosseProgramType ProgramType => programType;
        public Version Version => version;

        public MinosseProgramInfo(MinosseProgramType programType, Version version)
        {
            this.programType = programType;
            this.version = version;
        }
    }
}
