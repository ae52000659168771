/*
 * Finds which of the two known external programs, Minosse or Pegaso, has its executable in a given
 * folder and prepares a process that launches it. TelsazoProgramInfo.GetList supplies the
 * candidate type, display text and file name. The TelsazoProgramLaucher constructor checks each
 * candidate against the folder and keeps the icon, text, type and a configured Process for the
 * chosen one. Callers should read IsValid before calling Run, because the process is created only
 * when a matching executable exists.
 */
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using Jalvavel.Processes.Base;

namespace Jalvavel.Processes.Plm
{
    public class TelsazoProgramLaucher
    {
        #region Fields

        private string _path;
        private string _text;
        private Icon _icon;
        private TelsazoProgramType _type;
        private System.Diagnostics.Process _process;       

        #endregion

        #region Proerties

        /// <summary>
        /// This is false when neither executable was found in the folder, and in that case Icon,
        /// Text and Type keep their default values.
        /// </summary>
        public bool IsValid => _process != null;

        public Icon Icon => _icon;

        public string Text => _text;

        public TelsazoProgramType Type => _type;

        #endregion

        #region Constructors

        public TelsazoProgramLaucher(string path)
        {
            this._path = path;
            // inizializza la lista
            var infos = TelsazoProgramInfo.GetList();
            // cerca l'eleemnto valido
            Tuple<TelsazoProgramType, string, string> info = null;
            // verifica se esiste un file con il nome Minosse o Pegaso
            foreach (var t in infos)
            {
                string exePath = Path.Combine(path, t.ExeName);
                if (File.Exists(exePath))
                {
                    info = new Tuple<TelsazoProgramType, string, string>(t.Type, t.Text, exePath);
                }
            }
            // verifica se è stato trovato un elemento
            if (info != null)
            {
                var ex = new IconExtractor(info.Item3, 0, 32, false);
                this._icon = (Icon)ex.GetIcon().Clone();
                this._type = info.Item1;
                this._text = info.Item2;
                // The process is only configured here. Nothing starts until Run is called, and it
                // uses the shell with the searched folder as its working directory.
                this._process = new System.Diagnostics.Process();
                this._process.StartInfo.UseShellExecute = true;
                this._process.StartInfo.FileName = info.Item3;
                this._process.StartInfo.WorkingDirectory = path;
            }
        }

        #region Methods

        /// <summary>
        /// This needs IsValid to be true, because _process stays null when no executable was found.
        /// </summary>
        public void Run()
        {
            this._process.Start();
        }

        #endregion

        #endregion
    }

    public class TelsazoProgramInfo
    {
        #region Fields

        private TelsazoProgramType _type;
        private string _text;
        private string _exeName;
        public const string MinosseFileName = "Minosse.exe";
        public const string PegasoFileName = "Pegaso.exe";
        #endregion

        #region Proerties

        public TelsazoProgramType Type => _type;

        public string Text => _text;

        public string ExeName => _exeName;

        #endregion

        #region Constructors

        public TelsazoProgramInfo(TelsazoProgramType type, string text, string exeName)
        {
            this._type = type;
            this._text = text;
            this._exeName = exeName;
        }

        #endregion

        #region Methods

        /// <summary>
        /// A new list is built on each call, so callers may change it without affecting later
        /// calls.
        /// </summary>
        public static List<TelsazoProgramInfo> GetList() => new List<TelsazoProgramInfo>()
        {
            new TelsazoProgramInfo(TelsazoProgramType.Minosse, "Minosse","Minosse.exe"),
            new TelsazoProgramInfo(TelsazoProgramType.Pegaso, "Pegaso", "Pegaso.exe")
        };
        #endregion
    }
}
