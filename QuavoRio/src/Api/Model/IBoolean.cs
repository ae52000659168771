using System;
using System.Linq;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// An abstract base class for different boolean operations (cuts, contour plates, fittings, couplings etc.). 
    /// This interface is implemented in TeklaStructuresModel.
    /// Boolean objects that are inherited from ModelObject class(and implements IBoolean interface) are cuts, fittings, contour plates.
    /// </summary>
    public interface IBoolean : IModelObject, ITekla
    {
        /// <summary>
        /// Father is the object the boolean operation applies to.
        /// </summary>
        IModelObject Father { get; set; }
    }
}
