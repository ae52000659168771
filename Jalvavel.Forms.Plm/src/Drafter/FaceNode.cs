/*
 * Tree node for one part plane whose wrapped item is the part's tooling view; two face nodes
 * without keys are equal when their planes match.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using System;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm.Drafter
{
    public class FaceNode : Cam3DNode<PartToolingsView>
    {
        public override NodeType Type => NodeType.Face;
        public override bool Bold => true;
        private PartPlane plane;
        public PartPlane Plane { get { return plane; } set { plane = value; } }

        public FaceNode(PartPlane plane, PartToolingsView toolings, ICam3DNode parentNode) : base(toolings, parentNode)
        {
            this.plane = plane;
        }
        /// <summary>
        /// Builds the view from the given toolings with GetView and then hands it to the first
        /// constructor.
        /// </summary>
        public FaceNode(PartPlane plane, ValvoNia.Cad.Cam3D.Toolings.PartToolings toolings, ICam3DNode parentNode)
            : this(plane, toolings.GetView(), parentNode)
        { }

        #region ...
        public override bool Equals(Cam3DNode<PartToolingsView> other)
        {
            return (other is FaceNode) && Plane == ((FaceNode)other).Plane;
        }
        #endregion

        protected override void SetActions()
        {
            base.SetActions();
            // Registers an Add action wired to AddTooling and a Delete action wired to Delete.
            var addTooling = new NodeAction(this, NodeActionType.Add, new System.EventHandler(AddTooling));
            var gotoPartToGeo = new NodeAction(this, NodeActionType.Delete, new System.EventHandler(Delete));
            AddActions(addTooling, gotoPartToGeo);
        }
        /// <summary>
        /// The name is "Face", a tab and the plane's enum name, while the visible text is the
        /// translated plane name.
        /// </summary>
        protected override string GetNodeName()
            => System.Enum.GetName(typeof(NodeType), Type) + "\t" + System.Enum.GetName(typeof(PartPlane), plane);
        protected override string GetNodeText()
            => plane.GetTrad();
    }
}
