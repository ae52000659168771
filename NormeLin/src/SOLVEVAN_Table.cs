using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient ;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Collections;

namespace NormeLin
{
	/// <summary>
	/// Interface SOLVEVAN_Table
	/// </summary>
	public interface SOLVEVAN_Table : GridTable
    {
        /// <summary>
        /// Evénement de modification d'une colonne d'une ligne
        /// </summary>
        event DataColumnChangeEventHandler RowDataColumnChange;

        /// <summary>
        /// Evénement de modification d'une ligne
        /// </summary>
        event DataRowChangeEventHandler DataRowChange;

        /// <summary>
        /// Evénement de mise à jour d'une ligne
        /// </summary>
        event EventHandler RowUpdated;

		/// <summary>
		/// Indique si la table a été modifiée
		/// </summary>
		bool IsRejectChanges { get; }

        /// <summary>
        /// Nom de la table
        /// </summary>
        string TableName { get;}

        /// <summary>
        /// 
        /// </summary>
        ConnectionFlavorBase ConnectionObject
        { get; set; }

        /// <summary>
        /// 
        /// </summary>
        SortableBindingList<DbRowCommand> DbRowCommandExecAfterCollection
        { get; }

        /// <summary>
        /// 
        /// </summary>
        SortableBindingList<DbRowCommand> DbRowCommandExecBeforeCollection
        { get; }

        /// <summary>
        /// Obtient la base de données
        /// </summary>
        SP_Database Database { get; set; }

        /// <summary>
        /// ChampId
        /// </summary>
        string ChampId { get; }

		/// <summary>
		/// Filter
		/// </summary>
		string Filter { get; set; }

        /// <summary>
        /// Liste Key Column
        /// </summary>
        List<string> BradavanKeyColumns { get; }

        /// <summary>
        /// Liste des Columns
        /// </summary>
        List<string> BradavanStdColumns { get; }

        /// <summary>
        /// Liste des Columns
        /// </summary>
        List<string> BradavanColumns { get; }

        /// <summary>
        /// 
        /// </summary>
        List<string> BradavanHistoColumns { get; }

        /// <summary>
        /// 
        /// </summary>
        SP_DataTable HistoDataTable { get; }

		/// <summary>
		/// Défini les clef primaire dans une table
		/// </summary>
		/// <param name="sBradavanNomChamp"></param>
		void SetPrimaryKey(params string[] sBradavanNomChamp);

		/// <summary>
		/// Sauvegarde en DB l'ensemble des Rows présent dans la table
		/// </summary>
		void DeleteSave(ConnectionFlavorBase cnxObject = null);

		/// <summary>
		/// Sauvegarde en DB l'ensemble des Rows présent dans la table
		/// </summary>
		void DeleteSave(DataRelation selfRelation , ConnectionFlavorBase cnxObject = null);

		/// <summary>
		/// Rapelle de rejectChanges
		/// </summary>
		void RejectChanges();

		/// <summary>
		/// 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void TableRowUpdated(object sender, System.Data.Common.RowUpdatedEventArgs e);

		/// <summary>
		/// Event appelé sur update de row
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void TableRowUpdating(object sender, System.Data.Common.RowUpdatingEventArgs e);

		/// <summary>
		/// 
		/// </summary>
		void BeginSave();

		/// <summary>
		/// 
		/// </summary>
		void EndSave();

		/// <summary>
		/// Cherche l'ensemble des Item save en AfterCollection
		/// </summary>
		/// <param name="invoker"></param>
		/// <param name="cnxObject"></param>
        void FactorySave(IDataBaseInvoker invoker, ConnectionFlavorBase cnxObject = null);

		/// <summary>
		/// Cherche l'ensemble des Item save en AfterCollection
		/// </summary>
        void FactorySave() ;

        /// <summary>
        /// Cherche l'ensemble des Item en selfRelation et save en AfterCollection
        /// </summary>
        /// <param name="selfRelation"></param>
        /// <param name="invoker"></param>
        /// <param name="cnxObject"></param>
        void FactorySave(System.Data.DataRelation selfRelation, IDataBaseInvoker invoker, ConnectionFlavorBase cnxObject = null);

