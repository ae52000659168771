// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
namespace devDept.Eyeshot.Entities
{
    /// <summary>A boundary-represented solid. Only the selection clearing that the workspace calls is held.</summary>
    public class Brep : Entity
    {
        /// <summary>Edge selection belongs to the viewer: nothing is selected in the stand-in.</summary>
        public void ClearEdgesSelection(selectionStatusType status)
        {
        }

        public void ClearVerticesSelection(selectionStatusType status)
        {
        }

        public override void Regen(double chordalErr)
        {
        }

        /// <summary>A corner of the brep.</summary>
        public class Vertex
        {
        }

        /// <summary>A curve bounded by two vertices.</summary>
        public class Edge
        {
        }

        /// <summary>An edge as a loop runs along it.</summary>
        public class OrientedEdge
        {
        }

        /// <summary>A closed chain of oriented edges bounding a face.</summary>
        public class Loop
        {
        }

        /// <summary>A bounded piece of surface.</summary>
        public class Face
        {
        }
    }
}
