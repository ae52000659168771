using System.Collections.Generic;
using System.Collections;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Specifies the input needed for components. Stores the input model objects, polygons or position(s) according to the given ComponentInputTypeEnum. Multiple objects and at most up to two positions can be specified.
    /// This interface is implemented in the TeklaStructuresModel.
    /// </summary>
    public interface IComponentInput : ICollection, IEnumerable, ITekla
    {
        /// <summary>
        /// By the summary, many objects can be added but at most two positions.
        /// </summary>
        bool AddInputObject(IModelObject M);
        bool AddInputObjects(System.Collections.ArrayList Objects);
        bool AddInputPolygon(IPolygon P);
        /// <summary>
        /// AddOneInputPosition adds one position and AddTwoInputPositions adds two.
        /// </summary>
        bool AddOneInputPosition(Geometry3d.IPoint P);
        bool AddTwoInputPositions(Geometry3d.IPoint Position1, Geometry3d.IPoint Position2);
    }
}
