using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using SmartXLS;


namespace ValvoNia.Base.Xls
{
    public class XlsDocument : IDisposable
    {
        #region Const.

        public const int NbSheet = 3;

        /// <summary>
        /// These sheet positions assume the workbook's first three sheets are results, variables
        /// and calculations, in that order.
        /// </summary>
        public const int TableResulIndex = 0;
        public const int TableVarIndex = 1;
        public const int TableCalcIndex = 2;

        public const string TableVarName = "VAR";

        #endregion

        #region Evenements

        public event XlsCellValueChangingEventHandler CellFormulaValueError;

        #endregion

        #region Membres privés

        private XlsTable[] m_tables;
        private WorkBook m_workBook;
        private bool m_isRead;
        private bool m_isDisposed;
        private Dictionary<XlsCellIndex, string> m_indexNamesDict;

        #endregion

        #region Accesseurs

        public XlsTable this[int sheetIndex]
        {
            get
            {
                // Out-of-range sheet indexes return null here, whereas TableResul, TableVar and
                // TableCalc index the array directly.
                if (sheetIndex >= 0 &&
                    sheetIndex < NbSheet)
                    return m_tables[sheetIndex];

                return null;
            }
        }

        public XlsTable TableResul
        {
            get { return m_tables[TableResulIndex]; }
        }

        public XlsTable TableVar
        {
            get { return m_tables[TableVarIndex]; }
        }

        public XlsTable TableCalc
        {
            get { return m_tables[TableCalcIndex]; }
        }

        internal WorkBook WorkBook
        {
            get { return m_workBook; }
        }

        /// <summary>
        /// Lecture/écriture de l'ancien flag de recalcul automatique du modèle. Type de propriété => Xls Model Header
        /// </summary>
        public bool RecalcAuto
        {
            get { return m_workBook.AutoCalc; }
            // Toggles automatic recalculation of the workbook. Reading or setting it before Read
            // dereferences a null workbook.
            set { m_workBook.AutoCalc = value; }
        }

        public bool IsRead
        {
            get { return m_isRead; }
        }

        public bool IsDisposed
        {
            get { return m_isDisposed; }
        }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur par défaut, initialise le document en l'état OFF
        /// </summary>
        public XlsDocument()
        {
            // Initialisation du document
            m_workBook = null;

            // Read only acts while this flag is false, so a second Read is ignored until Close
            // resets it.
            m_isRead = false;
        }

        #endregion

        #region Méthodes publiques

        /// <summary>
        /// Indique si le nom est présent
        /// </summary>
        /// <param name="rangeName"></param>
        /// <returns></returns>
        public bool HasName(string rangeName)
        {
            // The dictionary stays null until Read, so an unread document reports no names here
            // instead of failing.
            if (m_indexNamesDict?.Count > 0)
                return GetNames().Contains(rangeName);

            return false;
        }

        /// <summary>
        /// Recupère les noms du document
        /// </summary>
        /// <returns></returns>
        public string[] GetNames()
        {
            // Requires a prior Read, because the dictionary is only created in InitTables.
            return m_indexNamesDict.Values.ToArray();
        }

        /// <summary>
        /// Recupère le nom d'une cellule
        /// </summary>
        /// <param name="cellIndex"></param>
        /// <returns></returns>
        public string GetName(XlsCellIndex cellIndex)
        {
            if (m_indexNamesDict.ContainsKey(cellIndex))
                return m_indexNamesDict[cellIndex];

            // Cells without a defined name fall back to a sheet-qualified reference. The stored
            // row is zero-based, so 1 is added: sheet 0, column 0, row 0 gives "<sheet>!A1".
            return string.Format("{0}!{1}{2}",
                                 m_workBook.getSheetName(cellIndex.SheetIndex),
                                 ColumnFromNumber(cellIndex.ColumnIndex),
                                 cellIndex.RowIndex + 1);
        }

        #region Lecture et ecriture

