/*
 * Carries one project appointment detail: an Id, a start and end time, project and item values and
 * a colour, with ToString giving a one-line label. Equals and both operators compare only Id, so
 * details with the same Id but different times or project count as equal.
 * ProjectAppointmentDetailList adds nothing to a plain List of these details.
 */
using ValvoNia.Base;
using NormeLin.Plm.Plan.CalendarEventColor;
using System;
using System.Collections.Generic;

namespace NormeLin.Plm.Plan
{
	public class ProjectAppointmentDetail : IEquatable<ProjectAppointmentDetail>
	{
		#region Champs privés
		int id = default;
		DateTime startTime = default;
		DateTime endTime = default;
		int projectId = default;
		string projectName = default;
		int itemId = default;
		int itemName = default;
		CalendarEventColorName color = default;
		#endregion
		#region Accesseurs		
		public int Id { get => id; set => id = value; }
		public DateTime StartTime { get => startTime; set => startTime = value; }
		public DateTime EndTime { get => endTime; set => endTime = value; }
		public int ProjectId { get => projectId; set => projectId = value; }
		public string ProjectName { get => projectName; set => projectName = value; }
		public int ItemId { get => itemId; set => itemId = value; }
		public int ItemName { get => itemName; set => itemName = value; }
		public CalendarEventColorName Color { get => color; set => color = value; }
		#endregion
		#region Constructeur
		/// <summary>
		/// Sets only Id and leaves every other value at its default, which is enough for
		/// comparisons since equality uses Id alone.
		/// </summary>
		public ProjectAppointmentDetail(int id)
		{
			this.Id = id;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="ProjectAppointmentDetail"/> class.
		/// </summary>
		/// <param name="startTime">The start time.</param>
		/// <param name="endTime">The end time.</param>
		public ProjectAppointmentDetail(DateTime startTime, DateTime endTime) 
		{
		this.StartTime = startTime;
			this.EndTime = endTime;
		}
		#endregion

		#region methodes
		public override string ToString()
		{
			string label = null;
			// The project prefix appears only for a non-blank name, so project "A" gives "Project
			// A: [start-end] item" and a blank name gives just "[start-end] item".
			if (string.IsNullOrWhiteSpace(this.ProjectName) == false)
			{
				label = string.Format("Project {0}: [{1}-{2}] {3}", this.ProjectName, this.StartTime, this.EndTime, this.ItemName);
			}
			else
			{
				label = string.Format("[{0}-{1}] {2}" , this.StartTime, this.EndTime, this.ItemName);
			}
			return label;
		}
		#endregion
		#region IEquatable<ProjectAppointmentDetail>
		public bool Equals(ProjectAppointmentDetail other)
		{
			return this == other;
		}
		public override bool Equals(object other)
		{
			return other is ProjectAppointmentDetail && this == (ProjectAppointmentDetail)other;
		}
		public override int GetHashCode()
		{
			// A constant hash stays consistent with Id-based equality, since any two equal details
			// get the same code.
			return 0;
		}
		public static bool operator ==(ProjectAppointmentDetail left, ProjectAppointmentDetail right)
		{
			// The casts to object compare references directly, so these null checks don't call
			// this operator again and recurse.
			if ((object)left == null && (object)right == null)
			{
				return true;
			}
			if ((object)left == null)
			{
				return false;
			}
			if ((object)right == null)
			{
				return false;
			}
			// Once both sides are non-null, only Id decides the result.
			if (left.Id == right.Id)
			{
				return true;
			}
			return false;
		}
		public static bool operator !=(ProjectAppointmentDetail left, ProjectAppointmentDetail right)
		{
			return !(left == right);
		}
		#endregion 
	}

	public class ProjectAppointmentDetailList : List<ProjectAppointmentDetail>
	{
	}
}
