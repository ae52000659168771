using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System;
using System.Diagnostics;

namespace NormeLin.Plm.Plan
{
	/// <summary>
	/// Machine activity entry; its label is built from the machine name.
	/// </summary>
	[DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
	public class WsActivityAppointment : BaseAppointment
	{
		#region Champs privés
		int _wsId = default;
		string _wsName = default;
		string _wsDesc = default;
		ActivityRecordStatus _status = default;
		#endregion

		#region Accesseurs

		/// <summary>
		/// Obtient ou definit le id du WS
		/// </summary>
		/// <value>The ws identifier.</value>
		public int WsId { get => _wsId; set => _wsId = value; }

		/// <summary>
		/// Obtient ou definit le nom du WS
		/// </summary>
		/// <value>The name of the ws.</value>
		public string WsName { get => _wsName; set => _wsName = value; }

		/// <summary>
		/// Obtient ou definit la description du ws
		/// </summary>
		/// <value>The ws desc.</value>
		public string WsDesc { get => _wsDesc; set => _wsDesc = value; }

		public ActivityRecordStatus Status { get => _status; set => _status = value; }
		/// <summary>
		/// Tells the shared base that this entry is a machine (Ws) resource.
		/// </summary>
		protected internal override ResourceType ResType => ResourceType.Ws;
		#endregion

		#region Constructeur
		/// <summary>
		/// Initializes a new instance of the <see cref="WsActivityAppointment"/> class.
		/// </summary>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		public WsActivityAppointment(DateTime? startTime, DateTime? endTime)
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
			// The base label wins whenever it has text; the machine name is only used to fill an
			// empty one.
			var label = base.GetLabel();
			if (string.IsNullOrWhiteSpace(label))
			{
				if (string.IsNullOrWhiteSpace(this.WsName) == false)
				{
					// The machine name is trimmed in the label, e.g. " Press 3 " shows as
					// "Ressource : Press 3" once translated.
					label += Traduction.TradWord("Ressource") + " : " + this.WsName.ToTrim();
				}
			}

			// Fallback so the label is never empty or whitespace.
			if (string.IsNullOrWhiteSpace(label))
			{
				label = Traduction.TradWord("ACTIVITÉ"); ;
			}
			return label;
		}

		/// <summary>
		/// Retourne la durée de l'appointment
		/// </summary>
		/// <returns></returns>
		public override TimeSpan GetDuration()
		{
			// Activity periods always report zero duration, whatever their start and end times.
			return TimeSpan.Zero;
		}
        #endregion
    }
}
