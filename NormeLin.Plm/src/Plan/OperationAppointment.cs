using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System;
using System.Diagnostics;

namespace NormeLin.Plm.Plan
{
	/// <summary>
	/// Operation entry for the planning calendar, tying one employee to an optional project,
	/// machine, phase and job.
	/// </summary>
	[DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
	public class OperationAppointment: BaseAppointment
	{
    #region Champs privés
    int _operationTypeId = default;
    int _empId = default;
    string _empName = default;
    int? _projectId = default;
    string _projectName = default;
    int? _wsId = default;
    string _wsName = default;
    int _duration = default;
    OperationStatus _status = default;
    #endregion

    #region Accesseurs

    /// <summary>
    /// Obtient ou definit le id du type d'operation
    /// </summary>
    /// <value>The operation type identifier.</value>
    public int OperationTypeId { get => _operationTypeId; set => _operationTypeId = value; }

    /// <summary>
    /// Obtient ou définit le id de l'employé
    /// </summary>
    public int EmpId { get => _empId; set => _empId = value; }

    /// <summary>
    /// Obtient ou définit le nom de l'employé
    /// </summary>
    public string EmpName { get => _empName; set => _empName = value; }

    /// <summary>
    /// Obtient ou definit le id du projet
    /// </summary>
    /// <value>The project identifier.</value>
    public int? ProjectId { get => _projectId; set => _projectId = value; }

    /// <summary>
    /// Obtient ou definit le nom du projet
    /// </summary>
    /// <value>The name of the project.</value>
    public string ProjectName { get => _projectName; set => _projectName = value; }

    /// <summary>
    /// Obtient ou definit le id de la machine
    /// </summary>
    /// <value>The ws identifier.</value>
    public int? WsId { get => _wsId; set => _wsId = value; }

    /// <summary>
    /// Obtient ou definit le nom de la machine
    /// </summary>
    /// <value>The name of the ws.</value>
    public string WsName { get => _wsName; set => _wsName = value; }

    /// <summary>
    /// Obtient ou definit la durée de l'operation
    /// </summary>
    /// <value>The duration.</value>
    public int Duration { get => _duration; set => _duration = value; }

    /// <summary>
    /// Obtient ou definit le statut de l'operation
    /// </summary>
	 /// <value>The status.</value>
    public OperationStatus Status { get => _status; set => _status = value; }


    /// <summary>
    /// Tells the shared appointment base that this entry is an operation resource.
    /// </summary>
    protected internal override ResourceType ResType => ResourceType.Operation;

    /// <summary>
    /// Obtient ou definit le id de la phase
    /// </summary>
    public int? PhaseId { get; set; }

    /// <summary>
    /// Obtient ou definit le nom de la phase
    /// </summary>
    public string PhaseName { get; set; }

    /// <summary>
    /// Obtient ou definit le id du job
    /// </summary>
    /// <value>The job identifier.</value>
    public int? JobId { get; set; }

    /// <summary>
    /// Obtient ou definit le nom du job
    /// </summary>
    /// <value>The name of the job.</value>
    public string JobName { get; set; }
    #endregion

    #region Constructeur
    /// <summary>
    /// Initializes a new instance of the <see cref="OperationAppointment"/> class.
    /// </summary>
    /// <param name="startTime"></param>
    /// <param name="endTime"></param>
    public OperationAppointment(DateTime startTime, DateTime? endTime)
		{
			// StartTime is always set here from a non-null value, so the start side of GetDuration
			// holds unless a caller clears it later.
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
			// The base label wins whenever it has text, so the employee and fallback labels below
			// only fill an empty one.
			var label = base.GetLabel();
			if (string.IsNullOrWhiteSpace(label))
			{
				// Appends only the translated word for employee, not the employee name itself.
				if (!string.IsNullOrWhiteSpace(this.EmpName))
				{
					label += Traduction.TradWord("EMPLO");
				}
			}

			// Fallback so the label is never empty or whitespace.
			if (string.IsNullOrWhiteSpace(label))
			{
				label = Traduction.TradWord("OPÉRATION");
			}
			return label;
		}
		/// <summary>
		/// Joins the trimmed phase and job names; returns null when both are empty, and the job
		/// name alone when there is no phase.
		/// </summary>
		public string GetPhaseAndJobLabel()
		{
			string jobName;
			string phaseName;
			phaseName = this.PhaseName.ToTrim();
			jobName = this.JobName.ToTrim();

			string title = null;
			if (string.IsNullOrWhiteSpace(phaseName) == false)
			{
				title = phaseName;
			}
			if (string.IsNullOrWhiteSpace(jobName) == false)
			{
				if (string.IsNullOrWhiteSpace(title) == false)
				{
					// The separator is placed only between a phase and a job, so "Cut" and "J12"
					// give "Cut - Job: J12".
					title += " - Job: ";
				}
				title += jobName;
			}
			return title;
		}
		/// <summary>
		/// Retourne la durée de l'appointment
		/// </summary>
		/// <returns></returns>
		public override TimeSpan GetDuration()
		{
			// An open-ended operation with no end time counts as zero length rather than running
			// to the current time.
			if (this.StartTime.HasValue && this.EndTime.HasValue)
			{
				// No check that the end comes after the start, so reversed times give a negative
				// span, e.g. 10:00 to 09:30 gives -30 minutes.
				return this.EndTime.Value - this.StartTime.Value;
			}
			return TimeSpan.Zero;
		}
    #endregion
  }
}
