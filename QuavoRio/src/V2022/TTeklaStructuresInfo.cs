/*
 * Wraps a native TeklaStructuresInfo object: the default constructor creates one, and the other
 * constructor adopts a given object.
 */
namespace QuavoRio.V2022
{
    [System.Serializable]
    public class TTeklaStructuresInfo : QuavoRio.Api.TTeklaStructuresInfo
    {
        public TTeklaStructuresInfo() : base()
        {
            obj = new global::Tekla.Structures.TeklaStructuresInfo();
        }


        public TTeklaStructuresInfo(object obj) : base(obj)
        {
        }

        /// <summary>
        /// The version comes from a static native call, so it does not depend on obj.
        /// </summary>
        public override string GetCurrentProgramVersion()
        {
            return global::Tekla.Structures.TeklaStructuresInfo.GetCurrentProgramVersion();
        }
    }
}
