/*
 * Holds one scheduling record that links a schedule entity id to a year, week and day, along with
 * creation and modification audit data. Each property reads and writes its backing field
 * unchanged, with no range checks, so any int is accepted for Year, Week and Day and callers must
 * validate them.
 */
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Notifications;
using System;
using System.Diagnostics;

namespace ZalneBex.Default.Entities.Scheduling.FeedbackTypeProductionScheduling {
	/// <summary>
	/// Id is not declared in this class, so the debugger reads it from BaseIdEntity.
	/// </summary>
	[DebuggerDisplay(
		"ID = {Id}, " +
		"ScheduleEntityId = {ScheduleEntityId} , " +
		"Year = {Year}, " +
		"Week = {Week}, " +
		"Day = {Day}"
		
	)]
	public sealed class FeedbackTypeProductionSchedulingEntity : BaseIdEntity, IModificationNullableUserEntity {
		#region Colls
		#endregion
		#region Attributes
		/// <summary>
		/// Starts at -1 until a schedule entity id is assigned, so a test for an unset link must
		/// compare against -1 rather than 0.
		/// </summary>
		private int _ScheduleEntityId = -1;
		private int _Year;
		private int _Week;
		private int _Day;
		/// <summary>
		/// Both dates take the local clock when the object is built, so a new instance already has
		/// timestamps before it is stored anywhere.
		/// </summary>
		private DateTime _CreationDate = DateTime.Now;
		private DateTime _ModificationDate = DateTime.Now;
		/// <summary>
		/// These are nullable but start at -1 rather than null, so an unassigned user reads as -1
		/// and null appears only when a caller sets it.
		/// </summary>
		private int? _CreationUserId = -1;
		private int? _ModificationUserId = -1;
		/// <summary>
		/// The user objects are kept apart from the id fields, so setting one leaves the other as
		/// it was.
		/// </summary>
		private UserEntity _CreationUser = null;
		private UserEntity _ModificationUser = null;
		#endregion
		public int ScheduleEntityId {
			get { return this._ScheduleEntityId; }
			set { this._ScheduleEntityId = value; }
		}
		public int Year {
			get { return this._Year; }
			set { this._Year = value; }
		}
		public int Week {
			get { return this._Week; }
			set { this._Week = value; }
		}
		public int Day {
			get { return this._Day; }
			set { this._Day = value; }
		}
		public DateTime CreationDate {
			get { return this._CreationDate; }
			set { this._CreationDate = value; }
		}
		public DateTime ModificationDate {
			get { return this._ModificationDate; }
			set { this._ModificationDate = value; }
		}
		public int? CreationUserId {
			get { return this._CreationUserId; }
			set { this._CreationUserId = value; }
		}
		public int? ModificationUserId {
			get { return this._ModificationUserId; }
			set { this._ModificationUserId = value; }
		}
		public UserEntity CreationUser {
			get { return this._CreationUser; }
			set { this._CreationUser = value; }
		}
		public UserEntity ModificationUser {
			get { return this._ModificationUser; }
			set { this._ModificationUser = value; }
		}
	}
}
