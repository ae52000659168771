/*
 * Holds one macro entry of an INI macro file and converts it between a ';'-separated text line, a
 * PartMacro object and the text produced by ToString. ReadLine parses the tokens of a line into
 * group, image name, position, planes, process list, the RAYA flag and a list of leftover
 * parameter tokens. LoadFromPartMacro copies the same kinds of data from a PartMacro. ToString
 * writes the fields back as "KEY: value;" pairs, led by the macro name. Both loaders append to the
 * process list instead of replacing it, so calling them in turn on one instance accumulates
 * processes.
 */
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Macro.Ini
{
    public class MacroIniLine
    {
        private PartMacroGroup _group;
        private string _bmpFileName = string.Empty;
        private PartMacroPosition _vx;
        private PartPlane _vy;
        private PartPlane _side;
        /// <summary>
        /// Processes in the order they were added; a single text token or PartMacro can add up to
        /// three entries.
        /// </summary>
        private List<PartMacroProcess> _torch;
        /// <summary>
        /// Tokens from ReadLine that match no known key, or the parameter strings of a PartMacro.
        /// </summary>
        private List<string> _parameters;
        private string _macroName = string.Empty;
        /// <summary>
        /// True only when ReadLine saw the exact token "RAYA: Si".
        /// </summary>
        private bool _delta;
        /// <summary>
        /// Written by ToString as "NOMBRE UNICO" when set; neither loader assigns it.
        /// </summary>
        private string _uniqueMacroName;

        /// <summary>
        /// Both constructors create the lists, so ReadLine and LoadFromPartMacro can append without
        /// null checks; the Torch setter can still replace the list with null.
        /// </summary>
        public MacroIniLine()
        {
            _parameters = new List<string>();
            _torch = new List<PartMacroProcess>();
        }

        public MacroIniLine(string name)
        {
            _parameters = new List<string>();
            _torch = new List<PartMacroProcess>();
            this._macroName = name;
        }

        public PartMacroGroup Group
        {
            get { return _group; }
            set { _group = value; }
        }

        public string BmpFileName
        {
            get { return _bmpFileName; }
            set { _bmpFileName = value; }
        }
        public PartMacroPosition Vx
        {
            get { return _vx; }
            set { _vx = value; }
        }

        public PartPlane Vy
        {
            get { return _vy; }
            set { _vy = value; }
        }
        public PartPlane Side
        {
            get { return _side; }
            set { _side = value; }
        }

        public List<PartMacroProcess> Torch
        {
            get { return _torch; }
            set { _torch = value; }
        }
        public bool Delta
        {
            get { return _delta; }
            set { _delta = value; }
        }

        /// <summary>
        /// No setter, so callers can change the list's contents but not replace the list itself.
        /// </summary>
        public List<string> Parameters
        {
            get { return _parameters; }
        }

        public string MacroName
        {
            get { return _macroName; }
            set { _macroName = value; }
        }

        public string UniqueMacroName
        {
            get { return _uniqueMacroName; }
            set { _uniqueMacroName = value; }
        }

        /// <summary>
        /// Keeps every digit of the name in order and parses them as one number. For example,
        /// "M12A3" gives "123" and so 123. A null or empty name, or one with no digits, gives 0.
        /// </summary>
        public int MacroNumber
        {
            get
            {
                if (string.IsNullOrEmpty(_macroName))
                    return 0;

                string macroString = new string(MacroName.Where(c => Char.IsDigit(c)).ToArray());

                if (string.IsNullOrEmpty(macroString))
                    return 0;

                return ConversionFunctions.StringToInt(macroString);
            }
        }

        /// <summary>
        /// Splits only on ';'. Empty tokens, such as those left by repeated separators, are
        /// skipped.
        /// </summary>
        public void ReadLine(string line)
        {
            // Only the parameters are reset. Torch keeps entries from earlier calls, and every
            // other field keeps its old value unless a token sets it again.
            _parameters.Clear();

            string[] words = line.Split(';');

            for (int i = 0; i < words.Length; i++)
            {
                // Trimming lets padded tokens such as " VX: FINAL " match the exact key and value
                // comparisons below.
                string _txt = words[i].Trim();

                if (_txt.Length <= 0)
                    continue;

                // Any other token with a colon is treated as "key:value". If the key is not recognised,
                // the token is dropped and does not go into the parameters.
                if (_txt.Contains(':') && !_txt.StartsWith("MACRO GROUP:") && !_txt.StartsWith("RAYA:"))
                {
                    // Only the text before the first colon and the text between the first and
                    // second colon are used. For example, "VX: FINAL" gives key "VX" and value
                    // "FINAL".
                    string[] _aux = _txt.Split(':');

                    string key = _aux[0].Trim();
                    string value = _aux[1].Trim();

                    if (key == "NOMBRE IMAGEN")
                        _bmpFileName = value;
                    else if (key == "VX")
                    {
                        // Matching is exact and case-sensitive after trimming; any other value,
                        // for example "inicial", gives Undefined.
                        if (value == "INICIAL")
                            _vx = PartMacroPosition.Initial;
                        else if (value == "FINAL")
                            _vx = PartMacroPosition.Final;
                        else
                            _vx = PartMacroPosition.Undefined;
                    }
                    else if (key == "VY")
                    {
                        if (value == "ALA INFERIOR")
                            _vy = PartPlane.BottomFlange;
                        else if (value == "ALA SUPERIOR")
                            _vy = PartPlane.TopFlange;
                        else
                            _vy = PartPlane.Unknown;
                    }
                    else if (key == "SIDE")
                    {
                        // Unlike VY, SIDE also accepts SOLROZO, which maps to FrontWeb.
                        if (value == "ALA INFERIOR")
                            _side = PartPlane.BottomFlange;
                        else if (value == "ALA SUPERIOR")
                            _side = PartPlane.TopFlange;
                        else if (value == "SOLROZO")
                            _side = PartPlane.FrontWeb;
                        else
                            _side = PartPlane.Unknown;
                    }
                    else if (key == "PROCESO")
                    {
                        // Each match appends to Torch, so "FRESADO" adds three entries and an
                        // unknown value adds none.
                        if (value == "OXICORTE")
                        {
                            _torch.Add(PartMacroProcess.Oxycutting);
                        }
                        else if (value == "PLASMA")
                        {
                            _torch.Add(PartMacroProcess.Plasma);
                        }
                        else if (value == "OXICORTE +PLASMA")
                        {
                            _torch.Add(PartMacroProcess.Oxycutting);
                            _torch.Add(PartMacroProcess.Plasma);
                        }
                        else if (value == "FRESADO")
                        {
                            _torch.Add(PartMacroProcess.Oxycutting);
                            _torch.Add(PartMacroProcess.Plasma);
                            _torch.Add(PartMacroProcess.Milling);
                        }
                    }
                }
                else if (_txt.StartsWith("MACRO GROUP:"))
                {
                    // Compared against the whole token, so exactly one space must follow the
                    // colon; "MACRO GROUP:1" falls through to Undefined.
                    if (_txt == "MACRO GROUP: 1")
                    {
                        _group = PartMacroGroup.Group1;
                    }
                    else if (_txt == "MACRO GROUP: 2")
                    {
                        _group = PartMacroGroup.Group2;
                    }
                    else if (_txt == "MACRO GROUP: 3")
                    {
                        _group = PartMacroGroup.Group3;
                    }
                    else if (_txt == "MACRO GROUP: 4")
                    {
                        _group = PartMacroGroup.Group4;
                    }
                    else
                        _group = PartMacroGroup.Undefined;
                }
                else if (_txt.StartsWith("RAYA:"))
                {
                    // Any value other than exactly "Si" clears the flag, including a lowercase
                    // "si".
                    _delta = _txt == "RAYA: Si";
                }
                else
                {
                    // Tokens with no colon end up here, trimmed and in their original order.
                    _parameters.Add(_txt);
                }
            }
        }

        public void LoadFromPartMacro(PartMacro partMacro)
        {
            // Fields the PartMacro does not supply, such as Vy and UniqueMacroName, keep whatever
            // values they held before.
            _macroName = partMacro.Name;

            //field header
            if (!string.IsNullOrEmpty(partMacro.Cam3DMetadata["MacroBitmapFileName"]?.ToString()))
                _bmpFileName = partMacro.Cam3DMetadata["MacroBitmapFileName"]?.ToString() + ".bmp";

            _group = partMacro.GetGroup();
            _vx = partMacro.GetPosition();
            _side = partMacro.GetPlane();


            //read cam parameters
            if (partMacro.Parameters?.Count > 0)
            {
                string[] listParameters = partMacro.Parameters.GetParameterList();
                foreach (var par in listParameters)
                {
                    _parameters.Add(par);
                }
            }

            //is torch
            switch (partMacro.Process)
            {
                case PartMacroProcess.Oxycutting:
                {
                    _torch.Add(PartMacroProcess.Oxycutting);
                    break;
                }
                case PartMacroProcess.Plasma:
                {
                    _torch.Add(PartMacroProcess.Plasma);
                    break;
                }
                case PartMacroProcess.Milling:
                {
                    _torch.Add(PartMacroProcess.Milling);
                    break;
                }
                // Any other process value maps to oxycutting plus plasma, the same pair that
                // ReadLine gives for "OXICORTE +PLASMA".
                default:
                {
                    _torch.Add(PartMacroProcess.Oxycutting);
                    _torch.Add(PartMacroProcess.Plasma);
                    break;
                }
            }
        }

        public override string ToString()
        {
            string groupString = string.Empty;

            switch (_group)
            {
                case PartMacroGroup.Group1:
                    groupString = "";
                    break;
                case PartMacroGroup.Group2:
                    groupString = "";
                    break;
                case PartMacroGroup.Group3:
                    groupString = "";
                    break;
                case PartMacroGroup.Group4:
                    groupString = "";
                    break;
                default:
                    break;
            }

            // Starts as INICIAL, so Undefined or any other unmatched position still writes
            // INICIAL.
            string posString = "POSICION: INICIAL";
            switch (_vx)
            {
                case PartMacroPosition.Initial:
                    posString = "POSICION: INICIAL";
                    break;
                case PartMacroPosition.Final:
                    posString = "POSICION: FINAL";
                    break;
                default:
                    break;
            }

            // Stays empty when Vy is Unknown or otherwise unmatched, which leaves the PLANO key
            // out of the output.
            string planeString = string.Empty;

            switch (_vy)
            {
                case PartPlane.FrontWeb:
                    planeString = "PLANO: ";
                    break;
                case PartPlane.BackWeb:
                    planeString = "PLANO: TRASERO";
                    break;
                case PartPlane.TopFlange:
                    planeString = "PLANO: ALA SUPERIOR";
                    break;
                case PartPlane.BottomFlange:
                    planeString = "PLANO: ALA INFERIOR";
                    break;
                default:
                    break;
            }
            // Stays empty when Side is Unknown or unmatched, so no COSTADO key is written.
            string sideString = string.Empty;

            switch (_side)
            {
                case PartPlane.FrontWeb:
                    sideString = "COSTADO: SOLROZO";
                    break;
                case PartPlane.BackWeb:
                    sideString = "COSTADO: TRASERO";
                    break;
                case PartPlane.TopFlange:
                    sideString = "COSTADO: ALA SUPERIOR";
                    break;
                case PartPlane.BottomFlange:
                    sideString = "COSTADO: ALA INFERIOR";
                    break;
                default:
                    break;
            }

            string parsString = string.Empty;

            // Null or empty entries are skipped, and each of the rest is followed by ';'.
            if (_parameters?.Count > 0)
            {
                foreach (var str in _parameters)
                {
                    if (!string.IsNullOrEmpty(str))
                        parsString += str + ";";
                }
            }

            string torchString = string.Empty;

            // The key is written only when at least one process is present; each process name
            // present is added once, however many times it appears in the list.
            if (_torch?.Count > 0)
            {
                torchString = "PROCESO: ";

                if (_torch.Contains(PartMacroProcess.Oxycutting))
                    torchString += "OXICORTE";

                if (_torch.Contains(PartMacroProcess.Plasma))
                    torchString += "PLASMA";
                if (_torch.Contains(PartMacroProcess.Milling))
                    torchString += "FRESADO";
            }


            // A macro name is required. Without one, the whole result is an empty string whatever
            // the other fields hold.
            if (!string.IsNullOrEmpty(_macroName))
            {
                // The name always comes first, followed by the optional parts in a fixed order.
                string retVal = "MACRO: " + _macroName + ";";

                if (!string.IsNullOrEmpty(groupString))
                    retVal += groupString + ";";

                if (!string.IsNullOrEmpty(_uniqueMacroName))
                    retVal += "NOMBRE UNICO: " + _uniqueMacroName + ";";

                // Written even when the image name is empty, which gives "NOMBRE IMAGEN: ;".
                retVal += "NOMBRE IMAGEN: " + _bmpFileName + ";";

                if (!string.IsNullOrEmpty(posString))
                    retVal += posString + ";";
                if (!string.IsNullOrEmpty(planeString))
                    retVal += planeString + ";";
                if (!string.IsNullOrEmpty(sideString))
                    retVal += sideString + ";";
                if (!string.IsNullOrEmpty(parsString))
                    retVal += parsString.Trim() + ";";
                if (!string.IsNullOrEmpty(torchString))
                    retVal += torchString + ";";

                return retVal;
            }
            return string.Empty;
        }
    }
}
