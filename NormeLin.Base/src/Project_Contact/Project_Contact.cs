/*
 * Links projects to contacts: the table holds rows carrying a contact id, the static factory loads
 * and saves them, and each row resolves its contact through the table's ContactTable, which must
 * be assigned first. The factory shares one static data adapter that every load replaces, so Save
 * writes through whichever adapter the latest load left.
 */
using NormeLin;
using NormeLin.Base.Contact;
using NormeLin.Base.Messagerie;
using ValvoNia.Base.Extensions;
using System;
using System.Data;
using System.Data.Common;

namespace NormeLin.Base.Project_Contact
{
	public class Project_Contact_Table : Table<Project_Contact_Row>, Contact.ILinkedContactList
	{
		/// <summary>
		/// Neither constructor sets this, so it stays null until assigned, and GetContactRow
		/// returns null meanwhile.
		/// </summary>
		public Contact.Contact_Table ContactTable { get; set; }

		public Project_Contact_Table(SP_DataTable dt) : base(dt)
		{
		}

		public Project_Contact_Table()
		{
		}

		#region SetDescription

		protected override void SetDescription()
		{
			this.nomTable = ed.azm(170246);
			this.CreateColumn();
			this.CreateKey(ed.azm(173803), ed.azm(173810));
			this.CreateStandardColumn(ed.azm(170262), ed.azm(170267));
		}

		#endregion

		#region GoFactorySave

		protected override void GoFactorySave()
		{
			Project_Contact_Factory.Save(this);
		}

		#endregion
		#region Linked Contact

		public bool LinkedContactEnabled => true;


		public IContactList ContactList => ContactTable;

		#endregion


	}

	public static class Project_Contact_Factory
	{
		#region Attributs

		private static DbDataAdapter dadUpdate;

		#endregion

		#region Méthodes portées

		/// <summary>
		/// Loads taking a connection fall back to ConnexionManager.Default and pass the shared
		/// adapter by ref so the call can replace it.
		/// </summary>
		public static Project_Contact_Table GetAll(ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null) cnxObject = ConnexionManager.Default;
			return new Project_Contact_Table(cnxObject.GetSPAll(ed.azm(97697), ref dadUpdate));
		}

