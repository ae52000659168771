/*
 * Rewrites a form view's XML so that its data control named COMPTAGE carries a fixed set of
 * attributes, and drives the packaging manager's filter refresh, level-package tab switching and
 * preview-control modes. ReplaceCountControlAttributes parses the view, resets the first matching
 * control and returns the re-serialized markup, falling back to the input string when it is empty
 * or anything throws. RefreshStateFilter refreshes layout, drawing data and state selection in
 * that order, optionally applies the document state filter, and then fires one of two filter
 * button handlers. The worker completion handlers either report an error or switch to the
 * level-package tab, and the marking and annotation methods activate or deactivate the shared
 * _previewControl.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data.Alridex;
using ElnoRa.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Base;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.ShipmentStatus;
using NormeLin.Plm.Ship;
using NormeLin;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Plm.Ship;
using ElnoRa.Graphics;
using ValvoNia.Base.Enums;
using System.ComponentModel;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainPackagingManager : FormStandardManager<FormMainPackaging>
    {
        /// <summary>
        /// Returns the view XML with the first DATA_CONTROL element whose name is COMPTAGE rebuilt:
        /// all its attributes are dropped and replaced by the name plus COMPTAGE_ATTRIBUTE_01 to
        /// _33, each set to one of the COMPTAGE_VALUE constants. A null or empty input is returned
        /// unchanged, and any exception during parsing or editing is swallowed so the caller gets
        /// the original text back instead of an exception.
        /// </summary>
        private string ReplaceCountControlAttributes(string etXmlView)
        {
            if (!string.IsNullOrEmpty(etXmlView))
            {
                try
                {
                    XmlDocument etXmlDocument = new XmlDocument();
                    // Clearing the resolver keeps LoadXml from fetching external DTDs or entities
                    // referenced by the view text, so only the string itself is parsed.
                    etXmlDocument.XmlResolver = null;
                    // Malformed XML throws here and lands in the empty catch below, which makes
                    // the method return etXmlView untouched.
                    etXmlDocument.LoadXml(etXmlView);

                    // GetElementsByTagName matches elements by qualified name at any depth, in
                    // document order.
                    XmlNodeList etXmlNl = etXmlDocument.GetElementsByTagName(ApsIn_NP_ENTITIES.DATA_CONTROL);
                    if (etXmlNl != null)
                    {
                        foreach (XmlNode etNode in etXmlNl)
                        {
                            if (etNode.Attributes != null)
                            {
                                if (etNode.Attributes[ApsIn_NP_ENTITIES.DATA_CONTROL_NAME] != null)
                                {
                                    // The comparison is ordinal and case-sensitive, so a control
                                    // whose name differs only in case is left alone.
                                    if (etNode.Attributes[ApsIn_NP_ENTITIES.DATA_CONTROL_NAME].Value == ApsIn_NP_ENTITIES.COMPTAGE)
                                    {
                                        // RemoveAll clears every existing attribute, including any
                                        // the view carried beyond the ones added below, so the
                                        // control ends up with exactly the set appended here, in
                                        // this order. That is why the name attribute is recreated
                                        // first.
                                        etNode.Attributes.RemoveAll();

                                        // One variable is reused for every attribute; each
                                        // CreateAttribute call yields a new node before it is
                                        // appended.
                                        XmlAttribute attribute = null;

                                        // Attributes come from CreateAttribute on the same
                                        // document that owns etNode, because an attribute created
                                        // by another XmlDocument cannot be appended to this node.
                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.DATA_CONTROL_NAME);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE;
                                        etNode.Attributes.Append(attribute);

                                        // From here the pattern is fixed: attributes 01 to 33 in
                                        // order, each given one value constant, and several share
                                        // a value, for example 01 to 04 all take COMPTAGE_VALUE_01
                                        // while 05 to 07 take COMPTAGE_VALUE_02. Changing one
                                        // entry means editing only its value line.
                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_01);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_01;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_02);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_01;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_03);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_01;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_04);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_01;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_05);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_02;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_06);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_02;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_07);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_02;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_08);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_03;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_09);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_04;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_10);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_05;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_11);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_01;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_12);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_02;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_13);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_06;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_14);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_01;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_15);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_02;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_16);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_01;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_17);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_07;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_18);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_08;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_19);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_02;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_20);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_02;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_21);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_01;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_22);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_05;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_23);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_05;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_24);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_01;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_25);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_01;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_26);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_09;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_27);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_10;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_28);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_05;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_29);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_07;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_30);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_01;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_31);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_02;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_32);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_05;
                                        etNode.Attributes.Append(attribute);

                                        attribute = etXmlDocument.CreateAttribute(ApsIn_NP_ENTITIES.COMPTAGE_ATTRIBUTE_33);
                                        attribute.Value = ApsIn_NP_ENTITIES.COMPTAGE_VALUE_07;
                                        etNode.Attributes.Append(attribute);

                                        // The loop stops at the first match, so any later COMPTAGE
                                        // controls in the same view keep their original
                                        // attributes.
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    // Reached whether or not a control matched, so on success the output is always
                    // the parsed document re-serialized; with PreserveWhitespace left false,
                    // insignificant whitespace from the input is not kept even when nothing was
                    // changed.
                    return etXmlDocument.OuterXml;
                }
                catch { }
            }
            // Reached only for null or empty input or after an exception.
            return etXmlView;
        }
        /// <summary>
        /// Rebuilds the packaging view for the current state filter and then runs exactly one
        /// filter handler, chosen by whether a project id is set.
        /// </summary>
        private void RefreshStateFilter()
        {
            // The three refreshes run first and in this order, so the selector is read below only
            // after RefreshStateFilterSelection has run.
            this.RefreshPackagingLayout();
            this.RefreshDrawingData();
            this.RefreshStateFilterSelection();

            // The document state filter applies only when the DrawingStatus parameter is on and
            // the selector's first selected value is not AllStatus; the Count() > 0 test guards
            // First(), which throws on an empty sequence. GetSelectedValues is called twice, once
            // for each test.
            if (ValvoNia.Base.Param.DrawingStatus &&
                this.form.projectMgrStateFilterSelector.GetSelectedValues().Count() > 0 &&
                (ValvoNia.Base.Enums.DrawingStatus)this.form.projectMgrStateFilterSelector.GetSelectedValues().First() != ValvoNia.Base.Enums.DrawingStatus.AllStatus)
            {
                this.ApplyDocumentStateFilter();
            }

            // With a positive _pafProjectId the MEF filter handler runs and the method returns
            // early; otherwise, including zero or negative ids, the project filter handler runs,
            // so exactly one of the two handlers fires per call.
            if (_pafProjectId > 0)
            {
                // icHorizontal is disabled while _blockOnEnteredId is set and enabled otherwise,
                // each time this branch runs.
                this.form.icHorizontal.Enabled = !_blockOnEnteredId;
                // FmFilterClick is called directly with the button as sender and empty event
                // arguments, as if the button had been clicked.
                FmFilterClick(this.form.btnMefFilter, new EventArgs());
                return;
            }
            FmFilterClick(this.form.btnProjectFilter, new EventArgs());
        }
        /// <summary>
        /// Completion handler for a level-package worker: an error from the background work is
        /// shown in a message box and the tab switch is skipped. Otherwise ShowLevelPackageTab is
        /// passed to InvokeMethod as a MethodInvoker; e.Cancelled is not read, so a run that ends
        /// without an error also switches the tab.
        /// </summary>
        private void OnLevelPackageWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
            }
            else
            {
                this.InvokeMethod(new MethodInvoker(this.ShowLevelPackageTab));
            }
        }
        /// <summary>
        /// Selects btnLevelPackage on spTabStrip1, assigning SelectedTab only when another tab is
        /// current.
        /// </summary>
        private void ShowLevelPackageTab()
        {
            if (form.spTabStrip1.SelectedTab != form.btnLevelPackage)
            {
                form.spTabStrip1.SelectedTab = form.btnLevelPackage;
            }
        }
        /// <summary>
        /// Same flow as OnLevelPackageWorkerCompleted, but on success it routes to
        /// ShowLevelPackageTabAfterRefresh.
        /// </summary>
        private void OnLevelPackageRefreshCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ElnoRa.Data.MessageBox.Show(e.Error);
            }
            else
            {
                this.InvokeMethod(new MethodInvoker(this.ShowLevelPackageTabAfterRefresh));
            }
        }
        /// <summary>
        /// Same effect as ShowLevelPackageTab: select btnLevelPackage only when it is not already
        /// the current tab.
        /// </summary>
        private void ShowLevelPackageTabAfterRefresh()
        {
            if (form.spTabStrip1.SelectedTab != form.btnLevelPackage)
            {
                form.spTabStrip1.SelectedTab = form.btnLevelPackage;
            }
        }
        /// <summary>
        /// Starts marking by activating _previewControl with ManagerType.PartDrafter and true as
        /// the second argument.
        /// </summary>
        private void ActivateMarking()
        {
            _previewControl.Activate(ManagerType.PartDrafter, true);
        }
        /// <summary>
        /// The Deactivate and Cancel methods for both marking and annotation call the same
        /// _previewControl.Deactivate() with no mode argument, so nothing here tells which mode is
        /// being ended.
        /// </summary>
        private void DeactivateMarking()
        {
            _previewControl.Deactivate();
        }
        private void CancelMarking()
        {
            _previewControl.Deactivate();
        }
        /// <summary>
        /// Starts annotation with ManagerType.Anotation, spelled as the enum declares it, and the
        /// same true argument as marking.
        /// </summary>
        private void ActivateAnnotation()
        {
            _previewControl.Activate(ManagerType.Anotation, true);
        }
        private void DeactivateAnnotation()
        {
            _previewControl.Deactivate();
        }
        private void CancelAnnotation()
        {
            _previewControl.Deactivate();
        }
    }
}
