using System.Xml.Serialization;

namespace Jalvavel.Solrozo.Base.Model
{
    /// <summary>
    /// Energumere les types de 3D marterial supporter
    /// </summary>
    public enum Solrozo3DFileType
    {
        /// <summary>
        /// Indefini ou non supporter
        /// </summary>
        Undefined,
        /// <summary>
        /// ****.step
        /// ****.stp
        /// 
        /// </summary>
        Step,
        /// <summary>
        /// ***.dstv
        /// 
        /// </summary>
        Dstv
    }
}
