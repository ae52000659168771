/*
 * Builds a sortable, bindable view that groups translation rows by their trimmed, normalized key
 * into one view row per key. Each view row holds one slot per language and, outside debug mode,
 * the matching user-translation rows. The factory loads translation rows ordered by key and
 * language, loads user rows unless in debug mode, and then constructs the table, which builds the
 * grouping right away. Registering with a database adds the underlying tables to it and subscribes
 * to its events: a cancel rebuilds the view, and a successful save reloads the translation
 * dictionary when translations are loaded.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using NormeLin.Base.Trad;
using NormeLin.Base.TradUser;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace NormeLin.Base.TradView
{
	public class TradView_Table : SortableBindingList<TradView_Row>
	{
		private Trad_Table _tradTableBase;
		private TradUser_Table _tradUserTableBase;
		private List<SP_Database>
		_listDataBase;

		internal
		TradView_Table(Trad_Table tradTable, TradUser_Table tradUserTable)
		{
			// Rows can be created through binding only in debug mode.
			AllowNew = Variables.IsModeDebug;
			_tradTableBase = tradTable;
			_tradUserTableBase = tradUserTable;
			_listDataBase = new();
			InitView();
		}
		public void AddToDataBase(SP_Database dataBase)
		{
			// The guard stops a database from receiving the tables twice or subscribing twice,
			// which would make one cancel rebuild the view twice.
			if (!_listDataBase.Contains(dataBase))
			{
				dataBase.Add(_tradTableBase);
				if (_tradUserTableBase != null)
				{
					dataBase.Add(_tradUserTableBase);
				}
				dataBase.AfterCancel += AfterCancel;
				dataBase.OnSaveOK += OnSaveOK;
				_listDataBase.Add(dataBase);
			}
		}
		public void RemoveFromDataBase(SP_Database dataBase)
		{
			if (_listDataBase.Contains(dataBase))
			{
				dataBase.Remove(_tradTableBase);
				if (_tradUserTableBase != null)
				{
					dataBase.Remove(_tradUserTableBase);
				}
				dataBase.OnSaveOK -= OnSaveOK;
				dataBase.AfterCancel -= AfterCancel;
				_listDataBase.Remove(dataBase);
			}
		}
		public Trad_Table GetTradTable()
		{
			return _tradTableBase;
		}
		public TradUser_Table GetTradUserTable()
		{
			return _tradUserTableBase;
		}
		protected override void OnAddingNew(AddingNewEventArgs e)
		{
            TradView_Row newRow = new();
			base.OnAddingNew(e);
			newRow.SetTradViewTable(this);
			e.NewObject = newRow;
		}
		protected override void RemoveItem(int index)
		{
			// Virtual rows, and rows without a language array, leave the translation table
			// untouched; otherwise every entry of the row's language array is passed to Remove.
			if (!this[index].IsVirtual() && (this[index].GetTradRowList() != null))
			{
				for (int langue = 0; langue < this[index].GetTradRowList().Length; langue++)
				{
					_tradTableBase.Remove(this[index].GetTradRowList()[langue]);
				}
			}
			this[index].Dispose();
			base.RemoveItem(index);
		}
        #region Private Method
        private void InitView()
		{
			// Change events are suspended so the rebuild does not notify once per row; the single
			// ResetBindings at the end refreshes bound controls.
			base.RaiseListChangedEvents = false;
			for (int i = 0; i < Count; i++)
			{
				this[i].Dispose();
			}
			Clear();
			Trad_Row[] currenteTradRow = new Trad_Row[Constants.NbLangue];
			TradUser_Row[] currenteTradUserRow = null;
			if (!Variables.IsModeDebug)
			{
				currenteTradUserRow = new TradUser_Row[Constants.NbLangue];
			}
			// Grouping depends on the key-then-language ordering. Rows accumulate until the next
			// row's key differs or the last row is reached. For example, K1/lang 0, K1/lang 1 and
			// K2/lang 0 yield two view rows: K1 with slots 0 and 1, and K2 with slot 0.
			for (int i = 0; i < _tradTableBase.Count; i++)
			{
				Trad_Row currentTrad = _tradTableBase[i];
				string currentTradKey = Traduction.ToUpperForTrad(currentTrad.TRAD_CLE.ToString().Trim());
				Trad_Row nextTrad = null;
				if (i < (_tradTableBase.Count - 1))
				{
					nextTrad = _tradTableBase[i + 1];
				}
				// TRAD_LANG is used directly as the slot index, so it must fall within 0 to
				// NbLangue-1.
				currenteTradRow[Convert.ToInt32(currentTrad.TRAD_LANG)] = currentTrad;
				if (!Variables.IsModeDebug)
				{
					currenteTradUserRow[Convert.ToInt32(currentTrad.TRAD_LANG)] = _tradUserTableBase.FindPrimaryKey(currentTrad.TRAD_LANG, currentTrad.TRAD_CLE);
				}
				if (nextTrad != null)
				{
					if (currentTradKey == Traduction.ToUpperForTrad(nextTrad.TRAD_CLE.ToString().Trim()))
					{
						continue;
					}
				}
				TradView_Row tradView_Row = null;
				if (currenteTradUserRow == null)
				{
					tradView_Row = new TradView_Row(currentTradKey, currenteTradRow);
				}
				else
				{
					tradView_Row = new TradView_Row(currentTradKey, currenteTradRow, currenteTradUserRow);
				}
				tradView_Row.SetTradViewTable(this);
				Add(tradView_Row);
				// New arrays give the next key empty slots instead of the previous key's
				// languages.
				currenteTradRow = new Trad_Row[Constants.NbLangue];
				if (!Variables.IsModeDebug)
				{
					currenteTradUserRow = new TradUser_Row[Constants.NbLangue];
				}
			}
			base.RaiseListChangedEvents = true;
			ResetBindings();
		}
		private void AfterCancel(object? objet, EventArgs eventArgs)
		{
			InitView();
		}
		private void OnSaveOK(object? objet, EventArgs eventArgs)
		{
			if (Traduction.IsLoad)
			{
				Trad_Factory.ChargeDictionnaireTrad();
			}
		}
        #endregion Private Method
    }
	public static
	class TradView_Factory
	{
		public static
		TradView_Table GetAll()
		{
			Trad_Table? tradTableBase = Trad_Factory.GetAllOrderByKeyLang();
			TradUser_Table? tradUserTable = null;
			if (!Variables.IsModeDebug)
			{
				tradUserTable = TradUser_Factory.GetAll();
			}
			// In debug mode the user table is null, so the view holds translations only and
			// database registration skips it.
			return new(tradTableBase, tradUserTable);
		}
	}
}
