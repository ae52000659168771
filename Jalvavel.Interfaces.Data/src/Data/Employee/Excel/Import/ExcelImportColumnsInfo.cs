/*
 * Defines the employee column layout for Excel import on top of the ElnoRa base class. The
 * constructor registers fourteen keyed column entries, and seven properties give typed read and
 * write access to the first seven through GetColumnInfo and SetColumnInfo by key. The class is
 * marked Serializable, as is ImportOptions, which holds an instance of it.
 */
using System;
using ElnoRa;

namespace Jalvavel.Interfaces.Data.Employee.Excel.Import
{

    [Serializable]
    public class ExcelImportColumnsInfo : ElnoRa.ExcelImportColumnsInfo
    {
        #region Propriedades
        /// <summary>
        /// Each accessor's key string must exactly match a key passed to Add in the constructor, so
        /// renaming one side alone breaks the pairing.
        /// </summary>
        public ExcelImportColumnInfo IdColumnInfo
        {
            get { return GetColumnInfo("Id"); }
            set { SetColumnInfo("Id", value); }
        }

        public ExcelImportColumnInfo NameColumnInfo
        {
            get { return GetColumnInfo("Name"); }
            set { SetColumnInfo("Name", value); }
        }

        public ExcelImportColumnInfo FirstNameColumnInfo
        {
            get { return GetColumnInfo("FirstName"); }
            set { SetColumnInfo("FirstName", value); }
        }

        /// <summary>
        /// The property name and its key differ: this accessor reads and writes the
        /// "Identification" entry, not an "IdNumber" one.
        /// </summary>
        public ExcelImportColumnInfo IdNumberColumnInfo
        {
            get { return GetColumnInfo("Identification"); }
            set { SetColumnInfo("Identification", value); }
        }

        public ExcelImportColumnInfo DateInColumnInfo
        {
            get { return GetColumnInfo("DateIn"); }
            set { SetColumnInfo("DateIn", value); }
        }

        public ExcelImportColumnInfo DateOutColumnInfo
        {
            get { return GetColumnInfo("DateOut"); }
            set { SetColumnInfo("DateOut", value); }
        }

        public ExcelImportColumnInfo WorkstationListColumnInfo
        {
            get { return GetColumnInfo("WorkstationList"); }
            set { SetColumnInfo("WorkstationList", value); }
        }
        #endregion

        public ExcelImportColumnsInfo()
        {
            // The columns the import reads through the properties above (their texts and default columns chosen): the
            // registration number and the name are required, the others are read only when ImportColumn is set.
            Add(new ExcelImportColumnInfo("Id", "Matrícula", 0));
            Add(new ExcelImportColumnInfo("Name", "Nome", 1));
            // The first two entries use the overload without the trailing flag, and from here each
            // of the numbered entries passes false explicitly.
            Add(new ExcelImportColumnInfo("FirstName", "Primeiro nome", 2, false));
            Add(new ExcelImportColumnInfo("Identification", "Número do crachá", 3, false));
            Add(new ExcelImportColumnInfo("DateIn", "Data de admissão", 4, false));
            Add(new ExcelImportColumnInfo("DateOut", "Data de demissão", 5, false));
            Add(new ExcelImportColumnInfo("WorkstationList", "Postos de trabalho", 6, false));
            // The last seven entries use an overload with no column number and a flag set to true
            // or false, and this class gives them no typed property.
            Add(new ExcelImportColumnInfo("IdExtern", "Número identificador no sistema de origem", true));
            Add(new ExcelImportColumnInfo("KindOfWorkDayIn", "Jornada de Trabalho", true));
            Add(new ExcelImportColumnInfo("SupervisorName", "Nome imediato do colaborador", false));
            Add(new ExcelImportColumnInfo("CPF", "Número do CPF", false));
            Add(new ExcelImportColumnInfo("CostCenterNumber", "Número do Centro de Custo", false));
            Add(new ExcelImportColumnInfo("DateOfBirth", "Data Nascimento", false));
            Add(new ExcelImportColumnInfo("Nacionality", "Nacionalidade", false));
        }
    }
}
