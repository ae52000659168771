/*
 * Describes a carriage that belongs to a company: its name, optional description, status, optional
 * preparation and departure forecast times, and audit data on who created it, who last changed it
 * and when. Every property stores and returns its value unchanged, so nothing ties Status to the
 * dates or the user objects to their ids.
 */
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Enums;
using ZalneBex.Default.Notifications;
using System;
using System.Diagnostics;

namespace ZalneBex.Default.Entities.Shipping.Carriage {
	/// <summary>
	/// The debugger view shows only the inherited Id and the Name.
	/// </summary>
	[DebuggerDisplay(
		"ID = {Id}, " +
		"Name = {Name}"
	)]
	public sealed class CarriageEntity : BaseIdEntity, IModificationNullableUserEntity {

		#region Colls

		#endregion

		#region Attributes

		/// <summary>
		/// Stays -1 until a company id is assigned.
		/// </summary>
		private int _CompanyId = -1;
		/// <summary>
		/// Name starts as an empty string, but Description starts as null, so code that reads
		/// Description must handle null.
		/// </summary>
		private String _Name = String.Empty;
		private String _Description = null;
		/// <summary>
		/// There is no initializer, so Status holds its type's default value until it is set.
		/// </summary>
		private CarriageStatusEntity _Status;
		/// <summary>
		/// Null means no preparation time or departure forecast has been recorded yet.
		/// </summary>
		private DateTime? _Preparation = null;
		private DateTime? _DepartureForecast = null;
		
		/// <summary>
		/// Both timestamps use local time taken at construction, not at save.
		/// </summary>
		private DateTime _CreationDate = DateTime.Now;
		private DateTime _ModificationDate = DateTime.Now;
		/// <summary>
		/// These start at -1, not null, although the type allows null.
		/// </summary>
		private int? _CreationUserId = -1;
		private int? _ModificationUserId = -1;

		/// <summary>
		/// Changing a user object does not update the matching id field.
		/// </summary>
		private UserEntity _CreationUser = null;
		private UserEntity _ModificationUser = null;
		#endregion

		public int CompanyId {
			get { return this._CompanyId; }
			set { this._CompanyId = value; }
		}
		public String Name {
			get { return this._Name; }
			set { this._Name = value; }
		}

		public String Description {
			get { return this._Description; }
			set { this._Description = value; }
		}
		public CarriageStatusEntity Status {
			get { return this._Status; }
			set { this._Status = value; }
		}

		public DateTime? Preparation {
			get { return this._Preparation; }
			set { this._Preparation = value; }
		}

		public DateTime? DepartureForecast {
			get { return this._DepartureForecast; }
			set { this._DepartureForecast = value; }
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
