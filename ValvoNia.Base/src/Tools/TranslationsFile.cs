/*
 * Reads a translation spreadsheet into memory, then copies one language's texts into the shared
 * Variables.DicoTrad dictionary. Open must succeed before Load has anything to copy. Open parses
 * the workbook into a map from each language column's header to a keyed list of row entries, and
 * it works only once per instance because it sets mReady. Load picks one column by name and
 * refills DicoTrad from it, while NbTrad counts the entries of all columns and caches the total.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ValvoNia.Base.Tools
{
    public class TranslationsFile
    {
        /// <summary>
        /// Trads présences dans le fichier
        /// </summary>
        private Dictionary<string, TranslationsDataList> mAllTrad;

        /// <summary>
        /// -1 means the count has not been computed yet. Open sets it back to -1 after a reload.
        /// </summary>
        private int mNbTrad = -1;

        public int NbTrad
        {
            get
            {
                // Sums every column's entries, so two columns with 120 and 118 entries give 238.
                if (mNbTrad == -1)
                {
                    mNbTrad = 0;
                    if (null != mAllTrad)
                    {
                        foreach (var item in mAllTrad)
                        {
                            mNbTrad += item.Value.Count;
                        }
                    }
                }

                return mNbTrad;
            }
        }

        private bool mReady;
        private string mFilePath;

        public Dictionary<string, TranslationsDataList> AllTrad
        {
            get { return mAllTrad; }
        }

        public TranslationsFile()
        {
            mAllTrad = new Dictionary<string, TranslationsDataList>();
            mFilePath = string.Empty;
            mReady = false;
        }

        /// <summary>
        /// Ouvre le fichier référentiel des traductions des sites
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public bool Open(string path)
        {
            // A second call after a successful Open returns false without reading the file.
            if (!mReady && null != mAllTrad && !string.IsNullOrWhiteSpace(path))
            {
                SmartXLS.WorkBook _workBook = new SmartXLS.WorkBook();
                try
                {
                    _workBook.readXLSX(path);

                    int _nbRow = _workBook.LastRow;
                    int _nbCol = _workBook.LastCol;

                    // An empty sheet returns false and leaves the instance unready. With fewer
                    // than 3 columns, no translations are read, but Open still succeeds with an
                    // empty map.
                    if (_nbRow > 0 && _nbCol > 0)
                    {
                        Dictionary<string, TranslationsDataList> _allTrad = new Dictionary<string, TranslationsDataList>();

                        if (_nbCol >= 3)
                        {
                            // Header
                            string[] _enterprises = new string[_nbRow];
                            string[] _feKeys = new string[_nbRow];
                            bool[] _mobiles = new bool[_nbRow];
                            // Row 0 holds the headers, so data rows start at 1. Column 0 is the
                            // entry key, column 1 the FeKey and column 2 the mobile flag, where
                            // only the exact text "0" means false. A row with an empty column 0
                            // leaves null at its index and is skipped below.
                            int _headerCount = 1;
                            for (int i = 1; i <= _nbRow; i++)
                            {
                                int _headerIndex = _headerCount - 1;

                                string _text = _workBook.getText(_headerCount, 0).Trim();
                                if (!string.IsNullOrEmpty(_text))
                                {
                                    _enterprises[_headerIndex] = _text;
                                    _feKeys[_headerIndex] = _workBook.getText(_headerCount, 1).Trim();
                                    _mobiles[_headerIndex] = !(_workBook.getText(_headerCount, 2).Trim() == "0");
                                }

                                _headerCount++;
                            }

                            // Rows
                            for (int i = 3; i <= _nbCol; i++)
                            {
                                // Each column from 3 onward is one language, named by its row-0
                                // header.
                                string _key = _workBook.getText(0, i).Trim();
                                // A header that is already stored is skipped, so with duplicate
                                // headers the first column that has any text wins.
                                if (!_allTrad.TryGetValue(_key, out TranslationsDataList _trads))
                                {
                                    _trads = new TranslationsDataList();
                                    var _hasTrad = false;
                                    for (int j = 0; j < _enterprises.Length; j++)
                                    {
                                        var _enterprise = _enterprises[j];
                                        // Skipping keys that are already present keeps the first
                                        // row for each key, because KeyedCollection.Add throws on
                                        // a duplicate key.
                                        if (!string.IsNullOrEmpty(_enterprise) && !_trads.Contains(_enterprise))
                                        {
                                            var _colCount = j + 1;
                                            var _keyWord = _workBook.getText(_colCount, i);
                                            // A cell in this font color is still stored with its
                                            // text, but it is marked as not translated.
                                            var _isTranslated = !(_workBook.getRangeStyle(_colCount, i, _colCount, i).FontColor == 16711680); // Rouge
                                            _trads.Add(new TranslationsData(_enterprise, _feKeys[j], _mobiles[j], _keyWord, _isTranslated));

                                            // 1 seul mot clé trad dois suffir a sauter cette laigne
                                            if (!_hasTrad && !string.IsNullOrEmpty(_keyWord))
                                            {
                                                _hasTrad = true;
                                            }
                                        }
                                    }

                                    // A column whose cells are all empty is not stored, so Load
                                    // treats it as missing and falls back.
                                    if (_hasTrad)
                                    {
                                        _allTrad.Add(_key, _trads);
                                    }
                                }
                            }
                        }

                        // Remplit les trads
                        mAllTrad.Clear();
                        // Results go into a separate dictionary and are copied in only after
                        // parsing. If reading the workbook throws, mAllTrad keeps its old content,
                        // and the exception reaches the caller after the workbook is disposed.
                        foreach (var item in _allTrad)
                        {
                            mAllTrad.Add(item.Key, item.Value);
                        }

                        mFilePath = path;
                        mNbTrad = -1;
                        mReady = true;

                        return true;
                    }
                }
                finally
                {
                    _workBook.Dispose();
                }
            }

            return false;
        }

        /// <summary>
        /// DicoTrad is cleared whenever it exists, so calling Load before a successful Open leaves
        /// it empty.
        /// </summary>
        public void Load(string languageName)
        {
            if (null != Variables.DicoTrad)
            {
                if (Variables.DicoTrad.Count > 0)
                {
                    Variables.DicoTrad.Clear();
                }

                if (null != mAllTrad && mAllTrad.Count > 0)
                {
                    if (!mAllTrad.ContainsKey(languageName)) // Colonne absante
                    {
                        // An unknown language name falls back to this fixed column key. If that
                        // column is also missing, DicoTrad stays empty.
                        languageName = "A_FRFR";
                    }

                    if (mAllTrad.ContainsKey(languageName))
                    {
                        var _currenTrads = mAllTrad[languageName];
                        if (null != _currenTrads)
                        {
                            foreach (var item in _currenTrads)
                            {
                                // Values are the raw cell text, including empty cells and cells
                                // flagged as not translated.
                                Variables.DicoTrad.Add(Traduction.ToUpperForTrad(item.Key), item.Text);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Indexes entries by Key, so rows can be looked up by key and a second entry with the same key
    /// is rejected.
    /// </summary>
    public class TranslationsDataList : KeyedCollection<string, TranslationsData>
    {
        protected override string GetKeyForItem(TranslationsData item)
        {
            return item.Key;
        }
    }

    public class TranslationsData
    {
        /// <summary>
        /// Mot clé
        /// </summary>
        public string Key { get; private set; }

        /// <summary>
        /// Mot clé front
        /// </summary>
        public string FeKey { get; private set; }

        /// <summary>
        /// Appartient au C# Mobile / VM3 Mobile
        /// </summary>
        public bool Mobile { get; private set; }

        /// <summary>
        /// Traduction
        /// </summary>
        public string Text { get; private set; }

        public bool IsTranslated { get; private set; }

        public TranslationsData(string key, string feKey, bool mobile, string text, bool isTranslated)
        {
            Key = key;
            FeKey = feKey;
            Mobile = mobile;
            Text = text;
            IsTranslated = isTranslated;
        }

        public override int GetHashCode()
        {
            // Hashing and equality use only Key, so entries with the same key but different texts
            // compare equal.
            return Key.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj is TranslationsData _data &&
                _data.Key == Key)
            {
                return true;
            }

            return false;
        }
    }
}
