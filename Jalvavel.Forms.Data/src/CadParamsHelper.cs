/*
 * Adds two extra tabs, each hosting a parameter control, to the first TabStrip found in a dialog,
 * and does so only while Variables.IsModeDebugTech is true. UpdateForm searches the form's control
 * tree for that TabStrip and checks the tab names. If neither extra tab is present, it appends the
 * analysis tab and then the macro tab. The two getters repeat the same search and return the
 * single child hosted in the named tab's panel. The tab names "MacroParamsTab" and
 * "AnalysisParamsTab" are the shared key between adding and looking up.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using SX;
using ElnoRa.Data.Cad;
using ValvoNia.Base;

namespace Jalvavel.Forms.Data
{
    /// <summary>
    /// Generic only so that callers pass their own dialog type; the code treats every form as a
    /// plain Control.
    /// </summary>
    public static class CadParamsHelper<T> where T : FormBaseDialog
    {
		
		/// <summary>
		/// The presence check lets this be called repeatedly: once either named tab exists, nothing
		/// more is added. Analysis is added before macro, so after a first call the strip ends with
		/// the analysis tab followed by the macro tab.
		/// </summary>
		public static void UpdateForm(T form)
		{
			if (Variables.IsModeDebugTech && form != null)
			{
				if (!ContainsCadParams(form))
				{
					TabStrip tabStrip = FindCadTabStrip(form);
					if (tabStrip != null)
					{
						AddAnalysisParams(tabStrip);
						AddCadParams(tabStrip);
					}
				}
			}
		}
		
        /// <summary>
        /// Returns true if either name is found, so a strip holding only one of the two tabs counts
        /// as already set up, and UpdateForm will not add the other.
        /// </summary>
        public static bool ContainsCadParams(T form)
        {
            if (Variables.IsModeDebugTech)
            {
                if (form != null)
                {
                    TabStrip cadTabStrip = FindCadTabStrip(form);
                    if (cadTabStrip != null)
                    {
                        if (cadTabStrip.Tabs != null && cadTabStrip.Tabs.Count > 0)
                        {
                            foreach (TabItem tab in cadTabStrip.Tabs)
                            {
                                if(tab.Name == "MacroParamsTab" ||  tab.Name == "AnalysisParamsTab")
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null unless debug mode is on, a tab named "MacroParamsTab" exists, its attached
        /// control is a PanelEx and that panel has exactly one child; the child is cast with as, so
        /// a child of another type also yields null.
        /// </summary>
        public static MacroParamsControl GetMacroParamsControl(T form)
        {
            if (Variables.IsModeDebugTech)
            {
                if (form != null)
                {
                    if (ContainsCadParams(form))
                    {
                        // The search is repeated here; it finds the same strip ContainsCadParams
                        // checked, because the walk order is fixed.
                        TabStrip cadTabStrip = FindCadTabStrip(form);
                        if (cadTabStrip != null)
                        {
                            foreach (TabItem item in cadTabStrip.Tabs)
                            {
                                if (item.Name == "MacroParamsTab")
                                {
                                    if (item.AttachedControl != null)
                                    {
                                        if (item.AttachedControl is PanelEx)
                                        {
                                            if (item.AttachedControl.Controls != null && item.AttachedControl.Controls.Count == 1)
                                            {
                                                return item.AttachedControl.Controls[0] as MacroParamsControl;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same checks as GetMacroParamsControl, keyed on "AnalysisParamsTab" and casting to
        /// AnalysisParamsControl.
        /// </summary>
        public static AnalysisParamsControl GetAnalysisParamsControl(T form)
        {
            if (Variables.IsModeDebugTech)
            {
                if (form != null)
                {
                    if (ContainsCadParams(form))
                    {
                        TabStrip cadTabStrip = FindCadTabStrip(form);
                        if (cadTabStrip != null)
                        {
                            foreach (TabItem item in cadTabStrip.Tabs)
                            {
                                if (item.Name == "AnalysisParamsTab")
                                {
                                    if (item.AttachedControl != null)
                                    {
                                        if (item.AttachedControl is PanelEx)
                                        {
                                            if (item.AttachedControl.Controls != null && item.AttachedControl.Controls.Count == 1)
                                            {
                                                return item.AttachedControl.Controls[0] as AnalysisParamsControl;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Depth-first search: the control itself is returned if it is a TabStrip; otherwise
        /// children are tried in Controls order and the first hit wins. With several strips on a
        /// form, the one reached earliest in that order is used. Controls inside a TabStrip are
        /// never searched. Returns null when no strip is found.
        /// </summary>
        private static TabStrip FindCadTabStrip(Control d)
        {
            if (d != null)
            {
                if (d is TabStrip)
                {
                    return d as TabStrip;
                }
                else
                {
                    if (d.Controls != null)
                    {
                        if (d.Controls.Count > 0)
                        {
                            foreach (Control item in d.Controls)
                            {
                                TabStrip c = FindCadTabStrip(item);
                                if (c != null)
                                {
                                    return c;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Does nothing when the strip has no tabs or no parent, since the first tab is needed as a
        /// size template and the parent must host the new panel.
        /// </summary>
        private static void AddCadParams(TabStrip d)
        {
            if (d != null)
            {
                if(d.Tabs != null && d.Tabs.Count > 0)
				{
					if(d.Parent != null)
					{
						// The first tab acts as the template: its attached control gives the size,
						// and its Container is reused for the new tab.
						TabItem tpg_Settings = d.Tabs[0];
						
						Control control = tpg_Settings.AttachedControl;
						
						// If the first tab's panel is 400 by 300, both the new panel and the
						// hosted control start at 400 by 300.
						System.Drawing.Size elementSize = new System.Drawing.Size(control.Width, control.Height);
						
						PanelEx panelEx1 = new PanelEx();
						MacroParamsControl newControl = new MacroParamsControl();
						
						TabItem tpg_Cad = new TabItem(tpg_Settings.Container);
						
						#region MacroParamsControl
						// 
						// panelEx1
						// 
						panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
						panelEx1.Dock = DockStyle.Fill;
						panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
						panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.TabItemBackground;
						panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.TabItemBackground2;
						panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
						panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.TabItemBorder;
						panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.TabItemText;
						panelEx1.Style.GradientAngle = 90;
						panelEx1.Size = elementSize;
						panelEx1.Location = new System.Drawing.Point(0, 27);
						panelEx1.Name = "panelEx1";
						panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
						// Layout is suspended on the panel and on the strip's parent so that the
						// adds below do not each trigger a layout pass; both are resumed later
						// with false, which skips an immediate forced layout.
						panelEx1.SuspendLayout();
						d.Parent.SuspendLayout();
						
						
						// 
						// elementsFormulaControl1
						// 
						newControl.BorderStyle = BorderStyle.None;
						newControl.Cursor = Cursors.Arrow;
						newControl.Dock = DockStyle.Fill;
						newControl.Location = new System.Drawing.Point(0, 0);
						newControl.Size = elementSize;
						newControl.Name = "elementsFormulaControl1";
						newControl.TabIndex = 0;
						
						panelEx1.AutoScroll = true;
						panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
						panelEx1.Controls.Add(newControl);
						
						panelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
						// The panel becomes a child of the strip's parent, not of the strip; the
						// tab only refers to it through AttachedControl.
						d.Parent.Controls.Add(panelEx1);
						panelEx1.ResumeLayout(false);
						
						
						// Tying the panel to the tab is what lets the getters find the hosted
						// control again, through the tab name and AttachedControl.
						tpg_Cad.AttachedControl = panelEx1;
						tpg_Cad.Name = "MacroParamsTab";
						
						#endregion
						
						tpg_Cad.Text = "mÃ¯Â¿Â½thodes";
						// Appended after any existing tabs, so the macro tab lands after the
						// analysis tab added just before it.
						d.Tabs.Add(tpg_Cad);
						d.Parent.ResumeLayout(false);
					}
				}
            }
		}
		
        /// <summary>
        /// Mirrors AddCadParams, but hosts an AnalysisParamsControl in a tab named
        /// "AnalysisParamsTab" with the text "Analyse".
        /// </summary>
        private static void AddAnalysisParams(TabStrip d)
        {
            if (d != null)
            {
                if(d.Tabs != null && d.Tabs.Count > 0)
				{
					if(d.Parent != null)
					{
						TabItem tpg_Settings = d.Tabs[0];
						
						Control control = tpg_Settings.AttachedControl;
						
						System.Drawing.Size elementSize = new System.Drawing.Size(control.Width, control.Height);
						
						PanelEx panelEx1 = new PanelEx();
						AnalysisParamsControl newControl = new AnalysisParamsControl();
						
						TabItem tpg_Cad = new TabItem(tpg_Settings.Container);
						
						#region AnalysisParamsControl
						// 
						// panelEx1
						// 
						panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
						panelEx1.Dock = DockStyle.Fill;
						panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
						panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.TabItemBackground;
						panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.TabItemBackground2;
						panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
						panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.TabItemBorder;
						panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.TabItemText;
						panelEx1.Style.GradientAngle = 90;
						panelEx1.Size = elementSize;
						panelEx1.Location = new System.Drawing.Point(0, 27);
						panelEx1.Name = "panelEx1";
						panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
						panelEx1.SuspendLayout();
						d.Parent.SuspendLayout();
						
						
						// 
						// analysisParamsControl1
						// 
						newControl.BorderStyle = BorderStyle.None;
						newControl.Cursor = Cursors.Arrow;
						newControl.Dock = DockStyle.Fill;
						newControl.Location = new System.Drawing.Point(0, 0);
						newControl.Size = elementSize;
						newControl.Name = "analysisParamsControl1";
						newControl.TabIndex = 0;
						
						panelEx1.AutoScroll = true;
						panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
						panelEx1.Controls.Add(newControl);
						
						panelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
									| System.Windows.Forms.AnchorStyles.Left)
									| System.Windows.Forms.AnchorStyles.Right)));
						d.Parent.Controls.Add(panelEx1);
						panelEx1.ResumeLayout(false);
						
						
						tpg_Cad.AttachedControl = panelEx1;
						tpg_Cad.Name = "AnalysisParamsTab";
						
						#endregion
						
						tpg_Cad.Text = "Analyse";
						d.Tabs.Add(tpg_Cad);
						d.Parent.ResumeLayout(false);
					}
				}
            }
		}
		
    }
}
