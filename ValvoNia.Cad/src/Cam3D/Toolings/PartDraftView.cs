/*
 * Wraps a draft tooling in a view whose checks always pass, and turns it into a new leadcut view
 * that takes the draft's origin, plane and a clone of its path before the part's view conversion
 * runs.
 */
using Newtonsoft.Json;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D.Toolings;
using System.Runtime.CompilerServices;

namespace ValvoNia.Cad.Cam3D.Toolings
{
    public class PartDraftView : PartToolingView
    {
        /// <summary>
        /// Null when no item is wrapped or its tooling type is not Draft, rather than a failed
        /// cast.
        /// </summary>
        public PartDraft Draft => Item != null && Item.ToolingType == ToolingType.Draft ? (PartDraft)Item : null;

        public PartDraftView(PartDraft item) : base(item) { }

        /// <inheritdoc />
        public PartDraftView(PartDraftView clone) : base(clone) { }

        /// <inheritdoc />
        public override object Clone() => new PartDraftView(this);

        #region Methods

        /// <inheritdoc />
        public override bool CheckView() => true;

        /// <inheritdoc />
        protected override bool CheckProperty([CallerMemberName] string propertyName = null) => true;

        /// <inheritdoc />
        public override PartLeadcutView ConvertToLeadcut()
        {
            PartLeadcutView result = new PartLeadcut().GetView();

            // Properties
            result.Leadcut.Origin = Draft.Origin;
            result.Plane = Plane;
            result.Path3D = Path3D.Clone() as Path3D;

            // Runs last, once origin, plane and path are set on the new view.
            Part.ConvertToolingView(this, result); // Conversion

            return result;
        }

        #endregion
    }
}
