/*
 * Does the reverse of DomainReader: it copies the domain model's fabrication jobs and their items
 * into the serialization buffer with the same field mapping. The caller must create
 * buffer.Fabrication first. Lists are created only for non-empty collections, so a model with no
 * jobs or no items writes no list, and the buffer keeps what it already held.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D.Fabrication;

namespace ValvoNia.Cad.Cam3D.File.Default.Fabrication
{
	internal static class DomainWriter
	{
		internal static void WriteFabricationJobs(Cam3D cam3D, _Cam3D buffer)
		{
			if (buffer.Fabrication == null)
			{
				// The check is on the target buffer; a missing Fabrication section there is an
				// error, not something this method creates.
				throw new ArgumentNullException("Fabrication");
			}
			FabricationJobs jobs = cam3D.Fabrication.Jobs;
			// With no jobs, buffer.Fabrication.Jobs keeps its previous value, which is null for a
			// fresh _Fabrication.
			bool hasJobs = jobs != null && jobs.Count > 0;
			if (hasJobs)
			{
				// A new list on each write means jobs are never appended to a list from an earlier
				// call.
				buffer.Fabrication.Jobs = new List<_FabricationJob>();
				foreach (FabricationJob item in cam3D.Fabrication.Jobs)
				{
					_FabricationJob fabricationJob = new _FabricationJob();
					fabricationJob.Id = item.Id;
					fabricationJob.Name = item.Name;
					fabricationJob.Description = item.Description;
					fabricationJob.Comment1 = item.Comment1;
					fabricationJob.Comment2 = item.Comment2;
					fabricationJob.Comment3 = item.Comment3;
					FabricationItems jobItems = item.JobItems;
					// A job with no items leaves _FabricationJob.JobItems unassigned, so an empty
					// item collection is not written as an empty list.
					bool hasItems = jobItems != null && jobItems.Count > 0;
					if (hasItems)
					{
						fabricationJob.JobItems = new List<_FabricationItem>();
						foreach (FabricationItem sourceItem in item.JobItems)
						{
							_FabricationItem fabricationItem = new _FabricationItem();
							fabricationItem.Id = sourceItem.Id;
							fabricationItem.PartId = sourceItem.PartId;
							fabricationItem.DrawingId = sourceItem.DrawingId;
							fabricationItem.InternalPartGuid = sourceItem.InternalPartGuid;
							fabricationItem.InternalAssemblyGuid = sourceItem.InternalAssemblyGuid;
							fabricationItem.AssemblyId = sourceItem.AssemblyId;
							fabricationItem.Quantity = sourceItem.Quantity;
							fabricationItem.Comment1 = sourceItem.Comment1;
							fabricationItem.Comment2 = sourceItem.Comment2;
							fabricationJob.JobItems.Add(fabricationItem);
						}
					}
					buffer.Fabrication.Jobs.Add(fabricationJob);
				}
			}
		}
	}
}