		public static Project_Contact_Table GetById(int idProject_Contact, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null) cnxObject = ConnexionManager.Default;
			return new Project_Contact_Table(cnxObject.GetSPById(ed.azm(97673), ed.azm(97693), idProject_Contact, ref dadUpdate));
		}

		/// <summary>
		/// shipmentInfo adds one segment after the first two and five more before the closing two;
		/// comId is bound as an Int32 parameter. This load always uses ConnexionManager.PlmMain,
		/// assigns the shared adapter directly, and returns null if any step throws.
		/// </summary>
		public static Project_Contact_Table GetByComId(int comId, bool shipmentInfo = false)
		{
			try
			{
				string sSql = "";

				sSql += ed.azm(97636) + Environment.NewLine;
				sSql += ed.azm(97656) + Environment.NewLine;
				if (shipmentInfo)
				{
					sSql += ed.azm(97536) + Environment.NewLine;
				}
				sSql += ed.azm(97550) + Environment.NewLine;
				sSql += ed.azm(97552) + Environment.NewLine;
				if (shipmentInfo)
				{
					sSql += ed.azm(96998) + Environment.NewLine;
					sSql += ed.azm(96817) + Environment.NewLine;
					sSql += ed.azm(96883) + Environment.NewLine;
					sSql += ed.azm(165850) + Environment.NewLine;
					sSql += ed.azm(165817) + Environment.NewLine;
				}
				sSql += ed.azm(165700) + Environment.NewLine;
				sSql += ed.azm(165683) + Environment.NewLine;

				DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sSql);
				ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(165675), DbType.Int32, comId);

				SP_DataTable tbl = null;
				dadUpdate = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);

				return new Project_Contact_Table(tbl);
			}
			catch
			{
				return null;
			}
		}

		public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null) cnxObject = ConnexionManager.Default;
			cnxObject.DeleteAll(ed.azm(170552));
		}

		public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null) cnxObject = ConnexionManager.Default;
			return cnxObject.GetRowCount(ed.azm(173679));
		}

		/// <summary>
		/// Saves through the adapter left by the most recent load, whichever table that load
		/// produced.
		/// </summary>
		public static void Save(Project_Contact_Table tblProject_Contact, ConnectionFlavorBase cnxObject = null)
		{
			if (cnxObject == null) cnxObject = ConnexionManager.Default;
			cnxObject.SaveTable(dadUpdate, tblProject_Contact);
		}

		#endregion
	}

	public class Project_Contact_Row : Row, ILinkedContactRow
	{
		/// <summary>
		/// Cached resolved contact, replaced by GetContactRow when its id stops matching CON_ID.
		/// </summary>
		public Contact_Row contactRow;

		#region Accesseurs

		public object COM_ID
		{
			get
			{
				return this[ed.azm(173571)];
			}
			set
			{
				this[ed.azm(173594)] = value;
			}
		}

		public object CON_ID
		{
			get
			{
				return this[ed.azm(174067)];
			}
			set
			{
				this[ed.azm(174074)] = value;
			}
		}

		public object CLI_ID
		{
			get
			{
				return this.GetContactRow().CLI_ID;
			}
		}

		/// <summary>
		/// Yields DBNull.Value instead of reading when the row does not contain this value.
		/// </summary>
		public object IN_SHP
		{
			get
			{
				if (ContainProperty(ed.azm(174021)))
				{
					return this[ed.azm(174021)];
				}
				else
				{
					return DBNull.Value;
				}
			}
		}

		#endregion Accesseurs

		#region Constructeur

		public Project_Contact_Row(DataRow dtRow) : base(dtRow)
		{
		}

		public Project_Contact_Row(DataTable dt) : base(dt)
		{
		}

		#endregion Constructeur

		#region Valeurs par défaut

		public override void SetDefaultValue()
		{
		}

		#endregion Valeurs par défaut

		/// <summary>
		/// Without a linked contact the getter reads the row's own value and the setter drops the
		/// assignment.
		/// </summary>
		public object CON_NAME
		{
			get
			{
				if (GetContactRow() != null)
					return GetContactRow().CON_NAME;
				return this[ed.azm(174044)];
			}
			set
			{
				if (GetContactRow() != null)
					GetContactRow().CON_NAME = value;
			}
		}
		public object OWNER_ID => COM_ID;

		/// <summary>
		/// Returns null if CON_ID is null or DBNull, the table is not a Project_Contact_Table, or
		/// it has no ContactTable. Otherwise it keeps the cached row when both ids convert to the
		/// same Int32, else looks CON_ID up by primary key, throwing InvalidOperationException when
		/// nothing matches.
		/// </summary>
		public IContactRow GetContactRow()
		{
			if (!CON_ID.IsNullOrDbNull() && Table is Project_Contact_Table tbl && tbl.ContactTable != null)
			{
				if (contactRow == null || contactRow.CON_ID.ToInt32(-1) != CON_ID.ToInt32(-1))
					contactRow = (Contact_Row)tbl.ContactTable.FindPrimaryKey(CON_ID);

				if (contactRow == null)
					throw new InvalidOperationException(string.Format(ed.azm(175632), CON_ID));

				return contactRow;
			}
			return null;
		}

		/// <summary>
		/// Copying the id lets the next GetContactRow find matching ids and reuse this row; an
		/// argument that is not a Contact_Row makes the cast throw.
		/// </summary>
		public void SetContactRow(IContactRow contactRow)
		{
			this.contactRow = (Contact_Row)contactRow;
			CON_ID = this.contactRow.CON_ID;
		}

		public override string ToString()
		{
			return ToString(false);
		}

		/// <summary>
		/// Without a resolved contact it falls back to the base text and ignores withDescription.
		/// </summary>
		public string ToString(bool withDescription)
		{
			if (GetContactRow() != null)
				return GetContactRow().ToString(withDescription);
			return base.ToString();
		}

	}
}
