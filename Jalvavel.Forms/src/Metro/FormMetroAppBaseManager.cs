/*
 * Keeps a stack of modal panels slid over the form's main panel, with only the topmost one left
 * enabled. ShowPanel adds a panel, disables what was on top (the previous panel or the main panel)
 * and slides the new one in. ClosePanel removes a panel, re-enables the new top and slides the
 * removed one out. Load must run before the first ShowPanel; until then the main panel is null and
 * is not disabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using ElnoRa;
using ValvoNia.UI;

namespace Jalvavel.Forms.Metro;
/// <summary>
/// Represente le formulaire prime avec metro.
/// </summary>
/// <typeparam name="T"></typeparam>
public class FormMetroAppBaseManager<T> : FormManager<T>, IFormMainManager where T : FormMetroAppBase
{
    private Control mainPanel;

    FormMetroAppBase IFormMainManager.Form => (FormMetroAppBase)this.Form;

    /// <summary>
    /// Display order: the last item is the topmost panel, which CurrentForm returns.
    /// </summary>
    List<IMetroUserControlManager> modalCtrls = new List<IMetroUserControlManager>();
    /// <summary>
    /// Panel courant dans le formulaire
    /// </summary>
    [Browsable(true)]
    public IMetroUserControlManager CurrentForm => this.modalCtrls.Count > 0 ? this.modalCtrls[this.modalCtrls.Count - 1] : null;

    /// <summary>
    /// Chargement du formulaire
    /// </summary>
    /// <returns></returns>
    public override void Load()
    {
        base.Load();
        // Read once; a later change to the form's MainPanel is not seen here.
        this.mainPanel = ((FormMetroAppBase)this.Form).MainPanel;
    }
    /// <summary>
    /// Affiche un panel de modal.
    /// </summary>
    /// <param name="control"></param>
    /// <param name="slideSide"></param>
    public void ShowPanel(IMetroUserControlManager control, eSlideSide? slideSide = null)
    {
        // A panel already in the list is ignored, so it is never added or shown twice.
        if(!this.modalCtrls.Contains(control))
        {
            Control ctrlToDisable = null;
            if(this.modalCtrls.Count > 0)
                ctrlToDisable = this.modalCtrls[this.modalCtrls.Count - 1].Form;
            else
                ctrlToDisable = this.mainPanel;
            if(slideSide != null)
                ((FormMetroAppBase)this.Form).ShowModalPanel(control.Form, slideSide.Value);
            else
                ((FormMetroAppBase)this.Form).ShowModalPanel(control.Form);
            this.modalCtrls.Add(control);
            if(ctrlToDisable != null)
                ctrlToDisable.Enabled = false;
        }
    }
    /// <summary>
    /// Ferme le panel demandé
    /// </summary>
    /// <param name="control"></param>
    /// <param name="slideSide"></param>
    public void ClosePanel(IMetroUserControlManager control, eSlideSide? slideSide = null)
    {
        if(this.modalCtrls.Contains(control))
        {
            // Removed first, so the new last item is the one re-enabled: closing B from [A, B]
            // leaves [A] and enables A.
            this.modalCtrls.Remove(control);
            Control ctrlToEnabled = null;
            if(this.modalCtrls.Count > 0)
                ctrlToEnabled = this.modalCtrls[this.modalCtrls.Count - 1].Form;
            else
                ctrlToEnabled = this.mainPanel;
            if(ctrlToEnabled != null)
                ctrlToEnabled.Enabled = true;
            // The slide side is chosen per call and need not match the side used to show the
            // panel.
            if(slideSide != null)
                ((FormMetroAppBase)this.Form).CloseModalPanel(control.Form, slideSide.Value);
            else
                ((FormMetroAppBase)this.Form).CloseModalPanel(control.Form);
        }
    }
}
