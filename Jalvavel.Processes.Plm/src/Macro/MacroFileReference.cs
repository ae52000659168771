using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;
using NormeLin.Plm.WsMacro;
using Jalvavel.Processes.Plm.Macro.Helpers;
using ValvoNia.Cad;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Ini;
using System.Linq;

namespace Jalvavel.Processes.Plm.Macro
{
    /// <summary>
    /// Classe di appoggio per l'utilizzo dei dati delle macro stesse.
    /// il caricamento dei dati può avvenire in un processo di inizializzazione (quando tipicamente ho già visibilità della connessione dati)
    /// o in un processo di lavorazione a seconda delle esigenze del chiamante
    /// </summary>
    public class MacroFileReference
    {
        #region Private Fields

        private string                        filePath;
        private MacroFileType                 macroFileType;
        private IniMacroFile                  iniMacroFile;
        private MacroTechnology[]             macroTechnologyArray;
        private List<string>                  listNotch;
        private IniMacroFileException         iniMacroFileException;
        private Exception                     excp;
        private MacroFileReferenceState       state;

        #endregion Private Fields

        #region Public Constructors

        public MacroFileReference(string filePath, MacroFileType macroFileType, bool deferredMacroParsing = false)
        {
            // salvo solo i dati essenziali per identificare la macro stessa, l'estensione del file è irrilevante per il caricamento
            // qui è importante salvare solo i dati "identityfing"
            this.filePath     = filePath;
            this.macroFileType = macroFileType;

            // With deferred parsing nothing is read from disk; the caller must call
            // BuildMacroFileReferenceData or LoadFromDataBase before using the macro data.
            if (!deferredMacroParsing) 
                BuildMacroFileReferenceData();
            else
                state = MacroFileReferenceState.WaitingManualParsingExecution;
        }