        /// <summary>
        /// Cherche l'ensemble des Item en selfRelation et save en AfterCollection
        /// </summary>
        /// <param name="selfRelation"></param>
        void FactorySave(System.Data.DataRelation selfRelation);

        /// <summary>
        /// Cherche l'ensemble des Item en selfRelation et save en AfterCollection
        /// </summary>
        /// <param name="bAcceptChanges"></param>
        void FactorySave(bool bAcceptChanges) ;

        /// <summary>
		/// Retourne la table telle qu'enregistrée
		/// </summary>
		/// <returns></returns>
		SP_DataTable GetTable();

        /// <summary>
        /// Obtient la table des changements
        /// </summary>
        /// <returns></returns>
        DataTable GetTableChanges();
        /// <summary>
        /// Défini la table telle qu'enregistrée
        /// </summary>
        /// <param name="tb"></param>
        void SetTable(SP_DataTable tb);

        /// <summary>
        /// Permet de valider les changements dans la table
        /// </summary>
        void AcceptChanges();

        /// <summary>
        /// 
        /// </summary>
        void CancelDataTableChanges();

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        bool GetRaisePropertyChanged();

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        bool GetRaiseDataColumnChanged();

        /// <summary>
        /// 
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        bool IsFilterProperty(string propertyName);

        /// <summary>
        /// 
        /// </summary>
        void DoFilterAndSort();

        /// <summary>
        /// 
        /// </summary>
        /// <param name="value"></param>
        void SetIgnoreDelete(bool value);

        /// <summary>
        /// Retourne true si la valeur de la colonne à changée.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="columName"></param>
        /// <returns></returns>
        bool IsFieldUpdate(System.Data.DataRow row, string columName);
        
        /// <summary>
        /// Recherche d'un objet par sa clef primaire.
        /// </summary>
        Row FindPrimaryKey(params object[] Val);
        
        /// <summary>
        /// Suppression logique de l'index row    
        /// </summary>
        bool Remove(Row row);
        
        /// <summary>
        /// Suppression logique du row
        /// </summary>
        /// <param name="row"></param>
        void RemoveRow(Row row);

        /// <summary>
        /// Ajout d'un  nouveau Row.
        /// </summary>
        /// <param name="row"></param>
        void NewRow(Row row);

        /// <summary>
        /// Ajout d'un nouveau Row.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="bAddInTable"></param>
        void NewRow(Row row, bool bAddInTable);

        /// <summary>
        /// Ajout d'un nouveau Row.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="bAddInTable"></param>
        /// <param name="index"></param>
        void NewRow(Row row, bool bAddInTable, int index);

        /// <summary>
        /// Retourne si le row est contenu dans la collection.
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        bool Contains(Row row);

        /// <summary>
        /// Vide la collection de Rows
        /// </summary>
        void Clear();

        /// <summary>
        /// Returns the underlying DataRow objects rather than Row wrappers.
        /// </summary>
        DataRow[] SelectDataRows();

        /// <summary>
        /// Filter syntax is that of DataTable.Select expressions.
        /// </summary>
        DataRow[] SelectDataRows(string filterExpression);

        /// <summary>
        /// Sort uses DataTable.Select syntax, column names with optional ASC or DESC.
        /// </summary>
        DataRow[] SelectDataRows(string filterExpression, string sort);

        /// <summary>
        /// recordStates chooses which row versions match, e.g. Deleted rows that no default
        /// selection returns.
        /// </summary>
        DataRow[] SelectDataRows(string filterExpression, string sort, DataViewRowState recordStates);

        /// <summary>
        /// Builds an index over the given fields for repeated lookups on those columns.
        /// </summary>
        IndexTable AddIndex(params string[] fields);

        /// <summary>
        /// Vérifie l'utilisation de row.
        /// </summary>
        /// <param name="bradavan"></param>
        void IntegrityCheck(TableListByConnection bradavan);

        /// <summary>
        /// Revert connection in tables
        /// </summary>
        void RevertConnection();
    }
}
