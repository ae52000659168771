/*
 * Extends the part description with a contour, held as a plain settable property that reads null
 * until assigned. The object-taking constructor forwards its argument to TPart, which passes it on
 * to TModelObject.
 */
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.Api.Model
{
    [Serializable()]
    public partial class TPolyBeam : TPart, IPolyBeam
    {
        /// <summary>
        /// The explicit values fix the integer each member converts to.
        /// </summary>
        public enum PolyBeamTypeEnum : int
        {
            BEAM = 0,                   
            PANEL = 1,                
            STRIP_FOOTING = 2,             
        }
        private IContour contour;
        public virtual IContour Contour
        {
            get
            {
                return contour;
            }
            set
            {
                 contour = value;
            }
        }
        public TPolyBeam() 
        { 
        }
        public TPolyBeam(PolyBeamTypeEnum BeamType) 
        { 
        }
        public TPolyBeam(object obj) : base(obj)
        {
        }
    }
}
