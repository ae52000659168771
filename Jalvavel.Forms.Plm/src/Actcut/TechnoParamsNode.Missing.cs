// TechnoParamsNode's constructor, in no piece: written from its callers (the techno compare managers' new TechnoParamsNode(params, unitConverter)).
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Tools;

namespace Jalvavel.Forms.Plm.Actcut
{
    internal partial class TechnoParamsNode
    {
        /// <summary>
        /// Named by the material and thickness that make two parameter sets equal (GenericTechnoParams' own key), so a
        /// set and its counterpart in the other tree find each other by name; the cells are filled at once, as the
        /// managers add the node without updating it.
        /// </summary>
        public TechnoParamsNode(GenericTechnoParams technoParams, UnitConverter unitConverter)
            : base(technoParams.MaterialCode + "_" + technoParams.Thickness.ToString(), "", technoParams.GetHashCode())
        {
            _uc = unitConverter;
            TechnoParams = technoParams;
            UpdateCells();
        }
    }
}
