/*
 * Copies lotting data from the Cam3D domain model into the serialization buffer, as the reverse of
 * reading. Phases and jobs are written by separate methods, and each job also carries its
 * compositions. Both methods need buffer.Lotting to exist. A buffer list is created only when the
 * source has entries, so a null or empty source leaves the buffer list null, as set by the
 * _Lotting constructor, and XmlSerializer then omits that array element.
 */
using ValvoNia.Cad.Cam3D.Lotting;

namespace ValvoNia.Cad.Cam3D.File.Default.Lotting
{
    internal static class DomainWriter
    {

        #region Methods

        internal static void WritePhases(Cam3D cam3D, _Cam3D buffer)
        {
            // The buffer must already hold a _Lotting section, because only its lists are created
            // here.
            if (buffer.Lotting == null)
                throw new System.ArgumentNullException();

            // With no phases, buffer.Lotting.Phases stays as it was, which is null for a fresh
            // _Lotting.
            if (cam3D.Lotting.Phases != null && cam3D.Lotting.Phases.Count > 0)
            {
                // A new list replaces any previous one, so calling this twice does not append
                // duplicates.
                buffer.Lotting.Phases = new System.Collections.Generic.List<_Phase>();

                foreach (Phase phase in cam3D.Lotting.Phases)
                {
                    _Phase bufferPhase = new _Phase();
                    bufferPhase.Id = phase.Id;
                    bufferPhase.Name = phase.Name;
                    bufferPhase.Description = phase.Description;
                    buffer.Lotting.Phases.Add(bufferPhase);
                }
            }
        }

        /// <summary>
        /// Jobs are written with id, name, description, PhaseId, Commentary, MaxWeight,
        /// DeliveryDate and compositions.
        /// </summary>
        internal static void WriteJobs(Cam3D cam3D, _Cam3D buffer)
        {
            if (buffer.Lotting == null)
                throw new System.ArgumentNullException();

            // Null or empty jobs leave buffer.Lotting.Jobs untouched, so the Jobs element is left
            // out of the output.
            if (cam3D.Lotting.Jobs != null && cam3D.Lotting.Jobs.Count > 0)
            {
                // A fresh list each call keeps the buffer in step with the model instead of
                // accumulating jobs.
                buffer.Lotting.Jobs = new System.Collections.Generic.List<_Job>();

                foreach (Job job in cam3D.Lotting.Jobs)
                {
                    _Job bufferJob = new _Job();
                    bufferJob.Id = job.Id;
                    bufferJob.Name = job.Name;
                    bufferJob.Description = job.Description;
                    bufferJob.PhaseId = job.PhaseId;
                    bufferJob.MaxWeight = job.MaxWeight;
                    bufferJob.DeliveryDate = job.DeliveryDate;
                    bufferJob.Commentary = job.Commentary;

                    // A job without compositions keeps the null Compositions set by the _Job
                    // constructor, so its JobCompositions element is not written.
                    if (job.Compositions != null && job.Compositions.Count > 0)
                    {
                        bufferJob.Compositions = new System.Collections.Generic.List<_JobComposition>();

                        foreach (JobComposition composition in job.Compositions)
                        {
                            // Commentary of a composition is copied with the other fields.
                            _JobComposition bufferComposition = new _JobComposition();
                            bufferComposition.Id = composition.Id;
                            bufferComposition.DrawingId = composition.DrawingId;
                            bufferComposition.AssemblyId = composition.AssemblyId;
                            bufferComposition.PartId = composition.PartId;
                            bufferComposition.Quantity = composition.Quantity;
                            bufferComposition.Commentary = composition.Commentary;

                            bufferJob.Compositions.Add(bufferComposition);
                        }
                    }

                    // The job is added only after its compositions are filled, and jobs keep the
                    // model's order.
                    buffer.Lotting.Jobs.Add(bufferJob);
                }
            }
        }

        #endregion

    }
}
