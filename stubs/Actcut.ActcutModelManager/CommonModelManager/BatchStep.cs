// Stand-in for Actcut.CommonModelManager (the CAM engine's batch runner, in the model manager's assembly), which no registry serves: only what the CAM wrapper calls.
namespace Actcut.CommonModelManager
{
    /// <summary>The step a batch run stops after.</summary>
    public enum BatchStep { Nesting, Viewer, Sequencing, SolrozoNestInput, /* the 4.1.1 wrapper's (040) name of Nesting */ Nest = Nesting, /* the 4.1.1 tube manager's (040) name of Nesting */ NestingCalculation = Nesting, /* the 4.1.2 R2 wrapper's (102) name of Nesting */ BatchNesting = Nesting, /* the 4.1.2 R2 tube manager's (102) name of Nesting (its batch stops after the nesting) */ TaskBegin = Nesting, /* the 4.1.0 wrapper's (067) name of Nesting (its run stops after the nesting's assembly) */ Assemblage = Nesting, /* the 4.1.3 tube manager's (042) step: the run stops once the machine programs are made (chosen) */ BatchStepGcode = 4 }
}
