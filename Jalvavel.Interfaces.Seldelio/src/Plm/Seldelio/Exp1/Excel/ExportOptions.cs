using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Xls;
using Jalvavel.Processes.Api.Model.Link;
using System;

namespace Jalvavel.Interfaces.Plm.Seldelio.Exp1.Excel;

/// <summary>
/// Options pour export excel
/// </summary>
[Serializable]
public class ExportOptions : LinkOptions
{
    /// <summary>
    /// Unité
    /// </summary>
    private Unite unit = Param.Unite;

    /// <summary>
    /// Format du fichier
    /// </summary>
    private InterfaceFileFormat format;

    /// <summary>
    /// Séparateur de fichier CSV
    /// </summary>
    private String csvSeparator = ";";

    /// <summary>
    /// Séparateur de chemin de machine
    /// </summary>
    private String machineSeparator = "->";

    /// <summary>
    /// Propriétés de l'unité
    /// </summary>
    public Unite Unit
    {
        // Starts from the global unit when the options are created.
        get => this.unit; 
        
        set => this.unit = value;
    }

    /// <summary>
    /// Format du fichier
    /// </summary>
    public InterfaceFileFormat Format
    {
        // Chooses both the file extension and whether the site-designation cell is formatted as
        // text.
        get => this.format;

        set => this.format = value;
    }

    /// <summary>
    /// Séparateur de fichier CSV
    /// </summary>
    public String CSVSeparator
    {
        // Must be exactly one character, since the export parses it with Char.Parse.
        get => this.csvSeparator;

        set => this.csvSeparator = value;
    }

    /// <summary>
    /// Séparateur de chemin de machine
    /// </summary>
    public String MachineSeparator
    {
        // Passed to BarMachinePaths when the machine path text is built for each bar.
        get => this.machineSeparator;

        set => this.machineSeparator = value;
    }
}
