/*
 * Wraps the native TeklaStructuresInfo, which the parameterless constructor creates.
 * GetCurrentProgramVersion calls the native static method, so its result does not depend on obj.
 */
namespace QuavoRio.V2019i
{
    using System;
    using System.Xml.Serialization;
    
    [Serializable()]
    public class TTeklaStructuresInfo : QuavoRio.Api.TTeklaStructuresInfo
    {
        public TTeklaStructuresInfo() : 
                base()
        {
            this.obj = new global::Tekla.Structures.TeklaStructuresInfo();
        }
        
        public TTeklaStructuresInfo(object obj) : 
                base(obj)
        {
        }
        
        public override string GetCurrentProgramVersion()
        {
            return global::Tekla.Structures.TeklaStructuresInfo.GetCurrentProgramVersion();
        }
    }
}
