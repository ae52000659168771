/*
 * Copies fabrication jobs, and the items under each job, from the deserialized file buffer into
 * the Cam3D domain model, field by field. ReadFabricationJobs is the only entry point and needs
 * buffer.Fabrication to be set. Domain collections are created only when the source has something
 * to copy, so empty input leaves the model's collections as they were.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D.Fabrication;

namespace ValvoNia.Cad.Cam3D.File.Default.Fabrication
{
	internal static class DomainReader
	{
		internal static void ReadFabricationJobs(_Cam3D buffer, Cam3D cam3D)
		{
			if (buffer.Fabrication == null)
			{
				// A buffer with no Fabrication section is treated as an error rather than as "no
				// jobs", so nothing in the model is changed.
				throw new ArgumentNullException("Fabrication");
			}
			List<_FabricationJob> jobs = buffer.Fabrication.Jobs;
			// A null list and an empty list are handled the same way: cam3D.Fabrication.Jobs is
			// not replaced, so any jobs already there stay.
			bool hasJobs = jobs != null && jobs.Count > 0;
			if (hasJobs)
			{
				// Replaces any existing job collection, so after a read with at least one job the
				// model holds only the jobs from this buffer, in file order.
				cam3D.Fabrication.Jobs = new FabricationJobs();
				foreach (_FabricationJob current in buffer.Fabrication.Jobs)
				{
					FabricationJob fabricationJob = new FabricationJob();
					fabricationJob.Id = current.Id;
					fabricationJob.Name = current.Name;
					fabricationJob.Description = current.Description;
					fabricationJob.Comment1 = current.Comment1;
					fabricationJob.Comment2 = current.Comment2;
					fabricationJob.Comment3 = current.Comment3;
					List<_FabricationItem> jobItems = current.JobItems;
					// For a job with no items, JobItems is never assigned and keeps whatever the
					// new FabricationJob holds.
					bool hasItems = jobItems != null && jobItems.Count > 0;
					if (hasItems)
					{
						fabricationJob.JobItems = new FabricationItems();
						foreach (_FabricationItem currentItem in current.JobItems)
						{
							FabricationItem item = new FabricationItem();
							item.Id = currentItem.Id;
							item.PartId = currentItem.PartId;
							item.DrawingId = currentItem.DrawingId;
							item.InternalPartGuid = currentItem.InternalPartGuid;
							item.InternalAssemblyGuid = currentItem.InternalAssemblyGuid;
							item.AssemblyId = currentItem.AssemblyId;
							item.Quantity = currentItem.Quantity;
							item.Comment1 = currentItem.Comment1;
							item.Comment2 = currentItem.Comment2;
							fabricationJob.JobItems.Add(item);
						}
					}
					cam3D.Fabrication.Jobs.Add(fabricationJob);
				}
			}
		}
	}
}
