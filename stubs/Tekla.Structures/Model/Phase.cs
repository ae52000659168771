// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Geometry3d;

namespace Tekla.Structures.Model
{

    /// <summary>A phase of the model; inserting adds it to the model's phases.</summary>
    [Serializable]
    public class Phase
    {
        public int PhaseNumber { get; set; }
        public string PhaseName { get; set; } = string.Empty;
        public string PhaseComment { get; set; } = string.Empty;
        public int IsCurrentPhase { get; set; }

        public Phase() { }
        public Phase(int PhaseNumber) { this.PhaseNumber = PhaseNumber; }
        public Phase(int PhaseNumber, string PhaseName, string PhaseComment, int IsCurrentPhase)
        {
            this.PhaseNumber = PhaseNumber;
            this.PhaseName = PhaseName;
            this.PhaseComment = PhaseComment;
            this.IsCurrentPhase = IsCurrentPhase;
        }

        public bool Insert()
        {
            List<Phase> phases = ModelStore.Open.Phases;
            if (phases.Exists(p => p.PhaseNumber == PhaseNumber))
                return false;
            phases.Add(this);
            return true;
        }

        public bool Delete() { return ModelStore.Open.Phases.RemoveAll(p => p.PhaseNumber == PhaseNumber) > 0; }

        public bool Modify()
        {
            List<Phase> phases = ModelStore.Open.Phases;
            int index = phases.FindIndex(p => p.PhaseNumber == PhaseNumber);
            if (index < 0)
                return false;
            phases[index] = this;
            return true;
        }

        public bool Select()
        {
            Phase found = ModelStore.Open.Phases.Find(p => p.PhaseNumber == PhaseNumber);
            if (found == null)
                return false;
            PhaseName = found.PhaseName;
            PhaseComment = found.PhaseComment;
            IsCurrentPhase = found.IsCurrentPhase;
            return true;
        }
    }
}
