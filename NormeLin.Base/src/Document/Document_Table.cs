using System;
using System.Data;
using System.Data.Common;
using NormeLin;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.Document
{
    /// <summary>Definition Table de la table Document.</summary>
  public partial class Document_Table : Table<Document_Row>
  {
        /// <summary>le champ DOC_ID de la table DOCUMENT.</summary>
    public const string DOC_ID = "DOC_ID";

        /// <summary>le champ DOC_NUM de la table DOCUMENT.</summary>
    public const string DOC_NUM = "DOC_NUM";

        /// <summary>le champ DOC_REV de la table DOCUMENT.</summary>
    public const string DOC_REV = "DOC_REV";

        /// <summary>le champ DOC_GUID de la table DOCUMENT.</summary>
    public const string DOC_GUID = "DOC_GUID";

        /// <summary>le champ DOC_NAM de la table DOCUMENT.</summary>
    public const string DOC_NAM = "DOC_NAM";

        /// <summary>le champ DOC_NAM_ORIG de la table DOCUMENT.</summary>
    public const string DOC_NAM_ORIG = "DOC_NAM_ORIG";

        /// <summary>le champ DOC_ICON de la table DOCUMENT.</summary>
    public const string DOC_ICON = "DOC_ICON";

        /// <summary>le champ DOC_TYP de la table DOCUMENT.</summary>
    public const string DOC_TYP = "DOC_TYP";

        /// <summary>le champ DOC_SIZE de la table DOCUMENT.</summary>
    public const string DOC_SIZE = "DOC_SIZE";

        /// <summary>le champ DOC_AUTHOR de la table DOCUMENT.</summary>
    public const string DOC_AUTHOR = "DOC_AUTHOR";

        /// <summary>le champ DOC_DATC de la table DOCUMENT.</summary>
    public const string DOC_DATC = "DOC_DATC";

        /// <summary>le champ DOC_DATM de la table DOCUMENT.</summary>
    public const string DOC_DATM = "DOC_DATM";

        /// <summary>le champ DOC_DOC de la table DOCUMENT.</summary>
    public const string DOC_DOC = "DOC_DOC";

        /// <summary>le champ DOC_LCK de la table DOCUMENT.</summary>
    public const string DOC_LCK = "DOC_LCK";

        /// <summary>le champ DOC_SHA de la table DOCUMENT.</summary>
    public const string DOC_SHA = "DOC_SHA";

        /// <summary>le champ DOC_STATE de la table DOCUMENT.</summary>
    public const string DOC_STATE = "DOC_STATE";

    #region << Constructors >>

    /// <summary>
    /// Initialisation of the table with SP_DataTable.
    /// </summary>
    /// <param name="dt">Table of data.</param>
    public Document_Table(SP_DataTable dt) : base(dt) { }

    /// <summary>
    /// Initialize a table based on declaration.
    /// </summary>
    public Document_Table() { }
    #endregion

     #region << Finders >>
     /// <summary>
     /// Finds the first row in memory for a company, number and revision, or null if none matches.
     /// The filter is built from integers only, so no quoting is needed.
     /// </summary>
     public Document_Row FindCpyDocNumRev(int cpyId, int docNum, int docRev)
          {
          var rows = SelectDataRows("CPY_ID = " + cpyId.ToString() + " AND DOC_NUM = " + docNum.ToString() + " AND DOC_REV = " + docRev.ToString());
          if (rows.Length == 0) return null;
          return rows[0].ToSpRow() as Document_Row;
     }
     #endregion



    #region << Methods >>
    /// <summary>
    /// A four-byte all-zero DOC_LCK counts as no lock set by this edit. The original value is
    /// restored so the update does not clear a lock held in the database.
    /// </summary>
    protected override DbCommand BuildUpdateCommand(SP_DataRow row)
      {
      byte[] numArray = (byte[])((DataRow) row)["DOC_LCK"];
      if (numArray.Length == 4 && numArray[0] == 0 && numArray[1] == 0 && numArray[2] == 0 && numArray[3] == 0)
        {
        // The row's original version is read, so this relies on the row having been loaded from
        // the database rather than added.
        object columnValue = GetColumnValue((DataRow) row, "DOC_LCK", DataRowVersion.Original);
        ((DataRow) row)["DOC_LCK"] = columnValue;
        }
      return base.BuildUpdateCommand(row);
      }
    #endregion


    /// <summary>
    /// Définition d'une table.
    /// </summary>
    protected override void SetDescription()
      {
      // Nom de la table dans la DB.

      nomTable = "DOCUMENT";

      // DOC_ID is the key and is not in the insert list, so the database assigns it.
      sChampId = "DOC_ID";

      // S'il n'est pas un standard, ensuite chaque champ doit etre defini un à un.
      CreateColumn("DOC_NUM", "DOC_REV", "DOC_GUID", "DOC_NAM"
                   ,"DOC_NAM_ORIG", "DOC_ICON", "DOC_TYP", "DOC_SIZE", "DOC_AUTHOR"
                   , "DOC_DATC", "DOC_DATM", "DOC_DOC", "DOC_LCK"
                   , "DOC_SHA"
                   , "DOC_STATE");

      // Le ou les champs definissant la cle primaire.
      CreateKey("DOC_ID");

      // On peut selectionner les champs standards
      // Ceux suivant la convention .NET: Axxxxxx
      // Et champs commun à la plupart de nos tables.
      CreateStandardColumn("CPY_ID", "USER_LNK",  "DATE_CRT", "USER_CRT");
      }


    /// <summary>
    /// En fonction des champs de la ligne, on recherche le champ sur lequel va s'effectuer l'insert.
    /// </summary>
    /// <param name="row">Ligne concernée.</param>
    /// <returns>La commande requise.</returns>
    protected override DbCommand BuildInsertCommand(SP_DataRow  row)
      {
      // The base command is built first for its parameters; only its text is replaced below, so
      // every @ name in the new SQL must match one the base command made.
      DbCommand dbCommand = base.BuildInsertCommand(row);

      string sql;

      sql = "";

      sql += "    SET NOCOUNT ON" + Environment.NewLine;
      // Takes the application lock for documents before numbering, so two inserts cannot pick the
      // same number.
      sql += "    EXECUTE SP_BaseLock 'Document'" + Environment.NewLine;

      // A null DOC_NUM asks for a new number; a given one is kept, for example when adding a
      // revision of an existing document.
      sql += "IF @DOC_NUM IS NULL" + Environment.NewLine ;
      sql += "BEGIN" + Environment.NewLine;
      // Starts at row count plus one and steps up past numbers already used. With 10 rows and 11
      // taken, the loop gives 12. The table lock is held until the transaction ends.
      sql += "SELECT @NEW_DOC_NUM = ((SELECT COUNT(*) FROM dbo.Document WITH (tablockx, holdlock)) + 1)  " + Environment.NewLine;

      sql += "WHILE EXISTS(SELECT * FROM dbo.Document WHERE DOC_NUM =@NEW_DOC_NUM)" + Environment.NewLine;

      sql += "BEGIN" + Environment.NewLine;
      sql += "    SELECT @NEW_DOC_NUM = (@NEW_DOC_NUM + 1)" + Environment.NewLine;

      sql += "END" + Environment.NewLine;
      sql += "END" + Environment.NewLine;
      sql += "ELSE" + Environment.NewLine;
      sql += "BEGIN" + Environment.NewLine;

      // A given number is used as is, with no check that it is free.
      sql += "SELECT @NEW_DOC_NUM = @DOC_NUM" + Environment.NewLine;
      sql += "END" + Environment.NewLine;

      sql += "INSERT INTO [dbo].[DOCUMENT]" + Environment.NewLine;
      sql += "       ([DOC_NUM]" + Environment.NewLine;
      sql += "       ,[DOC_REV]" + Environment.NewLine;
      sql += "       ,[DOC_GUID]" + Environment.NewLine;
      sql += "       ,[DOC_NAM]" + Environment.NewLine;
      sql += "       ,[DOC_NAM_ORIG]" + Environment.NewLine;
      sql += "       ,[DOC_ICON]" + Environment.NewLine;
      sql += "       ,[DOC_TYP]" + Environment.NewLine;
      sql += "       ,[DOC_SIZE]" + Environment.NewLine;
      sql += "       ,[DOC_AUTHOR]" + Environment.NewLine;
      sql += "       ,[DOC_DATC]" + Environment.NewLine;
      sql += "       ,[DOC_DATM]" + Environment.NewLine;
      sql += "       ,[DOC_DOC]" + Environment.NewLine;
      sql += "       ,[DOC_LCK]" + Environment.NewLine;
      sql += "       ,[DOC_SHA]" + Environment.NewLine;
      sql += "       ,[DOC_STATE]" + Environment.NewLine;
      // SIVAULT is inserted from a parameter although it is not among the described columns, so
      // the base command must supply @SIVAULT.
      sql += "       ,[SIVAULT]" + Environment.NewLine;
      sql += "       ,[CPY_ID]" + Environment.NewLine;
      sql += "       ,[USER_LNK]" + Environment.NewLine;
      sql += "       ,[DATE_CRT]" + Environment.NewLine;
      sql += "       ,[USER_CRT])" + Environment.NewLine;

      sql += "VALUES (@NEW_DOC_NUM,@DOC_REV,@DOC_GUID,@DOC_NAM,@DOC_NAM_ORIG,@DOC_ICON,@DOC_TYP,@DOC_SIZE,@DOC_AUTHOR,@DOC_DATC" + Environment.NewLine;
      sql += "    ,@DOC_DATM,@DOC_DOC,@DOC_LCK,@DOC_SHA,@DOC_STATE,@SIVAULT,@CPY_ID,@USER_LNK,@DATE_CRT,@USER_CRT)" + Environment.NewLine;

      dbCommand.CommandText = sql;

        // A revision of 0 marks a new document, so its GUID is sent and read back from the
        // command.
        if (row.ToSpRow<Document_Row>().DOC_REV.ToInt32(0) == 0) { dbCommand.Parameters["@DOC_GUID"].Direction = ParameterDirection.InputOutput; }
        //recuperation du DOC_NUM
        System.Data.SqlClient.SqlParameter p = (System.Data.SqlClient.SqlParameter)dbCommand.CreateParameter();
      // Output parameter bound to DOC_NUM, so the number chosen on the server is written back into
      // the row after the insert.
      p.ParameterName = "@NEW_DOC_NUM";
      p.SqlDbType = SqlDbType.Int;
      p.Direction = ParameterDirection.Output;
      p.SourceColumn = "DOC_NUM";
      p.SourceVersion = DataRowVersion.Current;
      dbCommand.Parameters.Add(p);

     

      return dbCommand;
      }

      #region BO


    /// <summary>
    /// Appel la fonction de sauvegarde en tant que BO
    /// </summary>
    protected override void GoFactorySave()
      {
      Document_Factory.Save(this);
      }
    #endregion
    }
}
