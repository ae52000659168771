/*
 * Validates a project in place and reports what it changed. For each fabrication job, every batch
 * is passed to CheckBatch, which asks ProjectCheckerHelper for the transforms with errors and
 * removes them from the batch. Each warning becomes a log message naming the parts of the matching
 * bar, and any other error becomes a generic error message. Batches left with no transforms are
 * removed when the EmptyBatch flag is requested, and ProjectCheckerHelper.CleanMefObjects runs on
 * each job where something was removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.ProductionTree
{
	/// <summary>
	/// Holds the project to check; CheckProject must not be called after Dispose, because Dispose
	/// clears this reference.
	/// </summary>
	public class ProjectChecker : IDisposable
	{
		private Jalvavel.Processes.Plm.ProductionTree.Serialization.Project p_Project;
		public Jalvavel.Processes.Plm.ProductionTree.Serialization.Project Project
		{ get { return p_Project; } }

		public ProjectChecker(Jalvavel.Processes.Plm.ProductionTree.Serialization.Project project)
		{
			if (project == null)
				throw new ArgumentNullException("project");
			p_Project = project;
		}

		/// <summary>
		/// The check flags are passed through to the helper, and the returned list is in job, batch
		/// and error order.
		/// </summary>
		public System.Collections.Generic.List<ProjectCheckerLogMessage> CheckProject(ProjectCheck check = ProjectCheck.All)
		{
			System.Collections.Generic.List<ProjectCheckerLogMessage> list = new System.Collections.Generic.List<ProjectCheckerLogMessage>();

			foreach (Serialization.FabricationJob program in this.p_Project.FabricationJobs)
			{
				bool programHasChanges = false;
				// Removal waits until the inner loop ends, so program.Batches is not changed while
				// it is being enumerated.
				System.Collections.Generic.List<Serialization.Batch> toRemove_Batches = new System.Collections.Generic.List<Serialization.Batch>();
				foreach (Serialization.Batch batch in program.Batches)
				{
					// CheckBatch has already removed the failing transforms, so a batch whose
					// transforms all failed is empty here and can be dropped below in the same
					// pass.
					System.Collections.Generic.List<TransformError> errors = this.CheckBatch(batch, check);
					if (errors.Count > 0)
					{
						foreach (TransformError error in errors)
						{
							if (error.Type == TransformErrorType.Warning)
							{
								#region Warnings
								List<string> barPartMessages = new List<string>();
								// The bar and each part's internal data are resolved only when
								// missing, and the results stay stored on the objects.
								if (error.Transform.InBar.InternalBar == null)
									error.Transform.InBar.InternalBar = ProjectCheckerHelper.GetBar(error.Transform.InBar, batch);
								if (error.Transform.InBar.InternalBar != null)
								{
									foreach (Serialization.BarPart part in error.Transform.InBar.InternalBar.BarParts)
									{
										string str = null;
										if (part.InternalPart == null)
											part.UpdateInternalPart(this.p_Project);
										if (part.InternalPart != null)
											str = string.Format("{0} {1}", part.InternalPart.Contract, part.InternalPart.PartName);
										else
											str = "Part N/A";
										barPartMessages.Add(str);
									}
								}
								string messageDetails = null;
								// This case covers both a bar that could not be found and a bar
								// with no parts.
								if (barPartMessages.Count == 0)
									messageDetails = string.Format(
										"{0} transformation ditched as no listed parts are present in the matching bar",
										error.Transform.Machine.MachineName);
								else
									messageDetails = string.Format(
										"{0} transformation ditched as the following may not be present in the matching bar:" + Environment.NewLine + "{1}",
										error.Transform.Machine.MachineName,
										string.Join(Environment.NewLine, barPartMessages));
								list.Add(new ProjectCheckerLogMessage(ProjectCheckerLogType.Warning, "Transform ditched", messageDetails));
								#endregion
							}
							else // TransformErrorType.Length
								list.Add(new ProjectCheckerLogMessage(ProjectCheckerLogType.Error, "Critical error - Work Package failed validation", null));
						}
						// Removed transforms alone mark the job as changed, even if no batch is
						// dropped.
						programHasChanges = true;
					}
					// Empty batches are dropped only when the EmptyBatch flag is part of the
					// requested check.
					if ((check & ProjectCheck.EmptyBatch) > 0)
					{
						if (batch.Transforms.Count == 0)
						{ // Empty batches
							toRemove_Batches.Add(batch);
							programHasChanges = true;
						}
					}
				}
				foreach (Serialization.Batch batch in toRemove_Batches)
				{
					program.Batches.Remove(batch);
				}
				if (programHasChanges)
					ProjectCheckerHelper.CleanMefObjects(program);
			}
			return list;
		}

		public void Dispose()
		{
			// Internal project

			p_Project = null;
		}

		#region Private Methods

		/// <summary>
		/// Throws on a null batch; otherwise removes each reported transform from it and returns
		/// the same list.
		/// </summary>
		private List<TransformError> CheckBatch(Serialization.Batch batch, ProjectCheck check)
		{
			if (batch == null)
				throw new ArgumentNullException("batch");
			List<TransformError> errors = ProjectCheckerHelper.GetTranformWithError(this.p_Project, batch, check);
			foreach (TransformError err in errors)
				ProjectCheckerHelper.RemoveTransform(batch, err.Transform);
			return errors;
		}
		#endregion
	}

	/// <summary>
	/// The constructor always sets Type, so the Error default only shows in the field; message must
	/// be non-null, while details may be null.
	/// </summary>
	public class ProjectCheckerLogMessage
	{
		private ProjectCheckerLogType p_Type = ProjectCheckerLogType.Error;
		public ProjectCheckerLogType Type
		{
			get { return p_Type; }
			set { p_Type = value; }
		}

		private string p_Message;
		public string Message
		{
			get { return p_Message; }
			set { p_Message = value; }
		}

		private string p_Details;
		public string Details
		{
			get { return p_Details; }
			set { p_Details = value; }
		}

		public ProjectCheckerLogMessage(ProjectCheckerLogType type, string message, string details = null)
		{
			if (message == null)
				throw new ArgumentNullException("message");
			p_Type = type;
			this.p_Message = message;
			this.p_Details = details;
		}

	}
}
