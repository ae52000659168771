using System;
using System.Data.Common;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using NormeLin;
namespace ElnoRa.Data;
/// <summary>
///   Représente un contrôle TextBox capable de suggérer aux utilisateurs les entrées
///   de chaîne précédentes et de terminer les noms automatiquement en fonction de l'entrée.
///
///   Cette sous-classe charge les éléments AutoComplete à partir d'une requête sql lors de l'ouverture du menu déroulant.
/// </summary>
public class AutoCompleteDataTextBox : SpComboBox
{
    
    const string defaultNomColonne = "VALUE";
    
    const int minLength = 1;
    
    public event QueryRequiredEventHandler QueryRequired;
    
    /// <summary>
    /// Récupère la chaîne <see cref="T:System.Windows.Forms.AutoCompleteStringCollection"></see> utilisée pour optiondee Intellisense automatique
    ///             personnalisée, qui est une liste de chaînes.
    /// </summary>
    /// <returns>
    /// Un objet chaîne AutoCompleteStringCollection.
    /// </returns>
    [Bindable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public new AutoCompleteStringCollection AutoCompleteCustomSource => base.AutoCompleteCustomSource;

    /// <summary>
    /// Récupère une valeur indiquant quelle source de saisie automatique utiliser. Dans ce cas, elle est toujours <see cref="T:System.Windows.Forms.AutoCompleteSource"></see> .<see cref="F:System.Windows.Forms.AutoCompleteSource.CustomSource">CustomSource</see> .
    /// </summary>
    /// <returns>
    /// L'une des valeurs <see cref="T:System.Windows.Forms.AutoCompleteSource"></see>.
    /// </returns>
    [Bindable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public new AutoCompleteSource AutoCompleteSource => base.AutoCompleteSource;

    /// <summary>
    /// Récupère une valeur indiquant comment effectuer la saisie automatique. Dans ce cas, elle est toujours <see cref="T:System.Windows.Forms.AutoCompleteMode"></see> .<see cref="F:System.Windows.Forms.AutoCompleteMode.Suggest">Suggérer</see> .
    /// </summary>
    /// <returns>
    /// L'une des valeurs <see cref="T:System.Windows.Forms.AutoCompleteMode"></see>.
    /// </returns>
    [Bindable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public new AutoCompleteMode AutoCompleteMode => base.AutoCompleteMode;

    /// <summary>
    /// Récupère une valeur qui spécifie le style de la zone de liste déroulante. Dans ce cas, elle est toujours <see cref="T:System.Windows.Forms.ComboBoxStyle"></see> .<see cref="F:System.Windows.Forms.ComboBoxStyle.DropDown">DropDown</see> .
    /// </summary>
    /// <returns>
    /// L'une des valeurs <see cref="T:System.Windows.Forms.ComboBoxStyle"></see> .
    /// </returns>
    [Bindable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public new ComboBoxStyle DropDownStyle => base.DropDownStyle;

    /// <summary>
    /// Récupère la source de données de cette zone ListControl. Dans ce cas, elle est toujours <see langword="null"/> .
    /// </summary>
    /// <returns>
    /// Un <see cref="T:System.Object"></see> implémentant l'interface <see cref="T:System.Collections.IList"></see> ou l' interface <see cref="T:System.ComponentModel.IListSource"></see> , ou <see langword="null"/> .
    /// </returns>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Bindable(false)]
    public new object DataSource => null;

    /// <summary>
    /// Récupère la propriété dont le ListControl extrait son contenu de la chaîne.
    /// </summary>
    /// <returns>
    /// Propriété à partir de laquelle le composant ListControl extrait son contenu.
    /// </returns>
    [Bindable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public new string ValueMember => base.ValueMember;

    /// <summary>
    /// Récupère la propriété d'affichage de la définition ListControl.
    /// </summary>
    /// <returns>
    /// Propriété à partir de laquelle le composant ListControl extrait son contenu d'affichage.
    /// </returns>
    [Bindable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public new string DisplayMember => base.DisplayMember;

    /// <summary>
    /// Indique si le mode "Champs obligatoire" est activé.
    /// </summary>
    [Category("Fabrikam Tools")]
    [Browsable(true)]
    [Description("Indique si le mode \"Champs obligatoire\" est activé.")]
    public bool MandatoryField
    {
        get => _mandatoryField;
        set => _mandatoryField = value;
    }
    
    /// <summary>
    /// Indique si le texte esrt écrit en majuscule
    /// </summary>
    [Category("Fabrikam Tools")]
    [Browsable(true)]
    [Description("Indique si le texte esrt écrit en majuscule")]   
    public bool ToUpper
    {
        get => _toUpper;
        set => _toUpper = value;
    }
    
    /// <summary>
    ///   Initialise une nouvelle instance de la classe <see cref="T:ElnoRa.Data.AutoCompleteDataTextBox"></see> .
    /// </summary>
    public AutoCompleteDataTextBox()
    {
        _previousTextCount = -1;
        _autoCompleteCustomSource = null;
        base.AutoCompleteSource = AutoCompleteSource.CustomSource;
        base.AutoCompleteMode = AutoCompleteMode.Suggest;
        base.DropDownStyle = ComboBoxStyle.DropDown;
        base.AutoCompleteCustomSource = null;
        _changed = false;
    }
    
    /// <summary>
    ///     Lève l'évènement QueryRequired
    /// </summary>
    /// <param name="e">QueryRequiredEventArgs instance contenant les données liées à l'évènement</param>
    protected virtual void OnQueryRequired(QueryRequiredEventArgs e)
    {
        if (QueryRequired == null)
            throw new InvalidOperationException();
        QueryRequired(this, e);
    }
    
    /// <summary>
    /// Déclenché quand la liste est montrée
    /// </summary>
    /// <param name="e">EventArgs instance contenant les données liées à l'évènement</param>
    protected override void OnDropDown(EventArgs e)
    {
        if (_autoCompleteList == null)
        {
            Cursor previousCursor = Cursor;
            Cursor = Cursors.WaitCursor;
            bool dropDownRaised = false;
            try
            {
                // The typed text is saved first because assigning a DataSource to a combo box can
                // replace the current text with the first item; it is put back after the list is
                // bound.
                string text = string.Empty;
                if ( !string.IsNullOrEmpty(Text))
                text = Text;
                
                // The query runs only once per lifetime of the list: later drop-downs reuse the
                // cached values until Reset clears them.
                _autoCompleteList = LoadData();

                base.DataSource = _autoCompleteList;

                // The base drop-down is raised only after the DataSource is set, so the list opens
                // already filled.
                base.OnDropDown(e);
                dropDownRaised = true;

                if (!string.IsNullOrEmpty(text))
                    Text = text;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                if (!dropDownRaised)
                    base.OnDropDown(e);
            }

            // The cursor is restored outside the try, so it comes back even when loading fails.
            Cursor = previousCursor;
        }
        else
        {
            base.OnDropDown(e);
            return;
        }
    }
    
    /// <summary>
    /// Déclenché à l'appui d'une touche
    /// </summary>
    /// <param name="e">KeyEventArgs instance contenant les données liées à l'évènement</param>
    protected override void OnKeyDown(KeyEventArgs e)
    {
        base.OnKeyDown(e);
        // The length is taken before the key changes the text, so OnKeyUp can tell whether this
        // keystroke added or removed characters.
        _previousTextCount = base.Text.Length;
        // Once the drop-down list is loaded, it also feeds the suggestions, a single time per
        // Reset, with no second query.
        if (!_changed && _autoCompleteList != null)
        {
            LoadListToAutoComplete(_autoCompleteList);
            _changed = true;
        }
    }
    
    /// <summary>
    ///     Déclenché à la levée de la touche
    /// </summary>
    /// <param name="e">KeyEventArgs instance contenant les données liées à l'évènement</param>
    protected override void OnKeyUp(KeyEventArgs e)
    {
        base.OnKeyUp(e);
        // While a drop-down list exists, suggestions come from it and no per-keystroke query is
        // made.
        if (_autoCompleteList != null)
            return;

        // Keys that leave the length unchanged, such as arrows or modifiers, neither clear nor
        // reload the suggestions.
        if (_previousTextCount == Text.Length)
            return;

        // Clearing the field drops the suggestions, so the next character typed runs the query
        // again.
        if (Text.Length < 1)
        {
            if (_autoCompleteChanged)
            {
                _autoCompleteCustomSource = null;
                base.AutoCompleteCustomSource = null;
                _autoCompleteChanged = false;
            }
        }
        else if (!_autoCompleteChanged)
        {
            // Suggestions are loaded only once while text is present, not on every character.
            LoadListToAutoComplete();
        }
    }
    
    /// <summary>
    /// Déclenché à l'appui d'une touche du clavier.
    /// </summary>
    /// <param name="e">KeyPressEventArgs instance contenant les données liées à l'évènement</param>
    protected override void OnKeyPress(KeyPressEventArgs e)
    {
        base.OnKeyPress(e);
        // Upper-casing the key character here makes typed letters arrive already upper case.
        if (_toUpper)
            e.KeyChar = (char)Char.ToUpper(e.KeyChar);
    }
    
    /// <summary>
    /// Met à jour la propriété "Text" en fonction de la valeur de l'indicateur ToUpper
    /// avant le déclenchement de l'évènement TextChanged
    /// </summary>
    /// <param name="e"></param>
    protected override void OnTextChanged(EventArgs e)
    {
        // Text set by code or pasted is upper-cased too; assigning Text raises this method again,
        // but the second pass finds the text already upper case.
        if (_toUpper)
            Text = Text.ToUpper();
        base.OnTextChanged(e);
    }
    
    /// <summary>
    /// Positionne la zone de sélection à la fin du texte de la zone de liste déroulante
    /// </summary>
    void SelectEnd()
    {
        // The length is cleared before the start is moved, so the caret ends after the last
        // character with nothing selected.
        base.SelectionLength = 0;
        base.SelectionStart = Text.Length;
    }

    /// <summary>
    /// Charge les données de la zone de liste déroulante.
    /// </summary>
    /// <param name="prefix">Préfixe transmis au Handler de l'évènement QueryRequired</param>
    /// <returns></returns>
    List<string> LoadData(string prefix = null)
    {
        QueryRequiredEventArgs e = null;
        DbDataReader reader = null;
        try
        {
            var list = new List<string>();
            // The handler gets the prefix and the expected column name; the query must return a
            // column with that name.
            e = new QueryRequiredEventArgs(prefix, defaultNomColonne);
            OnQueryRequired(e);
            // With no query supplied there is nothing to read, so this fails loudly; callers catch
            // it.
            if (e.Query == null)
                throw new InvalidOperationException("aucune requête disponible dans le Handler de l'évènement QueryRequired");
            reader = ConnexionManager.Default.GetReader(e.Query);
            if (reader.HasRows)
            {
                var resultColumnNameOrdinal = reader.GetOrdinal(defaultNomColonne);
                while (reader.Read())
                {
                    if (!reader.IsDBNull(resultColumnNameOrdinal))
                    {
                        
                        // Trailing blanks are trimmed, which suits fixed-width character columns;
                        // entries that are empty or only blanks are skipped.
                        var s = reader.GetString(resultColumnNameOrdinal);
                        if (s is not null)
                        {
                            s = s.TrimEnd();
                            if(!string.IsNullOrWhiteSpace(s))
                            list.Add(s);
                        }
                    }
                }
            }


            // An empty result gives an empty list, not null, so callers can tell it apart from a
            // failed load.
            return list;
        }
        finally
        {
            // The reader is closed even when reading throws; the exception still goes to the
            // caller.
            if (reader != null)
            {
                reader.Close();
                reader.Dispose();
            }
        }
    }

    /// <summary>
    /// load AutoComplete list
    /// </summary>
    /// <param name="list"></param>
    void LoadListToAutoComplete(List<string> list = null)
    {
        // Only a fresh query, and not a cached list, moves the caret to the end, because setting
        // the source during typing can leave the text selected.
        var isEndSelect = list is null;
        _autoCompleteCustomSource = new AutoCompleteStringCollection();

        try
        {
            if (list == null)
            {
                Cursor previousCursor = Cursor;
                Cursor = Cursors.WaitCursor;
                try
                {
                    list = LoadData();
                }
                finally
                {
                    Cursor = previousCursor;
                }
            }
            
            // AddRange runs before the source is attached, so the control sees the complete
            // collection at once.
            _autoCompleteCustomSource.AddRange(list.ToArray());

            base.AutoCompleteCustomSource = _autoCompleteCustomSource;

            if(isEndSelect)
                SelectEnd();

            _autoCompleteChanged = true;
        }
        catch
        {
            // On failure the suggestions are cleared and the flag reset, so the next keystroke
            // with text retries the query.
            _autoCompleteCustomSource = null;
            base.AutoCompleteCustomSource = null;
            _autoCompleteChanged = false;
        }
    }
    
    /// <summary>
    /// Reset all AutoComplete list
    /// </summary>
    public void Reset()
    {
        // Reset forgets cached values, so the next drop-down or keystroke queries again; it also
        // clears MandatoryField but leaves ToUpper unchanged.
        _autoCompleteChanged = false;
        _previousTextCount = -1;
        // The base AutoCompleteCustomSource stays attached here until new suggestions replace it
        // or the text is cleared.
        _autoCompleteCustomSource = null;
        _autoCompleteList = null;
        _mandatoryField = false;
        _changed = false;
    }

    #region Privates

    /// <summary>
    /// indique si la liste d'AutoComplete a été modifiée
    /// </summary>
    bool _autoCompleteChanged;
    
    /// <summary>
    /// Nombre de caractères précédents de la zone de liste déroulante
    /// </summary>
    int _previousTextCount = -1;
    
    /// <summary>
    /// Liste des auto-complétions personnalisées
    /// </summary>
    AutoCompleteStringCollection _autoCompleteCustomSource;
    
    /// <summary>
    /// Liste des valeurs de la zone de liste déroulante
    /// </summary>
    List<string> _autoCompleteList;
    
    /// <summary>
    /// indique si la liste d'AutoComplete a été modifiée
    /// </summary>
    bool _changed;
    
    /// <summary>
    /// Indicateur de mode "Champs obligatoire"
    /// </summary>
    bool _mandatoryField;
    
    /// <summary>
    /// Indicateur de mode "ToUpper"
    /// </summary>
    bool _toUpper;

    #endregion
    
}
