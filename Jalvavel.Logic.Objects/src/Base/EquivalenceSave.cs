/*
 * Carries one equivalence record: a material and its equivalent material, and a profile and its
 * equivalent profile, along with a company id, a project id and a priority. All ids are nullable,
 * so any of them can be left unset; Priority is a plain int that defaults to 0.
 */
using System.Diagnostics;
using ZalneBex.Enums.Base;
using Jalvavel.Logic.Objects.Stock;

namespace Jalvavel.Logic.Objects.Base
{
    [DebuggerDisplay("MaterialId={this.MaterialId}, MaterialIdEquivalence={this.MaterialIdEquivalence}, ProfileId={this.ProfileId}, ProfileIdEquivalence={this.ProfileIdEquivalence}, CompanyId={this.CompanyId}, ProjectId={this.ProjectId}, Priority={this.Priority}")]
    public class EquivalenceSave : IEquivalenceSave, ILogicObject
    {
        #region Data Members

        public int? MaterialId { get; set; }
        public int? MaterialIdEquivalence { get; set; }
        public int? ProfileId { get; set; }
        public int? ProfileIdEquivalence { get; set; }
        public int? CompanyId { get; set; }
        public int? ProjectId { get; set; }
        public int Priority { get; set; }

        #endregion Data Members
    }
}
