/*
 * Reads and saves project types: the table fixes its name, key and columns in SetDescription, the
 * static factory loads rows through ConnexionManager.PlmMain into that table, and Save writes
 * through a static data adapter that each load replaces, so saving after another load uses that
 * later load's adapter. GetByNamOrCpyId assembles its query from optional name and company
 * filters, and new rows default to the current company.
 */
using NormeLin;
using NormeLin.Base.Messagerie;
using System;
using System.Data;
using System.Data.Common;

namespace NormeLin.Base.Project_Type
{
    public class Project_Type_Table : Table<Project_Type_Row>
    {
        /// <summary>
        /// Both constructors set sChampId, and SetDescription assigns it as well.
        /// </summary>
        public Project_Type_Table(SP_DataTable dt) : base(dt)
        {
            sChampId = ed.azm(98275);
        }

        public Project_Type_Table()
        {
            sChampId = ed.azm(98294);
        }

        protected override void SetDescription()
        {
            this.nomTable = ed.azm(98210);
            this.sChampId = ed.azm(98204);
            this.CreateColumn(ed.azm(98155), ed.azm(98162), ed.azm(98174), ed.azm(98122), ed.azm(98132));
            this.CreateKey(ed.azm(98204));
            this.CreateStandardColumn(ed.azm(98086), ed.azm(98091), ed.azm(98059), ed.azm(98067));
        }

        protected override void GoFactorySave()
        {
            Project_Type_Factory.Save(this);
        }
    }

    public static class Project_Type_Factory
    {
        #region Attributs
        private static DbDataAdapter dadUpdate;

        #endregion

        #region Méthodes portées
        /// <summary>
        /// Unlike the contact factory, these loads take no connection argument and always use
        /// ConnexionManager.PlmMain.
        /// </summary>
        public static Project_Type_Table GetAll()
        {
            return new Project_Type_Table(ConnexionManager.PlmMain.GetSPAll(ed.azm(97450), ref dadUpdate));
        }

        public static Project_Type_Table GetById(int iIdProjectType)
        {
            return new Project_Type_Table(ConnexionManager.PlmMain.GetSPById(ed.azm(96447), ed.azm(96406), iIdProjectType, ref dadUpdate));
        }

        public static Project_Type_Table GetByNamOrCpyId(string COM_TYP_NAM = null, int CPY_ID = -1)
        {
            SP_DataTable tbl = null;

            try
            {
                // Each flag is 0 when its filter applies (name non-empty, CPY_ID above zero) and 1
                // when it is skipped, so the default arguments skip both filters.
                int nNamNotNullOrEmpty = string.IsNullOrEmpty(COM_TYP_NAM) ? 1 : 0;
                int nCpyIdPositif = CPY_ID > 0 ? 0 : 1;

                string sSql = ed.azm(96413) + Environment.NewLine;
                sSql += ed.azm(96261) + Environment.NewLine;
                sSql += ed.azm(96280) + Environment.NewLine;
                // Only the case with both filters goes to the else branch. Example: COM_TYP_NAM
                // null and CPY_ID 7 give flags 1 and 0, so this branch appends the shared segment
                // and then the CPY_ID segment; with neither filter only the shared segment is
                // appended and no parameter is bound.
                if (!((nNamNotNullOrEmpty == 0) && (nCpyIdPositif == 0)))
                {
                    sSql += ed.azm(96762) + Environment.NewLine;
                    if (nNamNotNullOrEmpty == 0)
                    {
                        // Appended without a line break, so a following CPY_ID segment continues
                        // on the same line.
                        sSql += ed.azm(96550);
                    }

                    if (nCpyIdPositif == 0)
                    {
                        sSql += ed.azm(96522) + Environment.NewLine;
                    }
                }
                else
                {
                    sSql += ed.azm(96762) + Environment.NewLine;

                    if (nNamNotNullOrEmpty == 0)
                    {
                        sSql += ed.azm(96709) + Environment.NewLine;
                    }

                    if (nCpyIdPositif == 0)
                    {
                        sSql += ed.azm(96673);
                    }
                }

                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sSql);

                // Parameters are bound for exactly the filters whose flag is 0, matching the
                // segments added above.
                if (nNamNotNullOrEmpty == 0)
                {
                    ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(96537), DbType.String, COM_TYP_NAM);
                }
                if (nCpyIdPositif == 0)
                {
                    ConnexionManager.PlmMain.AddParameter(cmd, ed.azm(165578), DbType.Int32, CPY_ID);
                }

                // Assigns the shared adapter directly, so a later Save uses this query's adapter.
                dadUpdate = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref tbl);

                return new Project_Type_Table(tbl);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Builds query text only and runs nothing; the company id is appended as its decimal text
        /// at the very end rather than bound as a parameter, so 42 ends the text with 42.
        /// </summary>
        public static string sRequeteIdNamProjectTypeForCompany(int iIdCompany)
        {
            return ed.azm(165565) + Environment.NewLine
                + ed.azm(172008) + Environment.NewLine
                + ed.azm(171974) + Environment.NewLine
                + ed.azm(171988) + Environment.NewLine
                + ed.azm(171999) + Environment.NewLine
                + ed.azm(171954) + Environment.NewLine
                + ed.azm(171912)
                + iIdCompany.ToString()
                ;
        }

        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll(ed.azm(171900));
        }

        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount(ed.azm(171832));
        }

        public static void Save(Project_Type_Table tblProjectType)
        {
            ConnexionManager.PlmMain.SaveTable(dadUpdate, tblProjectType);
        }
        #endregion
    }

    public class Project_Type_Row : Row
    {
        #region Accesseurs

        public object COM_TYP_ID
        {
            get
            {
                return this[ed.azm(171781)];
            }
            set
            {
                this[ed.azm(171807)] = value;
            }
        }

        public object CPY_ID
        {
            get
            {
                return this[ed.azm(170380)];
            }
            set
            {
                this[ed.azm(170391)] = value;
            }
        }

        public object COM_TYP_NAM
        {
            get
            {
                return this[ed.azm(170398)];
            }
            set
            {
                this[ed.azm(170346)] = value;
            }
        }

        public object COM_TYP_DES
        {
            get
            {
                return this[ed.azm(170358)];
            }
            set
            {
                this[ed.azm(170306)] = value;
            }
        }

        public object COM_TYP_DRILL
        {
            get
            {
                return this[ed.azm(170318)];
            }
            set
            {
                this[ed.azm(170328)] = value;
            }
        }

        public object COM_TYP_PUNCH
        {
            get
            {
                return this[ed.azm(170282)];
            }
            set
            {
                this[ed.azm(170292)] = value;
            }
        }

        #endregion Accesseurs

        #region Constructeur

        public Project_Type_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public Project_Type_Row(DataTable dt) : base(dt)
        {
        }

        #endregion Constructeur

        #region Valeurs par défaut

        /// <summary>
        /// Base defaults run first, then the company comes from ValvoNia.Base.CurrentCompany.ID and
        /// COM_TYP_PUNCH and COM_TYP_DRILL are set to 1, overriding any base value for those three.
        /// </summary>
        public override void SetDefaultValue()
        {
            base.SetDefaultValue();

            this.CPY_ID = ValvoNia.Base.CurrentCompany.ID;
            this.COM_TYP_PUNCH = 1;
            this.COM_TYP_DRILL = 1;
        }

        #endregion Valeurs par défaut
    }
}