        /// <summary>
        /// Lit un document Xls, et initialise les tables du document
        /// </summary>
        /// <param name="stream">Stream sur le document Xls</param>
        public void Read(Stream stream)
        {
            // Si le document est déjà en cours de lecture ou terminé
            if (!m_isRead)
            {
                // Initialisation du document
                m_workBook = new WorkBook();

                var previousTables = m_tables;

                try
                {
                    // Lecture du fichier dans l'object Workbook
                    m_workBook.read(stream);

                    // Initialisation des tables du document
                    InitTables();
                }
                catch
                {
                    ReleaseFailedRead(previousTables);
                    throw;
                }

                // Passage le flag isRead à true
                m_isRead = true;
            }
        }

        /// <summary>
        /// Lit un document Xls, et initialise les tables du document
        /// </summary>
        /// <param name="fileName">Path text du fichier</param>
        public void Read(string fileName)
        {
            // Si le document est déjà en cours de lecture ou terminé
            if (!m_isRead)
            {
                // Initialisation du document
                m_workBook = new WorkBook();

                var previousTables = m_tables;

                try
                {
                    // Lecture du fichier dans l'object Workbook
                    m_workBook.read(fileName);

                    // Initialisation des tables du document
                    InitTables();
                }
                catch
                {
                    ReleaseFailedRead(previousTables);
                    throw;
                }

                // Passage le flag isRead à true
                m_isRead = true;
            }
        }

        /// <summary>
        /// Ecriture du model excel sur disque
        /// </summary>
        /// <param name="stream">Stream où sauvegarder le model</param>
        public void Save(Stream stream)
        {
            // Si le modele à été initialisé
            if (m_isRead &&
                m_workBook != null)
                m_workBook.write(stream);
        }

        /// <summary>
        /// Fermeture du modele sans le sauvegarder
        /// </summary>
        public void Close()
        {
            // Si le document est initialisé
            if (m_isRead &&
                m_workBook != null)
            {
                // Bouclage sur les tables du document
                for (int i = 0; i < NbSheet; i++)
                {
                    // Désabonnement des évènements sur les tables
                    m_tables[i].CellFormulaValueError -= WorkBook_CellFormulaValueError;

                    // Fermeture de la table
                    m_tables[i].Dispose();
                }

                // Fermeture du document
                m_workBook.Dispose();

                // Resetting both fields lets the same instance be read again after Close.
                m_workBook = null;
                m_isRead = false;
            }
        }

        #endregion

        /// <summary>
        /// Permet de libérer les resources allouées par l'objet
        /// </summary>
        public void Dispose()
        {
            // Si le document n'est pas déjà détruit
            if (!m_isDisposed)
            {
                // Si le document est initialisé
                if (m_isRead)
                    Close();

                // After Dispose the table array is null, so the indexers can no longer be used.
                // Repeated calls do nothing because of m_isDisposed.
                m_tables = null;

                m_isDisposed = true;
            }
        }