        #endregion Public Constructors

        
        public void BuildNotchList(bool pegasoCnc)
        {
            // Notch per pegaso CNC
            if (pegasoCnc && this.MacroFileType == MacroFileType.Xml)
            {
                DirectoryInfo di = new DirectoryInfo(System.IO.Path.GetDirectoryName(FilePath));
                FileInfo[] fis = di.GetFiles(); // ottengo tutti i file nella cartella specificata
                // The notch configuration file name is matched without regard to case, and only
                // within the folder that contains the macro file.
                FileInfo configFi = fis.FirstOrDefault(f => f.Name.ToUpper() == "NOTCH.INI"); // ottengo il file di configurazione dei notch
                string fullName = configFi?.FullName;
                if (fullName != null)
                {
                    IniFile ini = new IniFile();
                    ini.Open(fullName, TrimValueStyle.NONE);
                    IniSection notch = ini.GetSection("Enable");
                    // If the file has no "Enable" section the notch list is not created, so
                    // EnableNotch stays null rather than returning an empty set.
                    if (notch!=null)
                    {
                        listNotch = new List<string>();
                        foreach (var item in notch)
                        {
                            // A notch is enabled only when its value, after trimming, is exactly
                            // "YES" in upper case; "yes" or "Y" count as disabled.
                            if (item.Value.Value.Trim() == "YES")
                            {
                                listNotch.Add(item.Value.Name);
                            }
                        }
                    }
                }
                else
                {
                    // This is thrown only for an Xml macro file on a Pegaso CNC; for every other
                    // combination the method does nothing and EnableNotch stays null.
                    throw new FileNotFoundException(Traduction.TradWord("Notch file not found!") + " (notch.ini)");
                }
            }
        }
        public void BuildMacroFileReferenceData()
        {
            try
            {
                // Any failure here, including a missing file, is caught below and recorded as an
                // Error state instead of being passed to the caller.
                StreamReader sr = FileHelper.GetStreamReader(filePath);
                
                iniMacroFile = new IniMacroFile(sr, macroFileType);
                // The technologies are set before the state becomes Ok, so a reference in state Ok
                // always has its technology array filled for the supported file types.
                SetMacroTechnologyArray();
                state = MacroFileReferenceState.Ok;
                Log.WriteLog(LogEventType.Warning, $"Start importing data from file to object {filePath} {macroFileType}", "", "");
            }
            catch (IniMacroFileException ex)
            {
                this.iniMacroFileException = ex;
                state = MacroFileReferenceState.Error;
            }
            catch (Exception ex)
            {
                this.excp = ex;
                state = MacroFileReferenceState.Error;
            }
        }
        private void SetMacroTechnologyArray()
        {
            // The technology array is computed only once; a later reload keeps the first result
            // even if the file type would give a different one.
            if (this.macroTechnologyArray == null)
            {
                // A folder serves two technologies at once, Totem and Format; the other file types
                // each serve a single one.
                if (this.macroFileType == MacroFileType.Folder)
                {
                    macroTechnologyArray = new MacroTechnology[] { MacroTechnology.Totem, MacroTechnology.Format };
                    return;
                }

                if (this.macroFileType == MacroFileType.Xml)
                    macroTechnologyArray = new MacroTechnology[] { MacroTechnology.Cnc };
                else if (this.macroFileType == MacroFileType.Phxml || this.macroFileType == MacroFileType.Lis)
                    macroTechnologyArray = new MacroTechnology[] { MacroTechnology.PhLis };
            }
        }
        public void LoadFromDataBase(int wsId = -1,string prfCod = "")
        {
            // leggo i dati della macro dal database
            // non dovrebbe essere possibile che possa essere recuperata tutta la table delle macro indiscriminatamente,
            // quindi in assenza di informazioni bisogna restituire err
            state = MacroFileReferenceState.NoDataLoaded;

            try
            {
                DataTable dt = null;
                var mav = new MacroAggregateView();
                // A wsId of -1 selects every macro row for this file type and profile code; any
                // other value restricts the query to that workstation.
                if (wsId == -1)
                    dt = mav.GetMacroTableForMacroType(macroFileType,prfCod);
                else
                    dt = mav.GetMacroTableForWS(prfCod,wsId);

                if (dt != null)
                {
                    if (dt.Rows?.Count > 0)
                    {
                        this.iniMacroFile = new IniMacroFile();
                        // Rows with an empty profile code or an empty macro name are skipped
                        // without changing the state, so a table made only of such rows still ends
                        // with state Ok and an empty macro collection.
                        string profile;
                        foreach (DataRow dr in dt.Rows)
                        {
                            profile = dr[@"Pro_Cod"].ToString();
                            if (!string.IsNullOrEmpty(profile))
                            {
                                // ciclo le macro
                                string macroName = dr[@"Mac_Nam"].ToString();
                                if (!string.IsNullOrEmpty(macroName))
                                {
                                    // normalizzo il nome della macro, se è una macro a 6 caratteri
                                    if (macroName.Length == 6)
                                    {
                                        // alcune macro importate dall'esterno non mantengono la stringa necessaria a fare in "modo" che i metodi
                                        // di ricerca delle macro funzionino correttamente
                                        if (macroName.StartsWith("ME0")) // o qualsiasi altro identificativo tipico delle macro esistenti
                                        {
                                            // A six-character name starting "ME0" whose fourth
                                            // character is not 'C' gets a 'C' inserted at index 3,
                                            // so the name grows to seven characters; names already
                                            // carrying 'C' at index 3 are left as they are.
                                            if (macroName[3] != 'C')
                                                macroName = macroName.Insert(3, "C");
                                        }
                                    }
                                    MacroIniLine md = null;
                                    // IMPORTANTE L'ASSOCIAZIONE TORCIA NON INTERVIENE, IN QUANTO DOVREBBE ESSERE GIA CORRETTA A MONTE (meglio evitare operazioni inutili che l'operatore poi non conosce)
                                    
                                    if (iniMacroFile.MacroByProfile.ContainsKey(profile))
                                    {
                                        md = iniMacroFile.MacroByProfile[profile].Where(l => l.MacroName == macroName).FirstOrDefault();
                                    }
                                    else
                                        iniMacroFile.MacroByProfile.Add(profile, new List<MacroIniLine>());

                                    // The equipment code maps 1 to plasma, 2 to
                                    // oxycutting/bevelling and 3 to general cutting; any other
                                    // value becomes NotDefined, which is never added as a torch
                                    // for a newly created line.
                                    PartMacroProcess mpt = 0; // di default scelgo un processo di taglio generico, a questo punto dovrebbe scattare un allert nell'utilizzatore
                                                              // in quanto la macro non è associata correttamente.
                                    switch (dr[@"Mac_Eqp"].ToInt32())
                                    {
                                        case 1:
                                            mpt = PartMacroProcess.Plasma;
                                            break;
                                        case 2:
                                            mpt = PartMacroProcess.Oxycutting;
                                            break;
                                        case 3:
                                            mpt = PartMacroProcess.GeneralCutting;
                                            break;
                                        default:
                                            mpt = PartMacroProcess.Unknown;
                                            break;
                                    }

                                    // devo aggiornare la riga solo se la chiave è correttamente inserita
                                    if (md == null)
                                    {
                                        PartMacroGroup pmg = 0; // nessun gruppo di default;
                                        // Only the first row seen for a profile and macro name
                                        // sets group, planes, icon, parameters and X position;
                                        // later rows with the same pair are ignored for these
                                        // fields.
                                        switch (dr[@"Mac_Gpr"].ToInt32(defaultValue: 0))
                                        {
                                            case 1:
                                                pmg = PartMacroGroup.Line;
                                                break;
                                            case 2:
                                                pmg = PartMacroGroup.Bevel;
                                                break;
                                            case 3:
                                                pmg = PartMacroGroup.Caliper;
                                                break;
                                            case 4:
                                                pmg = PartMacroGroup.Hole;
                                                break;
                                            default:
                                                pmg = PartMacroGroup.Undefined;
                                                break;
                                        }

                                        PartPlane vy0 = 0; // senza piano di riferimento
                                        switch (dr[@"Mac_Vy0"].ToInt32())
                                        {
                                            case 1:
                                                vy0 = PartPlane.X;
                                                break;
                                            case 2:
                                                vy0 = PartPlane.Z;
                                                break;
                                            default:
                                                vy0 = PartPlane.Unknown;
                                                break;
                                        }

                                        PartPlane sPiano = 0; // senza piano di riferimento in assoluto
                                        switch (dr[@"Mac_Mvy"].ToInt32())
                                        {
                                            case 1:
                                                sPiano = PartPlane.Y;
                                                break;
                                            case 2:
                                                sPiano = PartPlane.Z;
                                                break;
                                            case 3:
                                                sPiano = PartPlane.X;
                                                break;
                                            case 4:
                                                sPiano = PartPlane.W;
                                                break;
                                            default:
                                                sPiano = PartPlane.Unknown;
                                                break;
                                        }
                                        md = new MacroIniLine()
                                        {
                                            MacroName = macroName,
                                            Group = pmg,
                                            BmpFileName = dr[@"Mac_Icn"]?.ToString(),
                                            UniqueMacroName = dr[@"Mac_Unm"]?.ToString()
                                        };
                                        // faccio in modo che il cod macro "12000NRI002C" diventi NRI002
                                        if (!string.IsNullOrEmpty(md.UniqueMacroName)) md.UniqueMacroName = md.UniqueMacroName.Replace(UniqueMacroGarlaVelEnum.SyteviaCommonPrefix, "");

                                        // Parameters are split on single spaces after trimming the
                                        // ends, so two adjacent spaces produce an empty parameter
                                        // entry.
                                        md.Parameters.AddRange(dr[@"Mac_Par"]?.ToString()?.Trim()?.Split(' '));
                                        md.Vx = (PartMacroPosition)dr[@"Mac_Xps"].ToInt32();

                                        md.Vy = vy0;
                                        if (mpt != PartMacroProcess.Unknown)
                                            md.Torch.Add(mpt);
                                        md.Side = sPiano;
                                        this.iniMacroFile.MacroByProfile[profile].Add(md);
                                    }
                                    else
                                    {
                                        // A repeated profile and macro-name pair does not add a
                                        // second line; it only adds this row's torch process to
                                        // the existing line. Unlike the new-line branch,
                                        // NotDefined is added here too when it is not already
                                        // present.
                                        if (!md.Torch.Contains(mpt))
                                            md.Torch.Add(mpt);
                                    }
                                }
                            }
                        }
                    }
                }
                // State becomes Ok even when the query returns null or no rows; in that case the
                // macro data from an earlier load is left as it was instead of being replaced.
                state = MacroFileReferenceState.Ok;
            }
            catch (Exception ex)
            {
                // Any failure during the query or row mapping is kept for the Error property and
                // leaves the state at Error, with whatever rows were added before the failure
                // still in the macro data.
                excp = ex;
                state = MacroFileReferenceState.Error;
            }
        }

