/*
 * Exposes Tekla Structures program information through the QuavoRio API. GetCurrentProgramVersion
 * calls the static Tekla method, so its result does not depend on the wrapped object.
 */
using QuavoRio.Api;
using System;
namespace QuavoRio.V2024
{
    [Serializable]
    public class TTeklaStructuresInfo : QuavoRio.Api.TTeklaStructuresInfo
    {
        public TTeklaStructuresInfo()
        {
            this.obj = new global::Tekla.Structures.TeklaStructuresInfo();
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
