/*
 * Represents one part placed in a nesting, holding integer references to its nesting, project,
 * drawing, assembly, part, phase and job, plus a quantity and a guid string. Each Get method turns
 * one of these ids into an object by looking it up in the owning Cam3D model. A graphics object is
 * built on demand through NestingPartGraphicsManager and cached. Equality is by value over the
 * ids, quantity and guid, not over the contained items.
 */
using System;
using System.Diagnostics;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Lotting;
using ValvoNia.Cad.Cam3D.Graphics;
using Jalvavel.Graphics;

namespace ValvoNia.Cad.Cam3D.Optimizing
{
	[DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, NestingId={this.nestingId}, DrawingId={this.drawingId}, AssemblyId={this.assemblyId}, PartId={this.partId}, Quantity={this.quantity}]")]
	public sealed class NestingPart : Cam3DList<ICam3DItem>
	{
		/// <summary>
		/// Every id uses -1 for no reference, and the Get methods below treat any negative value as
		/// unset and return null.
		/// </summary>
		private int nestingId;
		private int projectId;
		private int drawingId;
		private int assemblyId;
		private int partId;
		private int phaseId;
		private int jobId;
		private int quantity;
		private string guid;
		private NestingPartObject graphics;


		public int NestingId { get => nestingId; set => nestingId = value; }
		public int ProjectId { get => projectId; set => projectId = value; }
		public int DrawingId { get => drawingId; set => drawingId = value; }
		public int AssemblyId { get => assemblyId; set => assemblyId = value; }
		public int PartId { get => partId; set => partId = value; }
		public int PhaseId { get => phaseId; set => phaseId = value; }
		public int JobId { get => jobId; set => jobId = value; }
		public int Quantity { get => quantity; set => quantity = value; }
		public string Guid { get => guid; set => guid = value; }


		
		/// <summary>
		/// Starts with all references unset at -1, a zero quantity and an empty guid rather than
		/// null.
		/// </summary>
		public NestingPart() : base(ItemType.NestingPart)
		{
			nestingId = -1;
			projectId = -1;
			drawingId = -1;
			assemblyId = -1;
			partId = -1;
			phaseId = -1;
			jobId = -1;
			quantity = 0;
			guid = string.Empty;
		}

		/// <summary>
		/// Copies every id, the quantity and the guid but not the cached graphics, so the copy
		/// builds its own on its first GetGraphics call.
		/// </summary>
		public NestingPart(NestingPart clone) : base(clone)
		{
			nestingId = clone.NestingId;
			projectId = clone.ProjectId;
			drawingId = clone.DrawingId;
			assemblyId = clone.AssemblyId;
			partId = clone.PartId;
			phaseId = clone.PhaseId;
			jobId = clone.JobId;
			quantity = clone.Quantity;
			if (!string.IsNullOrEmpty(clone.Guid)) guid = (string)clone.Guid.Clone();
			else guid = clone.Guid;
		}

		public override object Clone()
		{
			return new NestingPart(this);
		}

		/// <summary>
		/// Two nulls are equal and a single null is not. Otherwise every id, the quantity and the
		/// guid must match, while the list contents and graphics are ignored.
		/// </summary>
		public static bool operator ==(NestingPart left, NestingPart right)
		{
			if ((object)left == null)
			{
				if ((object)right == null) return true;
			}

			if ((object)left == null) return false;
			if ((object)right == null) return false;

			return left.NestingId == right.NestingId &&
			   left.ProjectId == right.ProjectId &&
			   left.DrawingId == right.DrawingId &&
			   left.AssemblyId == right.AssemblyId &&
			   left.PartId == right.PartId &&
			   left.PhaseId == right.PhaseId &&
			   left.JobId == right.JobId &&
			   left.Quantity == right.Quantity &&
			   left.Guid == right.Guid;
		}

		public static bool operator !=(NestingPart left, NestingPart right)
		{
			return !(left == right);
		}

		public bool Equals(NestingPart other)
		{
			return this == other;
		}

		public override bool Equals(object other)
		{
			if (other is NestingPart && this == (NestingPart)other) return true;
			return false;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// The cache is cleared first, so a null result from the manager or any exception,
		/// including a failed cast to NestingPartObject, leaves graphics null and the next
		/// GetGraphics call tries again.
		/// </summary>
		public void UpdateGraphics()
		{
			try
			{
				graphics = null;
				var go = new NestingPartGraphicsManager(this).GetGraphicsObject();
				if (go == null) return;

				graphics = (NestingPartObject)go;
			}
			catch
			{ }
		}

		/// <summary>
		/// Provides access to the GraphicsObject object
		/// </summary>
		/// <param name="forceUpdate">forceUpdate=false, will be updated if necessary</param>
		/// <returns>NestingPartObject</returns>
		public NestingPartObject GetGraphics(bool forceUpdate = false)
		{
			if (forceUpdate || graphics == null) UpdateGraphics();
			return graphics;
		}

		/// <summary>
		/// Replaces the cache directly. Later GetGraphics calls without forceUpdate return this
		/// object, and passing null makes the next call rebuild it.
		/// </summary>
		public void SetGraphics(NestingPartObject graphics)
		{
			this.graphics = graphics;
		}


		/// <summary>
		/// This and the lookups below need both a set id and an owning ItemCam3D; if either is
		/// missing they return null without searching.
		/// </summary>
		public Nesting GetNesting()
		{
			if (nestingId > -1)
			{
				if (ItemCam3D != null)
				{
					return ItemCam3D.Optimizing.Nestings.GetItemById(nestingId);
				}
			}
			return null;
		}

		public Project GetProject()
		{
			if (projectId > -1)
			{
				if (ItemCam3D != null)
				{
					return ItemCam3D.ProjectStructure.Projects.GetItemById(projectId);
				}
			}
			return null;
		}

		public Drawing GetDrawing()
		{
			if (drawingId > -1)
			{
				if (ItemCam3D != null)
				{
					return ItemCam3D.ProjectStructure.Drawings.GetItemById(drawingId);
				}
			}
			return null;
		}

		public Assembly GetAssembly()
		{
			if (assemblyId > -1)
			{
				if (ItemCam3D != null)
				{
					return ItemCam3D.ProjectStructure.Assemblies.GetItemById(assemblyId);
				}
			}
			return null;
		}

		public Part GetPart()
		{
			if (partId > -1)
			{
				if (ItemCam3D != null)
				{
					return ItemCam3D.ProjectStructure.Parts.GetItemById(partId);
				}
			}
			return null;
		}

		public Phase GetPhase()
		{
			if (phaseId > -1)
			{
				if (ItemCam3D != null)
				{
					return ItemCam3D.Lotting.Phases.GetItemById(phaseId);
				}
			}
			return null;
		}

		public Job GetJob()
		{
			if (jobId > -1)
			{
				if (ItemCam3D != null)
				{
					return ItemCam3D.Lotting.Jobs.GetItemById(jobId);
				}
			}
			return null;
		}

	}
}
