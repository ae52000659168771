/*
 * Runs a modal wait dialog that closes with OK once the file named by FileNameToCheck can be
 * opened exclusively, or with Cancel when the user aborts or the tick limit is passed. On each
 * timer tick it advances the progress bar and caption, then checks the file again. Handlers are
 * attached and detached in the HandleEvents and UnhandleEvents overrides.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Forms;

namespace Jalvavel.Interfaces.Solvivan.StockCommon;

/// <summary>
/// Manager view per form per attesa della risposta dal server
/// </summary>
public sealed class FormWaitForReponseManager : FormBaseDialogNoBorderManager<FormWaitForReponse>
{
    /// <summary>
    /// Counts timer ticks; with maxWait at 300, the abort click is raised on tick 301.
    /// </summary>
    private int curTick;

    private int maxWait;
    private string fileNameToCheck;

    public string FileNameToCheck
    {
        get => fileNameToCheck;
        set => fileNameToCheck = value;
    }

    private void BtnAbortClick(object sender, EventArgs e)
    {
        Form.DialogResult = DialogResult.Cancel;
    }

    private void TmWaitTick(object sender, EventArgs e)
    {
        curTick++;
        if (curTick > maxWait)
            Form.btnAbort.RaiseClick();
        else
            Form.pbWait.PerformStep();

        var sTxt = string.Format("Step {0} wait for response for {1} cylce(s)", curTick, maxWait);
        Form.pbWait.Text = sTxt;

        var ce = CheckFilePresence();
        if (ce)
            Form.DialogResult = DialogResult.OK;
    }

    public FormWaitForReponseManager()
    {
        // The limit counts ticks, not seconds, so the real wait depends on the form timer's
        // interval.
        maxWait = 300;
        Form.Title = "Waiting for server response";
        Form.pbWait.Minimum = 1;
        Form.pbWait.Maximum = maxWait;
    }

    protected override void HandleEvents()
    {
        base.HandleEvents();
        Form.tmWait.Tick += TmWaitTick;
        Form.btnAbort.Click += BtnAbortClick;
    }

    protected override void UnhandleEvents()
    {
        base.UnhandleEvents();
        Form.tmWait.Tick -= TmWaitTick;
        Form.btnAbort.Click -= BtnAbortClick;
    }

    private bool CheckFilePresence()
    {
        try
        {
            // Opening with FileShare.None succeeds only when the file exists and no other handle
            // blocks exclusive read/write; any exception, including a null name, yields false.
            using var s = new FileStream(fileNameToCheck, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            return true;
        }
        catch
        {
            return false;
        }
    }
}
