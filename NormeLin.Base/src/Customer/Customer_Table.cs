/*
 * Describes the customer table for the generic Table base and extends the insert and update
 * commands that the base builds for a row. SetDescription names the table, picks CLI_UID as id and
 * key, and declares the eight customer text fields and the control fields. Each Build…Command
 * override starts from the base command and appends the eight text fields to its SQL, with
 * matching string parameters, only when the row exposes all eight properties and at least one of
 * them holds a value. Saving is handed to Customer_Factory.
 */
using System;
using System.Data;

using ValvoNia.Base.Extensions;

using NormeLin;
using NormeLin.Base.Customer;

namespace NormeLin.Base.Customer {
	public class Customer_Table : Table
	< Customer_Row > {

		/// <summary>
		/// Wraps an existing SP_DataTable through the base constructor.
		/// </summary>
		public Customer_Table( SP_DataTable dt ) : base( dt ) { }

		/// <summary>
		/// Builds an empty table through the base's parameterless constructor.
		/// </summary>
		public Customer_Table() {	}
		// The table and id column names that NormeLin.Plm's archive script (ComArcGenerator) writes: this table's own.
		public const string TABLE_NAME = "Customer_Table";
		/// <summary>
		/// Same field that SetDescription assigns to sChampId and uses as the only key column.
		/// </summary>
		public const string COL_I_ID = ECustomer.CLI_UID;

		public int CLI_NAM_LENGTH { get { return 64; } }

		protected override System.Data.Common.DbCommand BuildInsertCommand( SP_DataRow row ) {
			#region Initialisation de Commande

			// The base command is used without a null check here, so a null from the base would
			// fail at the CommandText read below.
			System.Data.Common.DbCommand command = base.BuildInsertCommand( row );

			#endregion

		    #region Construction de la commande

            if ( row.Row != null )
            {
                // The insert gate tests the property "CLI_ID", not CLI_UID. A row without it
                // leaves the base command as it is.
                if (row.Row.ContainProperty("CLI_ID"))
                {
                    string requete = command.CommandText;

                    // At least one of the eight text fields must hold a value. With all eight null
                    // or DBNull, nothing is appended and the base command is returned unchanged.
                    if (row[ECustomer.CLI_NAME].IsNullOrDbNull() == false || row[ECustomer.CLI_ADD1].IsNullOrDbNull() == false || row[ECustomer.CLI_ADD2].IsNullOrDbNull() == false || row[ECustomer.CLI_ADD3].IsNullOrDbNull() == false || row[ECustomer.CLI_POSTAL].IsNullOrDbNull() == false || row[ECustomer.CLI_CITY].IsNullOrDbNull() == false || row[ECustomer.CLI_COUNTRY].IsNullOrDbNull() == false || row[ECustomer.CLI_EMAIL].IsNullOrDbNull() == false)
                    {
                        // All eight properties must exist before anything is appended, so the
                        // value list and the parameters always come as a full set of eight.
                        if (row.Row.ContainProperty(ECustomer.CLI_NAME) && row.Row.ContainProperty(ECustomer.CLI_ADD1) && row.Row.ContainProperty(ECustomer.CLI_ADD2) && row.Row.ContainProperty(ECustomer.CLI_ADD3) && row.Row.ContainProperty(ECustomer.CLI_POSTAL) && row.Row.ContainProperty(ECustomer.CLI_CITY) && row.Row.ContainProperty(ECustomer.CLI_COUNTRY) && row.Row.ContainProperty(ECustomer.CLI_EMAIL))
                        {
                            // Appends a parenthesised list of eight placeholders to the end of the
                            // base text. For example, a row where only CLI_CITY is set still gets
                            // "(@CLI_NAME … ,@CLI_EMAIL)", one placeholder per line, in this fixed
                            // order.
                            requete += System.Environment.NewLine;
                            requete += "(";
                            requete += "@CLI_NAME" + System.Environment.NewLine;
                            requete += ",@CLI_ADD1" + System.Environment.NewLine;
                            requete += ",@CLI_ADD2" + System.Environment.NewLine;
                            requete += ",@CLI_ADD3" + System.Environment.NewLine;
                            requete += ",@CLI_POSTAL" + System.Environment.NewLine;
                            requete += ",@CLI_CITY" + System.Environment.NewLine;
                            requete += ",@CLI_COUNTRY" + System.Environment.NewLine;
                            requete += ",@CLI_EMAIL" + System.Environment.NewLine;
                            requete += ")";

                            // Insert placeholders carry the row's own column names, CLI_ADD1 and
                            // so on. Null fields are still bound, as their row values.
                            ConnexionManager.PlmMain.AddParameter(command, "@CLI_NAME", System.Data.DbType.String, row["CLI_NAME"]);
                            ConnexionManager.PlmMain.AddParameter(command, "@CLI_ADD1", System.Data.DbType.String, row["CLI_ADD1"]);
                            ConnexionManager.PlmMain.AddParameter(command, "@CLI_ADD2", System.Data.DbType.String, row["CLI_ADD2"]);
                            ConnexionManager.PlmMain.AddParameter(command, "@CLI_ADD3", System.Data.DbType.String, row["CLI_ADD3"]);
                            ConnexionManager.PlmMain.AddParameter(command, "@CLI_POSTAL", System.Data.DbType.String, row["CLI_POSTAL"]);
                            ConnexionManager.PlmMain.AddParameter(command, "@CLI_CITY", System.Data.DbType.String, row["CLI_CITY"]);
                            ConnexionManager.PlmMain.AddParameter(command, "@CLI_COUNTRY", System.Data.DbType.String, row["CLI_COUNTRY"]);
                            ConnexionManager.PlmMain.AddParameter(command, "@CLI_EMAIL", System.Data.DbType.String, row["CLI_EMAIL"]);

                            // The text is written back only after every parameter is attached. On
                            // any failed gate, both the text and the parameter list of the base
                            // command stay untouched.
                            command.CommandText = requete;
                        }
                    }
                }
            }

            #endregion

            #region Renvoi du résultat

            return command;

			#endregion
		}

		// ATTENTI IL FAUT ABSOLUMENT UTILISER TOUTE LES COLONNES PRESENTES DANS LA QUERY COMMAND
		protected override System.Data.Common.DbCommand BuildUpdateCommand( SP_DataRow row ) {
			#region Initialisation de Commande

			// Unlike the insert path, a null base command is allowed here, and this method then
			// builds one itself.
			System.Data.Common.DbCommand command = base.BuildUpdateCommand( row );

            #endregion

            #region Construction de la commande

            if ( row.Row != null )
            {
                // The update gate requires CLI_UID. Without it, whatever the base returned comes
                // back unchanged, null included.
                if (row.Row.ContainProperty("CLI_UID"))
                {
                    // Starting from empty means that with a null base command the final text is
                    // only the assignment fragment built below.
                    string requete = string.Empty;

                    if (command != null)
                    {
                        requete = command.CommandText;
                    }

                    if (row["CLI_NAME"].IsNullOrDbNull() == false || row["CLI_ADD1"].IsNullOrDbNull() == false || row["CLI_ADD2"].IsNullOrDbNull() == false || row["CLI_ADD3"].IsNullOrDbNull() == false || row["CLI_POSTAL"].IsNullOrDbNull() == false || row["CLI_CITY"].IsNullOrDbNull() == false || row["CLI_COUNTRY"].IsNullOrDbNull() == false || row["CLI_EMAIL"].IsNullOrDbNull() == false)
                    {
                        if (row.Row.ContainProperty("CLI_NAME") && row.Row.ContainProperty("CLI_ADD1") && row.Row.ContainProperty("CLI_ADD2") && row.Row.ContainProperty("CLI_ADD3") && row.Row.ContainProperty("CLI_POSTAL") && row.Row.ContainProperty("CLI_CITY") && row.Row.ContainProperty("CLI_COUNTRY") && row.Row.ContainProperty("CLI_EMAIL"))
                        {
                            // The outer check already proves every property exists, so all eight
                            // assignments are appended each time. The first has no leading comma
                            // and each following one starts with one.
                            requete += System.Environment.NewLine;

                            if (row.Row.ContainProperty("CLI_NAME"))
                            {
                                requete += "CLI_NAME = @CLI_NAME" + System.Environment.NewLine;
                            }
                            if (row.Row.ContainProperty("CLI_ADD1"))
                            {
                                // Table columns and placeholders are named CLI_ADDRESS1,
                                // CLI_POSTALCODE and so on, while the values come from the row's
                                // CLI_ADD1 and CLI_POSTAL fields, as bound further down.
                                requete += ",CLI_ADDRESS1 = @CLI_ADDRESS1" + System.Environment.NewLine;
                            }
                            if (row.Row.ContainProperty("CLI_ADD2"))
                            {
                                requete += ",CLI_ADDRESS2 = @CLI_ADDRESS2" + System.Environment.NewLine;
                            }
                            if (row.Row.ContainProperty("CLI_ADD3"))
                            {
                                requete += ",CLI_ADDRESS3 = @CLI_ADDRESS3" + System.Environment.NewLine;
                            }
                            if (row.Row.ContainProperty("CLI_POSTAL"))
                            {
                                requete += ",CLI_POSTALCODE = @CLI_POSTALCODE" + System.Environment.NewLine;
                            }
                            if (row.Row.ContainProperty("CLI_CITY"))
                            {
                                requete += ",CLI_CITY = @CLI_CITY" + System.Environment.NewLine;
                            }
                            if (row.Row.ContainProperty("CLI_COUNTRY"))
                            {
                                requete += ",CLI_COUNTRY = @CLI_COUNTRY" + System.Environment.NewLine;
                            }
                            if (row.Row.ContainProperty("CLI_EMAIL"))
                            {
                                requete += ",CLI_EMAIL = @CLI_EMAIL" + System.Environment.NewLine;
                            }

                            if (command == null)
                            {
                                // Without a base command, a new one is built from the fragment
                                // alone and given the control parameters here. @OldRev comes from
                                // CLI_INDEX and @CLI_UID from CLI_UID, each read with ToInt32 and
                                // 0 as its argument.
                                command = ConnexionManager.PlmMain.GetCommand(requete);
                                ConnexionManager.PlmMain.AddIntParameter(command, "@OldRev", row["CLI_INDEX"].ToInt32(0));
                                // Because @CLI_UID is attached here, the later uid check finds it
                                // and adds no second copy on this path.
                                ConnexionManager.PlmMain.AddIntParameter(command, "@CLI_UID", row["CLI_UID"].ToInt32(0));
                                ConnexionManager.PlmMain.AddParameter(command, "@CLI_CREA", DbType.DateTime, row["CLI_CREA"]);
                            }
                            else
                            {
                                // With a base command, only its text is replaced, so the
                                // parameters it already carries are kept next to the ones added
                                // below.
                                command.CommandText = requete;
                            }

                            // @CLI_UID is added whenever the row holds a uid and the command does
                            // not already carry it.
                            if (row[ECustomer.CLI_UID].IsNullOrDbNull() == false && command.Parameters.Contains("@CLI_UID") == false)
                            {
                                ConnexionManager.PlmMain.AddIntParameter(command, "@CLI_UID", row[ECustomer.CLI_UID].ToInt32(0));
                            }
                            // Values are bound even when null. A row where only CLI_EMAIL is set
                            // still sends all eight assignments, with the other seven taking their
                            // row values.
                            ConnexionManager.PlmMain.AddParameter(command, "@CLI_NAME", System.Data.DbType.String, row["CLI_NAME"]);
                            ConnexionManager.PlmMain.AddParameter(command, "@CLI_ADDRESS1", System.Data.DbType.String, row["CLI_ADD1"]);
                            ConnexionManager.PlmMain.AddParameter(command, "@CLI_ADDRESS2", System.Data.DbType.String, row["CLI_ADD2"]);
                            ConnexionManager.PlmMain.AddParameter(command, "@CLI_ADDRESS3", System.Data.DbType.String, row["CLI_ADD3"]);
                            ConnexionManager.PlmMain.AddParameter(command, "@CLI_POSTALCODE", System.Data.DbType.String, row["CLI_POSTAL"]);
                            ConnexionManager.PlmMain.AddParameter(command, "@CLI_CITY", System.Data.DbType.String, row["CLI_CITY"]);
                            ConnexionManager.PlmMain.AddParameter(command, "@CLI_COUNTRY", System.Data.DbType.String, row["CLI_COUNTRY"]);
                            ConnexionManager.PlmMain.AddParameter(command, "@CLI_EMAIL", System.Data.DbType.String, row["CLI_EMAIL"]);
                        }
                    }
                }
            }

            #endregion

            #region Renvoi du résultat

            return command;

            #endregion
		}

		#region Déclaration

		protected override void SetDescription() {
			// Same text as TABLE_NAME.
			this.nomTable = "Customer_Table";

            // The id field is CLI_UID, the field the update gate checks for.
            sChampId = ECustomer.CLI_UID;

            #region Champs des types génériques

            // Declares the eight customer text fields that both command builders test and bind.
            CreateColumn(new string[] { ECustomer.CLI_NAME, ECustomer.CLI_ADD1, ECustomer.CLI_ADD2, ECustomer.CLI_ADD3, ECustomer.CLI_POSTAL, ECustomer.CLI_CITY, ECustomer.CLI_COUNTRY, ECustomer.CLI_EMAIL });

			#endregion

			#region Clés de la table

			// The key is the single field CLI_UID.
			this.CreateKey(new string[] { ECustomer.CLI_UID});

			#endregion

            #region Champs de la table

            #region Contrôle

            // CLI_UID is listed here too, next to the revision, creation and modification fields.
            this.CreateStandardColumn(new string[] { ECustomer.CLI_UID, ECustomer.CLI_REV, ECustomer.CLI_CREA, ECustomer.CLI_MODIF });

			#endregion

			#endregion

		}

		/// <summary>
		/// Hands the whole table to Customer_Factory.Save rather than saving rows one at a time
		/// here.
		/// </summary>
		protected override void GoFactorySave() {
			Customer_Factory.Save( this );
        }

		#endregion

	}
}
