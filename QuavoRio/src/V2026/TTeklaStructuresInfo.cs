/*
 * Wraps TeklaStructuresInfo. Its one operation calls the static GetCurrentProgramVersion, so the
 * result does not depend on obj.
 */
using System;
using Tekla.Structures;

namespace QuavoRio.V2026
{
    [Serializable()]
    public class TTeklaStructuresInfo : Api.TTeklaStructuresInfo
    {
        public TTeklaStructuresInfo() : base()
        {
            obj = new global::Tekla.Structures.TeklaStructuresInfo();
        }

        public TTeklaStructuresInfo(object obj) : base(obj)
        {

        }

        public override string GetCurrentProgramVersion()
        {
            return global::Tekla.Structures.TeklaStructuresInfo.GetCurrentProgramVersion();
        }
    }
}
