/*
 * Copies the lotting section of a deserialized _Cam3D buffer into the Cam3D domain model, with one
 * static method for phases and one for jobs. Each method throws ArgumentNullException when
 * buffer.Lotting is null. A domain collection is replaced by a new one only when the buffer list
 * is non-null and has items. For a null or empty list the domain collection is left as it was.
 * Items are copied field by field in buffer order, and each job brings its compositions with it.
 */
using ValvoNia.Cad.Cam3D.Lotting;
using System;

namespace ValvoNia.Cad.Cam3D.File.Default.Lotting
{
    internal static class DomainReader
    {
        internal static void ReadPhases(_Cam3D buffer, Cam3D cam3D)
        {
            if (buffer.Lotting == null) { throw (new ArgumentNullException("buffer.Lotting")); }
            // The null check and the Count check both guard the assignment below, so an empty
            // buffer list never clears Phases already set on cam3D.Lotting.
            if (buffer.Lotting.Phases != null && buffer.Lotting.Phases.Count > 0)
            {
                cam3D.Lotting.Phases = new Phases();
                foreach (_Phase _phase in buffer.Lotting.Phases)
                {
                    Phase phase = new Phase();
                    phase.Id = _phase.Id;
                    phase.Name = _phase.Name;
                    phase.Description = _phase.Description;
                    cam3D.Lotting.Phases.Add(phase);
                }
            }
        }

        internal static void ReadJobs(_Cam3D buffer, Cam3D cam3D)
        {
            if (buffer.Lotting == null) { throw (new ArgumentNullException("buffer.Lotting")); }
            if (buffer.Lotting.Jobs != null && buffer.Lotting.Jobs.Count > 0)
            {
                cam3D.Lotting.Jobs = new Jobs();
                foreach (_Job _job in buffer.Lotting.Jobs)
                {
                    Job job = new Job();
                    job.Id = _job.Id;
                    job.Name = _job.Name;
                    job.Description = _job.Description;
                    // PhaseId is copied as a plain value, and no check is made that a phase with
                    // that id was read.
                    job.PhaseId = _job.PhaseId;
                    job.MaxWeight = _job.MaxWeight;
                    job.DeliveryDate = _job.DeliveryDate;
                    job.Commentary = _job.Commentary;
                    // Compositions follow the same rule as the outer lists: when a job's buffer
                    // list is null or empty, the new Job keeps whatever Compositions it starts
                    // with.
                    if (_job.Compositions != null && _job.Compositions.Count > 0)
                    {
                        job.Compositions = new JobCompositions();
                        foreach (_JobComposition _jobComposition in _job.Compositions)
                        {
                            JobComposition jobComposition = new JobComposition();
                            jobComposition.Id = _jobComposition.Id;
                            jobComposition.AssemblyId = _jobComposition.AssemblyId;
                            jobComposition.PartId = _jobComposition.PartId;
                            jobComposition.DrawingId = _jobComposition.DrawingId;
                            jobComposition.Quantity = _jobComposition.Quantity;
                            jobComposition.Commentary = _jobComposition.Commentary;
                            job.Compositions.Add(jobComposition);
                        }
                    }
                    cam3D.Lotting.Jobs.Add(job);
                }
            }
        }
    }
}
