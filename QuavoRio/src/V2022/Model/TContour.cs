using System;
using System.Collections;
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2022.Model
{
    /// <summary>
    /// Represents the contour of a contour plate. &lt;br /&gt; 
    /// C# example: For an example, see ContourPlate Class.
    /// </summary>
    [Serializable]
    public class TContour : QuavoRio.Api.Model.TContour
    {

        /// <summary>
        /// The default constructor always creates a new Tekla Contour.
        /// </summary>
        public TContour ()
	    {
            this.obj = new global::Tekla.Structures.Model.Contour();      
	    }

        /// <summary>
        /// Unlike the sibling classes, this stores obj directly and does not call the base
        /// constructor.
        /// </summary>
        public TContour(object obj)
        {
            this.obj = obj;
        }
    
        /// <summary>
        /// Returns the contour points, but not chamfer information, in an array of Point  objects. The same as ContourPoints, except that ContourPoints returns a list of ContourPoint objects, which contains chamfer information.
        /// </summary>
        public override ArrayList ContourPoints
        {
            get
            {
                if(this.obj == null) return null;
                // Returns Tekla's own list, not a copy, so changes to it act on the wrapped
                // contour.
                return ((global::Tekla.Structures.Model.Contour) this.obj).ContourPoints;
            }
            set
            {
                // The list is handed to Tekla as given, so its elements must be Tekla objects and
                // not product wrappers.
                if (this.obj != null) ((global::Tekla.Structures.Model.Contour)this.obj).ContourPoints = value;
            }
        }



        /// <summary>
        /// Adds a contour point element to current contour points. Typically used with the ContourPlate.Contour object.
        /// </summary>
        /// <param name="Point">, ContourPoint</param>
        public override void AddContourPoint(QuavoRio.Api.Model.IContourPoint Point)
        {
            ((global::Tekla.Structures.Model.Contour)this.obj).AddContourPoint((global::Tekla.Structures.Model.ContourPoint) Point.Obj);
        }
    }
}
