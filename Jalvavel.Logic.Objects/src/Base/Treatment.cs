/*
 * Holds a treatment's id, name and description together with a scope, tooling part type and
 * tooling status, all as plain settable fields.
 */
using ZalneBex.Enums.Base;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Base
{
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    public class Treatment : ITreatment, ILogicObject
    {
        private int _id;
        private string _name;
        private string _description;
        /// <summary>
        /// The three enum fields start at their zero value until set and are not validated, so any
        /// integer cast to the enum type can be stored.
        /// </summary>
        private TreatmentScope _scope;
        private ToolingPartType _toolingPartType;
        private ToolingStatus _toolingStatus;

        public int Id { get => _id; set => _id = value; }
        public string Name { get => _name; set => _name = value; }
        public string Description { get => _description; set => _description = value; }
        public TreatmentScope Scope { get => _scope; set => _scope = value; }
        public ToolingPartType ToolingPartType { get => _toolingPartType; set => _toolingPartType = value; }
        public ToolingStatus ToolingStatus { get => _toolingStatus; set => _toolingStatus = value; }
    }
}
