/*
 * Presents one translation key as a single row whose language properties read and write
 * per-language translation rows, held in arrays indexed by (int)Langue. Each language has a base
 * Trad_Row and may have a user TradUser_Row. A row built with no arguments stays virtual until KEY
 * is assigned in debug mode; ValidRow then creates one base row per language in the owning table,
 * which must first be attached through SetTradViewTable. In debug mode the language properties
 * read and write the base rows. Otherwise reads prefer the user row, and writes create or update
 * user rows. Change events from the underlying rows are raised again as PropertyChanged under the
 * language property's name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Trad;
using NormeLin.Base.TradUser;

namespace NormeLin.Base.TradView;

public class TradView_Row : IReadOnlyPropertyObject, INotifyPropertyChanged, IDisposable
{
    /// <summary>
    /// Owning view table, assigned by SetTradViewTable; ValidRow and the release-mode language
    /// setter reach the translation and user tables through it.
    /// </summary>
    private TradView_Table _tradViewTable;
    /// <summary>
    /// Base rows indexed by (int)Langue; ValidRow fills Constants.NbLangue entries, while rows
    /// passed to the constructor may contain nulls.
    /// </summary>
    private Trad_Row[] _tradRowList;
    /// <summary>
    /// User rows with the same indexing; stays null when the two-argument constructor or ValidRow
    /// is used, yet the release-mode getter and setter index into it directly.
    /// </summary>
    private TradUser_Row[] _tradUserRowList;
    private object _KEY = string.Empty;
    private bool _MOBILE;
    private string _KEY_FE = string.Empty;
    /// <summary>
    /// Starts true and is cleared only at the end of the full constructor or ValidRow; every setter
    /// and the getter check it first.
    /// </summary>
    private bool _IS_VIRTUAL = true;
    /// <summary>
    /// Backing delegate for the custom event accessors below; OnPropertyChanged reads it.
    /// </summary>
    private PropertyChangedEventHandler _PropertyChanged;

    public object USER_DIC
    {
        // Returns a status string: "Loaded" as soon as any user row entry is non-null, and "Not
        // Loaded" both for a null array and for an array whose entries are all null.
        get
        {
            if (_tradUserRowList != null)
            {
                for (var i = 0; i < _tradUserRowList.Length; i++)
                    if (_tradUserRowList[i] != null)
                        return ("USER_DIC Loaded");

                return ("USER_DIC Is Not Loaded");
            }

            return ("USER_DIC Is Not Loaded");
        }
    }

    public object KEY
    {
        get => _KEY;
        // Acts only on a virtual row in debug mode, and turns it into a real row. For example, "
        // abc " is trimmed and passed through ToUpperForTrad, must be 1 to 50 characters long, and
        // must not already exist in the translation table before ValidRow runs; every rejection
        // returns silently.
        set
        {
            #region Restrictions

            if (!_IS_VIRTUAL)
                return;
            if (!Variables.IsModeDebug)
                return;
            if (value == null || value == DBNull.Value)
                return;

            #endregion

            string Value = null;

            #region Conversion

            Value = value.ToString().Trim();
            Value = Traduction.ToUpperForTrad(Value);

            #endregion

            #region Restrictions

            if (string.IsNullOrEmpty(Value))
                return;

            if (Value.Length > 50)
                return;

            #endregion

            #region Restrictions

            // Rejects duplicate keys by looking the converted value up in the underlying
            // translation table.
            if (GetTradViewTable().GetTradTable().Find(Value) != null)
                return;

            #endregion

            #region Ligne Redéfinie

            ValidRow(Value);

            #endregion
        }
    }

    public object KEY_FE
    {
        get => _KEY_FE;
        // Acts only on a real row in debug mode. Null or DBNull becomes an empty string, and the
        // value is trimmed and upper-cased. An unchanged value or one refused by
        // Trad_Table.CleFeValid is ignored, and the reason is discarded.
        set
        {
            #region Mode Virtuel

            if (_IS_VIRTUAL)
                return;

            #endregion

            #region Mode Debug

            if (!Variables.IsModeDebug)
                return;

            #endregion

            #region Conversion DbNull

            if (value == null || value == DBNull.Value)
                value = string.Empty;

            #endregion

            #region Conversion

            var Cle_FE = value.ToString().Trim().ToUpper();

            #endregion

            #region Restrictions

            if (_KEY_FE == Cle_FE)
                return;

            #endregion

            #region Restrictions

            if (!Trad_Table.CleFeValid(Cle_FE, out var reason)) return;

            #endregion

            #region Modification

            // Writes the same value into every language row so they stay consistent; the
            // constructor later reads it back from the first row that has one.
            foreach (var tradRow in _tradRowList)
                tradRow.TRAD_CLE_FE = Cle_FE;

            _KEY_FE = Cle_FE;
            OnPropertyChanged(nameof(KEY_FE));

            #endregion
        }
    }

    public object MOBILE
    {
        // Exposed as 1 or 0 rather than bool, matching the integer stored in TRAD_MOBILE.
        get
        {
            if (_MOBILE)
                return 1;
            return 0;
        }
        set
        {
            #region Mode Virtuel

            if (_IS_VIRTUAL)
                return;

            #endregion

            #region Mode Debug

            if (!Variables.IsModeDebug)
                return;

            #endregion

            #region Conversion DbNull

            if (value == null || value == DBNull.Value)
                value = 0;

            #endregion

            #region Conversion

            // Only a value convertible to the integer 1 gives true: "1" and 1 give true, 2 gives
            // false, and "yes" makes Convert throw, which the catch turns into false.
            var Mobile = false;
            if (value != DBNull.Value && value != null)
                try
                {
                    if (Convert.ToInt32(value) == 1)
                        Mobile = true;
                }
                catch
                {
                    Mobile = false;
                }

            #endregion

            #region Restrictions

            // Writes to the rows and raises the event only when the flag actually changes.
            if (_MOBILE != Mobile)
            {
                foreach (var tradRow in _tradRowList)
                    tradRow.TRAD_MOBILE = Mobile ? 1 : 0;

                _MOBILE = Mobile;
                OnPropertyChanged(nameof(MOBILE));
            }

            #endregion
        }
    }

    /// <summary>
    /// Each language property delegates to the indexer. The property names equal the Langue member
    /// names, which lets the row-change handlers raise events using Langue.ToString().
    /// </summary>
    public object ALLEMAND
    {
        get => this[Langue.ALLEMAND];
        set => this[Langue.ALLEMAND] = value;
    }

    public object ANGLAIS
    {
        get => this[Langue.ANGLAIS];
        set => this[Langue.ANGLAIS] = value;
    }

    public object ANGLAIS_US
    {
        get => this[Langue.ANGLAIS_US];
        set => this[Langue.ANGLAIS_US] = value;
    }

    public object ESPAGNOL
    {
        get => this[Langue.ESPAGNOL];
        set => this[Langue.ESPAGNOL] = value;
    }

    public object FRANCAIS
    {
        get => this[Langue.FRANCAIS];
        set => this[Langue.FRANCAIS] = value;
    }

    public object HOLLANDAIS
    {
        get => this[Langue.HOLLANDAIS];
        set => this[Langue.HOLLANDAIS] = value;
    }

    public object ITALIEN
    {
        get => this[Langue.ITALIEN];
        set => this[Langue.ITALIEN] = value;
    }

    public object PORTUGAIS
    {
        get => this[Langue.PORTUGAIS];
        set => this[Langue.PORTUGAIS] = value;
    }

    public object RUSSE
    {
        get => this[Langue.RUSSE];
        set => this[Langue.RUSSE] = value;
    }

    public object CHINOIS
    {
        get => this[Langue.CHINOIS];
        set => this[Langue.CHINOIS] = value;
    }

    public object POLONAIS
    {
        get => this[Langue.POLONAIS];
        set => this[Langue.POLONAIS] = value;
    }

    public object COREEN
    {
        get => this[Langue.COREEN];
        set => this[Langue.COREEN] = value;
    }

    public object TURQUE
    {
        get => this[Langue.TURQUE];
        set => this[Langue.TURQUE] = value;
    }

    public object JAPONAIS
    {
        get => this[Langue.JAPONAIS];
        set => this[Langue.JAPONAIS] = value;
    }

    public object CHINOIS_TRADITION
    {
        get => this[Langue.CHINOIS_TRADITION];
        set => this[Langue.CHINOIS_TRADITION] = value;
    }

    public object SLOVAQUE
    {
        get => this[Langue.SLOVAQUE];
        set => this[Langue.SLOVAQUE] = value;
    }

    public object this[Langue Langue]
    {
        // A virtual row always yields DBNull. In debug mode only the base row's TRAD_MESS is read.
        // Otherwise the user row's TRUS_MESS wins when present and the base message is the
        // fallback; a missing row yields DBNull.
        get
        {
            if (_IS_VIRTUAL)
                return DBNull.Value;
            #region Debug

            if (Variables.IsModeDebug)
            {
                var TradRow = _tradRowList[(int)Langue];

                if (TradRow != null)
                    return TradRow.TRAD_MESS;

                return DBNull.Value;
            }

            #endregion

            #region Release

            var TradUserRow = _tradUserRowList[(int)Langue];
            if (TradUserRow != null)
                return TradUserRow.TRUS_MESS;

            {
                var TradRow = _tradRowList[(int)Langue];

                if (TradRow != null)
                    return TradRow.TRAD_MESS;

                return DBNull.Value;
            }

            #endregion
        }
        set
        {
            #region Restriction - 00

            // Accepts only a non-null, non-DBNull value whose text is 1 to 160 characters long;
            // anything else, such as a 200-character string, is ignored without error. Length is
            // measured before trimming, so "   " passes and is stored as an empty string.
            var restriction = false;

            if (value != DBNull.Value && value != null)
                try
                {
                    var messageString = value.ToString();
                    if (messageString?.Length > 0 && messageString.Length <= 160) restriction = true;
                }
                catch
                {
                    restriction = false;
                }

            #endregion

            #region Restriction - 01

            if (!restriction)
                return;

            #endregion

            #region Restriction - 02

            #region Debug

            // In debug mode the base row is overwritten and TRAD_BOO_MESS is set to 1, which
            // IsTrad reads as translated. A missing base row for that language throws.
            if (!_IS_VIRTUAL)
                if (Variables.IsModeDebug)
                {
                    #region Restrictions

                    var TradRow = _tradRowList[(int)Langue];

                    if (TradRow == null)
                        throw new InvalidOperationException(
                            "All Languages are not valid.\r\nRedifinition of the Current Language is impossible.");

                    #endregion

                    #region Modification

                    TradRow.TRAD_MESS = value.ToString().Trim();
                    TradRow.TRAD_BOO_MESS = 1;

                    #endregion
                }

            #endregion

            #region Release

            // Outside debug mode the base rows are never touched. The first write for a language
            // creates a user row, and later writes update TRUS_MESS.
            if (!_IS_VIRTUAL)
                if (!Variables.IsModeDebug)
                {
                    #region Propagation

                    if (_tradUserRowList[(int)Langue] == null)
                    {
                        #region Création de la TradUserRow

                        #region Initialisation

                        // Built against the user table's DataTable, filled with language, key and
                        // message, and stored in the array before subscribing and before NewRow
                        // adds it to the table.
                        var TradUserRow =
                            new TradUser_Row(GetTradViewTable().GetTradUserTable().GetTable());

                        #endregion

                        #region Attribution du Langage

                        TradUserRow.TRUS_LANG = (int)Langue;

                        #endregion

                        #region Attribution de la clé

                        TradUserRow.TRUS_CLE = _KEY;

                        #endregion

                        #region Attribution du Message

                        TradUserRow.TRUS_MESS = value.ToString().Trim();

                        #endregion

                        #region Mise à jour du tableau des lignes

                        _tradUserRowList[(int)Langue] = TradUserRow;

                        #endregion

                        #region Event Handler associé au nouveau PropertyChanged

                        // Subscribing lets later edits of this user row surface as the matching
                        // language property change.
                        _tradUserRowList[(int)Langue].PropertyChanged += TradViewRowUserProrepyChanged;

                        #endregion

                        #region Ajout de la TradUserRow dans la table

                        GetTradViewTable().GetTradUserTable().NewRow(TradUserRow);

                        #endregion

                        #endregion
                    }
                    else
                    {
                        #region Modification de la TradUserRow

                        _tradUserRowList[(int)Langue].TRUS_MESS = value.ToString().Trim();

                        #endregion
                    }

                    #endregion
                }

            #endregion

            #endregion
        }
    }


    public event PropertyChangedEventHandler PropertyChanged
    {
        // Lock-free add: combines against a snapshot and retries when another thread replaced the
        // delegate between the read and the CompareExchange.
        add
        {
            var LocalPropertyChanged = _PropertyChanged;
            PropertyChangedEventHandler original, combined;
            do
            {
                original = LocalPropertyChanged;
                combined = (PropertyChangedEventHandler)Delegate.Combine(original, value);
                LocalPropertyChanged = Interlocked.CompareExchange(ref _PropertyChanged, combined, original);
            } while (LocalPropertyChanged != original);
        }
        remove
        {
            // Same compare-and-retry loop as add, using Delegate.Remove.
            var LocalPropertyChanged = _PropertyChanged;
            PropertyChangedEventHandler original, reduced;
            do
            {
                original = LocalPropertyChanged;
                reduced = (PropertyChangedEventHandler)Delegate.Remove(original, value);
                LocalPropertyChanged = Interlocked.CompareExchange(ref _PropertyChanged, reduced, original);
            } while (LocalPropertyChanged != original);
        }
    }


    /// <summary>
    /// The base constructor runs first, so the base rows are attached and subscribed before the
    /// user rows are.
    /// </summary>
    public TradView_Row(string Key, Trad_Row[] tradRowList, TradUser_Row[] tradUserRowList)
        : this(Key, tradRowList)
    {
        _tradUserRowList = tradUserRowList;
        TradUserRowListPropertyChanged();
    }

    /// <summary>
    /// The row stays flagged virtual while its fields are derived from tradRowList, which must be
    /// non-null.
    /// </summary>
    public TradView_Row(string Key, Trad_Row[] tradRowList)
    {
        #region Restrictions - 00

        _KEY_FE = string.Empty;
        _IS_VIRTUAL = true;

        #endregion

        #region Restrictions - 01

        _tradRowList = tradRowList;
        _KEY = Key;

        #endregion

        #region Restrictions - 02

        // KEY_FE comes from the first row whose TRAD_CLE_FE is neither null nor DBNull; when no
        // row matches, ?. yields null and the next line substitutes an empty string.
        _KEY_FE = tradRowList.FirstOrDefault(i => i.TRAD_CLE_FE != null && i.TRAD_CLE_FE != DBNull.Value)
            ?.TRAD_CLE_FE.ToStringValue(string.Empty);
        if (_KEY_FE == null) _KEY_FE = string.Empty;

        #endregion

        #region Restrictions - 03

        // MOBILE is true when any row holds 1. For example, rows with 0, 1 and 0 give true.
        _MOBILE = tradRowList.FirstOrDefault(i =>
            i.TRAD_MOBILE != null && i.TRAD_MOBILE != DBNull.Value && Convert.ToInt32(i.TRAD_MOBILE) == 1) != null;

        #endregion

        #region Restrictions - 04

        _IS_VIRTUAL = false;

        #endregion

        #region Restrictions - 05

        // Subscribes only after the flag is cleared, so relayed events describe a real row.
        TradViewRowListPropertyChanged();

        #endregion
    }

    /// <summary>
    /// Virtual placeholder with no row arrays: its getter returns DBNull, IsTrad returns true, and
    /// only CHECK_PROPERTY_CHANGED is editable.
    /// </summary>
    public TradView_Row()
    {
        _IS_VIRTUAL = true;
    }

    /// <summary>
    /// Replaces the base row array with one new row per language. Each row has the key as both key
    /// and message, TRAD_BOO_MESS 0 (untranslated), an empty KEY_FE and MOBILE 0, and is added to
    /// the translation table and subscribed. No user row array is created here.
    /// </summary>
    public void ValidRow(string key)
    {
        #region Restrictions - 00

        _KEY = key;

        #endregion

        #region Restrictions - 01

        #region Initialisation

        _tradRowList = new Trad_Row[Constants.NbLangue];

        #endregion

        #region Initialisation

        for (var i = 0; i < Constants.NbLangue; i++)
        {
            #region Initialisation

            var TradRow = new Trad_Row(GetTradViewTable().GetTradTable().GetTable());

            #endregion

            #region Attribution de la clé

            TradRow.TRAD_CLE = key;

            #endregion

            #region Attribution du cle_fe

            TradRow.TRAD_CLE_FE = string.Empty;

            #endregion

            #region Attribution de la convertibilité du message

            TradRow.TRAD_MOBILE = 0;

            #endregion

            #region Attribution du type de message

            TradRow.TRAD_BOO_MESS = 0;

            #endregion

            #region Attribution du language

            TradRow.TRAD_LANG = i;

            #endregion

            #region Attribution du type de message

            TradRow.TRAD_BOO_MESS = 0;

            #endregion

            #region Attribution du Message

            TradRow.TRAD_MESS = key;

            #endregion

            #region Ajout de la ligne à la table

            GetTradViewTable().GetTradTable().NewRow(TradRow);

            #endregion

            #region Mise à jour de la valeur

            _tradRowList[i] = TradRow;

            #endregion

            #region Attribution du Changement de la valeur

            _tradRowList[i].PropertyChanged += TradViewRowProrepyChanged;

            #endregion
        }

        #endregion

        #endregion

        #region Restrictions

        _IS_VIRTUAL = false;

        #endregion

        #region Propagation de la modification - 00

        // Raises an event for every public property, since every value changed when the row left
        // virtual mode.
        OnPropertyChanged();

        #endregion
    }

    public TradView_Table GetTradViewTable()
    {
        return _tradViewTable;
    }

    public bool IsVirtual()
    {
        return _IS_VIRTUAL;
    }

    /// <summary>
    /// Case-insensitive and trimmed, so "  anglais " resolves to Langue.ANGLAIS; an unknown name
    /// makes Enum.Parse throw ArgumentException.
    /// </summary>
    public bool IsTrad(string languageName)
    {
        return IsTrad((Langue)Enum.Parse(typeof(Langue), languageName.Trim(), true));
    }

    /// <summary>
    /// A virtual row counts as translated. A real row is translated when its base row has
    /// TRAD_BOO_MESS 1; otherwise the result is true only outside debug mode, so in release every
    /// row counts as translated.
    /// </summary>
    public bool IsTrad(Langue Langue)
    {
        if (_IS_VIRTUAL == false)
        {
            #region Condition Normale

            if (_tradRowList[(int)Langue] != null && Convert.ToInt32(_tradRowList[(int)Langue].TRAD_BOO_MESS) == 1)
                return true;

            #endregion

            #region Condition Release

            return !Variables.IsModeDebug;

            #endregion
        }

        return true;
    }

    public bool IsReadOnlyProperty(string propertyName)
    {
        #region Restrictions

        if (("IS_VIRTUAL") == propertyName)
            return true;

        #endregion

        #region Restrictions

        if (_IS_VIRTUAL)
        {
            #region Restrictions

            if (propertyName == "CHECK_PROPERTY_CHANGED")
                return false;

            #endregion

            #region Retour

            return true;

            #endregion
        }

        #endregion

        #region Restrictions

        if ("KEY_FE" == propertyName || "MOBILE" == propertyName)
            return !Variables.IsModeDebug;

        #endregion

        #region Restrictions

        if (propertyName == "CHECK_PROPERTY_CHANGED")
            return true;

        #endregion

        #region Retour

        return false;

        #endregion
    }

    /// <summary>
    /// Detaches both handlers and drops the arrays; the rows themselves stay in their tables.
    /// </summary>
    public void Dispose()
    {
        #region Dispose Trad Event

        if (_tradRowList != null)
        {
            for (var i = 0; i < _tradRowList.Length; i++)
                if (_tradRowList[i] != null)
                    _tradRowList[i].PropertyChanged -= TradViewRowProrepyChanged;

            _tradRowList = null;
        }

        #endregion

        #region Dispose TradUser Event

        if (_tradUserRowList != null)
        {
            for (var i = 0; i < _tradUserRowList.Length; i++)
                if (_tradUserRowList[i] != null)
                    _tradUserRowList[i].PropertyChanged -= TradViewRowUserProrepyChanged;

            _tradUserRowList = null;
        }

        #endregion
    }

    public bool CanDeleteObject()
    {
        return true;
    }


    /// <summary>
    /// Called by the owning table; must happen before KEY is assigned or a release-mode write
    /// creates a user row.
    /// </summary>
    internal void SetTradViewTable(TradView_Table tradViewTable)
    {
        _tradViewTable = tradViewTable;
    }

    /// <summary>
    /// Returns the live array reference, so changes made by a caller affect this row.
    /// </summary>
    internal Trad_Row[] GetTradRowList()
    {
        return _tradRowList;
    }

    protected virtual void OnPropertyChanged(string propertyName)
    {
        _PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Reflects over the runtime type, so the properties of derived types are included, as is the
    /// indexer, listed as "Item".
    /// </summary>
    protected virtual void OnPropertyChanged()
    {
        #region Restrictions - 00

        var propertyInfoList = GetType().GetProperties();

        #endregion

        #region Restrictions - 01

        for (var i = 0; i < propertyInfoList.Length; i++) OnPropertyChanged(propertyInfoList[i].Name);

        #endregion
    }

    private void TradViewRowListPropertyChanged()
    {
        #region Initialisation

        for (var i = 0; i < _tradRowList.Length; i++)
            if (_tradRowList[i] != null)
                _tradRowList[i].PropertyChanged += TradViewRowProrepyChanged;

        #endregion
    }

    private void TradUserRowListPropertyChanged()
    {
        #region Initialisation

        for (var i = 0; i < _tradUserRowList.Length; i++)
            if (_tradUserRowList[i] != null)
                _tradUserRowList[i].PropertyChanged += TradViewRowUserProrepyChanged;

        #endregion
    }

    /// <summary>
    /// Maps the sender back to its language through TRAD_LANG and raises that language's property
    /// name; for example, a row holding Langue.ANGLAIS's number raises "ANGLAIS". The loop checks
    /// every entry.
    /// </summary>
    private void TradViewRowProrepyChanged(object sender, PropertyChangedEventArgs e)
    {
        for (var i = 0; i < _tradRowList.Length; i++)
            if (_tradRowList[i] == sender)
            {
                #region Release

                OnPropertyChanged(((Langue)Convert.ToInt32(_tradRowList[i].TRAD_LANG)).ToString());

                #endregion
            }
    }

    /// <summary>
    /// Same mapping for user rows, using TRUS_LANG.
    /// </summary>
    private void TradViewRowUserProrepyChanged(object sender, PropertyChangedEventArgs e)
    {
        for (var i = 0; i < _tradUserRowList.Length; i++)
            if (_tradUserRowList[i] == sender)
            {
                #region Debug

                OnPropertyChanged(((Langue)Convert.ToInt32(_tradUserRowList[i].TRUS_LANG)).ToString());

                #endregion
            }
    }
}