        /// <summary>
        /// crea l'oggetto dati prelevando il file dalla cartella base definita dalla edition corrente
        /// </summary>
        /// <param name="macroFileType"></param>
        /// <param name="deferredMacroParsing"></param>
        /// <returns></returns>
        public static MacroFileReference GetMacroFileReferenceFromBaseFolder(MacroFileType macroFileType, bool deferredMacroParsing)
        {
            var filePath = MacroProcessHelper.GetFilePath(macroFileType);
            // The file type passed to the constructor is taken from the resolved path, not from
            // the requested type, so the two may differ.
            return new MacroFileReference(filePath, MacroProcessHelper.GetImportMacroFileType(filePath), deferredMacroParsing);
        }

        public HashSet<string> EnableNotch
        {
            get
            {
                // A new set is built on every read, so callers may change the returned set without
                // affecting this object.
                if (listNotch != null)
                    return listNotch.ToHashSet();

                return null;
            }
        }

        public MacroFileReferenceState State { get => state; }

        public Exception Error
        {
            get
            {
                // When both a general failure and a macro file failure are stored, the general
                // failure is returned first.
                if (excp != null)
                    return excp;
                if (iniMacroFileException != null)
                    return iniMacroFileException;
                return null;
            }
        }

        public IniMacroFile MacroFileData { get => iniMacroFile; }

        public MacroFileType MacroFileType { get => macroFileType; }
        public MacroTechnology[] MacroTechnologyArray { get => macroTechnologyArray;}
        public string FilePath { get => filePath;}
        /// <summary>
        /// The state is Ok only after a completed load, so this is false both after an error and
        /// while parsing is still deferred.
        /// </summary>
        public bool DataSuccessfullyLoaded { get => state == MacroFileReferenceState.Ok; }
    }
}
