using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System;
using System.Diagnostics;

namespace NormeLin.Plm.Plan
{
	/// <summary>
	/// Employee attendance entry, with an error status that controls both validation and duration.
	/// </summary>
	[DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
	public class AttendanceAppointment : BaseAppointment
	{
		#region Champs privés
		int _empId = default;
		string _empName = default;
		ActivityRecordStatus _status = default;
		#endregion

		#region Accesseurs

		/// <summary>
		/// Obtient ou définit le id de l'employé
		/// </summary>
		public int EmpId { get => _empId; set => _empId = value; }

		/// <summary>
		/// Obtient ou définit le nom de l'employé
		/// </summary>
		public string EmpName { get => _empName; set => _empName = value; }


		/// <summary>
		/// Obtient ou definit le statut de l'opération
		/// </summary>
		/// <value>The status.</value>
		public ActivityRecordStatus Status { get => _status; set => _status = value; }
		/// <summary>
		/// Tells the shared base that this entry is an employee resource.
		/// </summary>
		protected internal override ResourceType ResType => ResourceType.Emp;

		#endregion

		#region Constructeur
		/// <summary>
		/// Initializes a new instance of the <see cref="AttendanceAppointment"/> class.
		/// </summary>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		public AttendanceAppointment(DateTime? startTime, DateTime? endTime)
		{
			this.StartTime = startTime;
			this.EndTime = endTime;
		}
		#endregion

		#region Methodes privées

		private string GetDebuggerDisplay()
		{
			return this.ToString() + string.Format("StartTime = {0}, EndTime = {1}", this.StartTime, this.EndTime);
		}
		#endregion

		#region Methodes public

		/// <summary>
		/// Obtient le libelle du ressource
		/// </summary>
		/// <returns></returns>
		public override string GetLabel()
		{
			var label = base.GetLabel();
			if (string.IsNullOrWhiteSpace(label))
			{
				if (string.IsNullOrWhiteSpace(this.EmpName) == false)
				{
					// Shows the trimmed employee name after a translated prefix, and only when the
					// base label is empty.
					label += Traduction.TradWord("Nom") + " : " + this.EmpName.ToTrim();
				}
			}

			// Fallback so the label is never empty or whitespace.
			if (string.IsNullOrWhiteSpace(label))
			{
				label = Traduction.TradWord("ASSIDUITÉ");
			}
			return label;
		}

		/// <summary>
		/// Determine si l'appointment contient une erreur
		/// </summary>
		/// <returns></returns>
		public bool HasErrorStatus()
		{
			return this.Status == ActivityRecordStatus.Error;
		}

		/// <summary>
		/// Determine si l'appointment peut être validé
		/// </summary>
		/// <returns></returns>
		public bool CanValidate()
		{
			// Only an entry in error status can be validated, and only when its start is strictly
			// before its end.
			bool can = false;
			if (this.HasErrorStatus())
			{
				// Both times go through ToDateTime(true) before being compared, so a missing start
				// or end is turned into a value first instead of failing the comparison.
				if (this.StartTime.ToDateTime(true) < this.EndTime.ToDateTime(true))
				{
					can = true;
				}
			}
			return can;
		}

		/// <summary>
		/// Retourne la durée de l'appointment
		/// </summary>
		/// <returns></returns>
		public override TimeSpan GetDuration()
		{
			// An entry in error counts as zero duration, so bad punches add nothing to totals
			// until they are fixed.
			if (this.HasErrorStatus() == false)
			{
				// A period that is still open, with no end time, also counts as zero.
				if (this.StartTime.HasValue && this.EndTime.HasValue)
				{
					return this.EndTime.Value - this.StartTime.Value;
				}
			}
			return TimeSpan.Zero;
		}
        #endregion
    }
}
