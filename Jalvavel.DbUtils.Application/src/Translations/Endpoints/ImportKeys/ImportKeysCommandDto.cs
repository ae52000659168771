/*
 * Accepts up to seventeen uploaded files from a multipart form, each bound to its own named field,
 * and checks them before the command runs. ToList gathers the filled slots into one list in slot
 * order, and the validator works only on that list. It rejects a request with no file at all and
 * flags every file whose name does not end in .xlsx. Slots can be left empty in any pattern, so a
 * request with only File3 is as valid as one with File1 through File17.
 */
using FluentValidation;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.Endpoints.WorkUnit;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Jalvavel.DbUtils.Application.Translations.Endpoints.ImportKeys;

/// <summary>
/// Each FileN property is bound from the form field of the same name, so a client must post files
/// under the names File1 to File17; a field with any other name is not picked up by these
/// properties.
/// </summary>
public record ImportKeysCommandDto : BaseWorkUnitCommandDto
{
    /// <summary>
    /// Backing field; it stays null when the request carries no File1 field.
    /// </summary>
    private IFormFile fF1;

    [FromForm(Name = "File1")]
    [Description("Files")]
    public IFormFile File1
    {
        get => fF1;
        set => fF1 = value;
    }

    private IFormFile fF2;

    [FromForm(Name = "File2")]
    [Description("Files")]
    public IFormFile File2
    {
        get => fF2;
        set => fF2 = value;
    }

    private IFormFile fF3;

    [FromForm(Name = "File3")]
    [Description("Files")]
    public IFormFile File3
    {
        get => fF3;
        set => fF3 = value;
    }

    private IFormFile fF4;

    [FromForm(Name = "File4")]
    [Description("Files")]
    public IFormFile File4
    {
        get => fF4;
        set => fF4 = value;
    }

    private IFormFile fF5;

    [FromForm(Name = "File5")]
    [Description("Files")]
    public IFormFile File5
    {
        get => fF5;
        set => fF5 = value;
    }

    private IFormFile fF6;

    [FromForm(Name = "File6")]
    [Description("Files")]
    public IFormFile File6
    {
        get => fF6;
        set => fF6 = value;
    }

    private IFormFile fF7;

    [FromForm(Name = "File7")]
    [Description("Files")]
    public IFormFile File7
    {
        get => fF7;
        set => fF7 = value;
    }

    private IFormFile fF8;

    [FromForm(Name = "File8")]
    [Description("Files")]
    public IFormFile File8
    {
        get => fF8;
        set => fF8 = value;
    }

    private IFormFile fF9;

    [FromForm(Name = "File9")]
    [Description("Files")]
    public IFormFile File9
    {
        get => fF9;
        set => fF9 = value;
    }

    private IFormFile fF10;

    [FromForm(Name = "File10")]
    [Description("Files")]
    public IFormFile File10
    {
        get => fF10;
        set => fF10 = value;
    }

    private IFormFile fF11;

    [FromForm(Name = "File11")]
    [Description("Files")]
    public IFormFile File11
    {
        get => fF11;
        set => fF11 = value;
    }

    private IFormFile fF12;

    [FromForm(Name = "File12")]
    [Description("Files")]
    public IFormFile File12
    {
        get => fF12;
        set => fF12 = value;
    }

    private IFormFile fF13;

    [FromForm(Name = "File13")]
    [Description("Files")]
    public IFormFile File13
    {
        get => fF13;
        set => fF13 = value;
    }

    private IFormFile fF14;

    [FromForm(Name = "File14")]
    [Description("Files")]
    public IFormFile File14
    {
        get => fF14;
        set => fF14 = value;
    }

    private IFormFile fF15;

    [FromForm(Name = "File15")]
    [Description("Files")]
    public IFormFile File15
    {
        get => fF15;
        set => fF15 = value;
    }

    private IFormFile fF16;

    [FromForm(Name = "File16")]
    [Description("Files")]
    public IFormFile File16
    {
        get => fF16;
        set => fF16 = value;
    }

    private IFormFile fF17;

    [FromForm(Name = "File17")]
    [Description("Files")]
    public IFormFile File17
    {
        get => fF17;
        set => fF17 = value;
    }

    /// <summary>
    /// Walks File1 to File17 in fixed order and keeps only the non-null ones, so the result has
    /// between zero and seventeen entries. For example, with only File2 and File5 posted it returns
    /// [File2, File5] with a count of 2, and the empty slots leave no null entries behind.
    /// </summary>
    public List<IFormFile> ToList()
    {
        // A new list is built on each call, so adding or removing entries does not change the
        // properties.
        List<IFormFile> _list = [];

        if (File1 != null)
        {
            _list.Add(File1);
        }

        if (File2 != null)
        {
            _list.Add(File2);
        }

        if (File3 != null)
        {
            _list.Add(File3);
        }

        if (File4 != null)
        {
            _list.Add(File4);
        }

        if (File5 != null)
        {
            _list.Add(File5);
        }

        if (File6 != null)
        {
            _list.Add(File6);
        }

        if (File7 != null)
        {
            _list.Add(File7);
        }

        if (File8 != null)
        {
            _list.Add(File8);
        }

        if (File9 != null)
        {
            _list.Add(File9);
        }

        if (File10 != null)
        {
            _list.Add(File10);
        }

        if (File11 != null)
        {
            _list.Add(File11);
        }

        if (File12 != null)
        {
            _list.Add(File12);
        }

        if (File13 != null)
        {
            _list.Add(File13);
        }

        if (File14 != null)
        {
            _list.Add(File14);
        }

        if (File15 != null)
        {
            _list.Add(File15);
        }

        if (File16 != null)
        {
            _list.Add(File16);
        }

        if (File17 != null)
        {
            _list.Add(File17);
        }

        // An empty list here means no slot was filled, which the validator treats as a failure.
        return _list;
    }
}

#region Validator

/// <summary>
/// Validates the whole DTO as one unit rather than per property, since the rule depends on all
/// seventeen slots together.
/// </summary>
public class ImportKeysCommandDtoValidator : AbstractValidator<ImportKeysCommandDto>
{

    public ImportKeysCommandDtoValidator()
    {
        // RuleFor(dto => dto) with Custom lets one callback inspect every file and add as many
        // failures as needed.
        RuleFor(dto => dto)
            .Custom((dto, context) =>
            {
                var list = dto.ToList();

                if (list.Count == 0)
                {
                    context.AddFailure("No file provided.");

                    // Returning early skips the extension loop, which would have nothing to check,
                    // so the caller sees exactly one failure.
                    return;
                }

                foreach (var file in list)
                {
                    // Only the file name is tested, case-insensitively, so "Keys.XLSX" passes and
                    // "keys.xls" or "keys.csv" fails; the file contents are not opened here.
                    var isExcel = file.FileName.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase);
                    
                    if (!isExcel)
                    {
                        // Each bad file adds its own failure naming that file, so two wrong files
                        // give two messages and the loop keeps going past the first.
                        context.AddFailure($"One of the files ({file.FileName}) has an invalid extension. Only .xlsx files are supported.");
                    }
                }
            });

    }
}

#endregion Validator