        /// <summary>
        /// Recalcul du model
        /// </summary>
        public void Recalc()
        {
            // Recalcul du model
            m_workBook.recalc();
        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Libère le document et les tables créés par une lecture interrompue
        /// </summary>
        private void ReleaseFailedRead(XlsTable[] previousTables)
        {
            if (m_tables != null && m_tables != previousTables)
            {
                for (int i = 0; i < m_tables.Length; i++)
                {
                    if (m_tables[i] != null)
                    {
                        m_tables[i].CellFormulaValueError -= WorkBook_CellFormulaValueError;
                        m_tables[i].Dispose();
                    }
                }
            }

            m_workBook.Dispose();
            m_workBook = null;
        }

        /// <summary>
        /// Initilisation du tableau de tables
        /// </summary>
        private void InitTables()
        {
            XlsTable table;

            int sheetIndex;

            // Initialisation des index names
            m_indexNamesDict = new Dictionary<XlsCellIndex, string>();

            // Allocation des tables en fonction du nombre de sheet du model
            m_tables = new XlsTable[NbSheet];

            // Parcours des feuilles du modele
            for (sheetIndex = 0; sheetIndex < NbSheet; sheetIndex++)
            {
                // Création de la table de la feuille
                table = new XlsTable(this, sheetIndex);

                // Abonnement aux évènements sur les tables
                table.CellFormulaValueError += WorkBook_CellFormulaValueError;

                // Mise en lecture seule de la table des variables
                if (sheetIndex == TableVarIndex)
                    table.AllowEdit = false;

                // Initialisation de l'index courant
                m_tables[sheetIndex] = table;
            }

            int nameIndex;

            for (nameIndex = 0; nameIndex < m_workBook.DefinedNameCount; nameIndex++)
            {
                // Defined names are fetched with a one-based index, hence the +1 on the zero-based
                // loop counter.
                var name = m_workBook.getDefinedName(nameIndex + 1);

                var refName = m_workBook.getDefinedName(name);

                var range = m_workBook.getFormulaRange(refName);

                // Only ranges covering exactly one cell are mapped. Multi-cell names are left out
                // of the dictionary and of GetNames. When two names share a cell, the first one is kept.
                if (range.Row1 == range.Row2)
                    if (range.Col1 == range.Col2)
                        if (!m_indexNamesDict.ContainsKey(new XlsCellIndex(range.Sheet, range.Row1, range.Col1)))
                            m_indexNamesDict.Add(new XlsCellIndex(range.Sheet, range.Row1, range.Col1), name);
            }
        }

        /// <summary>
        /// Déclenche l'évènement de relai d'erreurs de calcul sur les cellules "Formule" des tables
        /// </summary>
        /// <param name="sender">Objet à l'origine de l'évènement</param>
        /// <param name="e">Evènement déclenché</param>
        private void WorkBook_CellFormulaValueError(object sender, XlsCellValueChangingEventArgs e)
        {
            // Redirection l'évènement
            OnCellFormulaValueError(e);
        }

        /// <summary>
        /// Déclenche l'évènement de relai d'erreurs de calcul sur les cellules "Formule" des tables
        /// </summary>
        /// <param name="e">Evènement déclenché</param>
        protected virtual void OnCellFormulaValueError(XlsCellValueChangingEventArgs e)
        {
            // Si l'évènement est abonné à des procédures
            if (CellFormulaValueError != null)
            {
                // Déclenchement de l'évènement
                CellFormulaValueError(this, e);
            }
            else
            {
                // Sinon bhérahvious par défaut
                // => Annulation des erreurs de calcul
                if (e != null)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Converts a zero-based column number to letters. For example, 0 gives "A", 25 gives "Z",
        /// and 26 gives "AA". Negative input gives an empty string.
        /// </summary>
        public static string ColumnFromNumber(int column)
        {
            char col;

            string cc = "";

            // Shifts to one-based numbering because the letters have no zero digit. For 26, cx is
            // 27, r is 0 and gives "A", then cx becomes 1 and gives another "A".
            decimal cx = column + 1;

            while (cx > 0)
            {
                var r = (cx - 1) % 26;

                col = (char)(r + 65);

                cc = col + cc;

                cx = (cx - (r + 1)) / 26;
            }

            return cc;
        }

        /// <summary>
        /// Inverse of ColumnFromNumber, so the result is zero-based. "AA" gives 1*26 + 1 - 1 = 26.
        /// An empty string gives -1. The input is upper-cased first so "aa" matches "AA".
        /// </summary>
        public static int NumberFromColumn(string column)
        {
            int r = 0;

            column = column.ToUpperInvariant();

            for (int i = column.Length - 1; i >= 0; i--)
            {
                var cc = (column[i] - 64);

                r += (cc * (int)Math.Pow(26, (column.Length - (i + 1))));
            }

            return r - 1;
        }

        #endregion
    }
}
