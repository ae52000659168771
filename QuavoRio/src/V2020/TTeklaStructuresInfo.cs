/*
 * Wraps TeklaStructuresInfo. GetCurrentProgramVersion calls Tekla's static method directly, so its
 * result never depends on the wrapped obj.
 */
using QuavoRio.Api;
using System;

using Tekla.Structures;

namespace QuavoRio.V2020
{
    [Serializable]
    public class TTeklaStructuresInfo : Api.TTeklaStructuresInfo
    {
        public TTeklaStructuresInfo() { obj = new TeklaStructuresInfo(); }

        public TTeklaStructuresInfo(object obj) : base(obj) { }

        public override string GetCurrentProgramVersion()
        {
            return TeklaStructuresInfo.GetCurrentProgramVersion();
        }
    }
}
