/*
 * Describes a phase by number, name and comment, with an int current-phase flag and bool Insert
 * and Delete calls.
 */
namespace QuavoRio.Api.Model;

public interface IPhase : ITekla
{
    int IsCurrentPhase { get; set; }

    string PhaseComment { get; set; }

    string PhaseName { get; set; }

    int PhaseNumber { get; set; }

    bool Delete();

    bool Insert();
}
