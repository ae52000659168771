using System;
using ValvoNia.Base.Enums;

namespace ZalneBex.ProjectManager
{
	/// <summary>
	/// A drawing of a project.
	/// </summary>
	public class DrawingDto : IDrawingDto
	{
		public DateTime? DeliveryDate { get; set; }

		public int? Id { get; set; }

		public string Name { get; set; }

		public int? ProjectId { get; set; }

		public DrawingStatus Status { get; set; }
	}
}
