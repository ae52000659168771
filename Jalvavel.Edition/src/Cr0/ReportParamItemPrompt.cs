using CrystalDecisions.Shared;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using Jalvavel.Edition.Properties;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Edition.Cr0;

// 169 declares a namespace Jalvavel.Resources, which hides the using of this part's Properties for the name Resources.
using Resources = Jalvavel.Edition.Properties.Resources;

/// <summary>
/// Builds the parameter tree for a report and reads the checked choices back into Crystal Reports
/// parameter fields. Each top-level node carries the parameter name in its Tag, and that Tag is
/// what GetParameterFields reads.
/// </summary>
public static class ReportParamItemPrompt
{
    /// <summary>
    /// Cached translated error tooltip, filled on first use by GetDefaultValueForLabelParameter and
    /// shared by every tree.
    /// </summary>
    private static string _defaultValueForLabel;

    /// <summary>
    /// Add ParamTypeNode in the Tree
    /// </summary>
    /// <param name="treeView">Le tree</param>
    /// <param name="param">ParameterField</param>
    /// <param name="paramUserValue">ParameterFieldUserValue</param>
    public static void AddParamTreeNode(AdvTree treeView, ParameterField param, ParameterField paramUserValue)
    {
        //Si le param est null on sort
        if (param == null) return;

        Node? node;
        var parent = new Node(param.PromptText);

        //Get the id of Crystal Report Parameter
        parent.Tag = param.Name;

        //On ajoute le parent a la liste des noeuds
        treeView.Nodes.Add(parent);

        // This label names the free-value node, and that node's second cell holds the typed value.
        var defaultValueLabel = Traduction.TradWord(DictionaryValue.LABEL_DEFAULT_VALUE);

        //Check if the param has ValuesList, and create the node with this values
        if (((ArrayList)param.DefaultValues).Count > 0)
        {
            //Si on peut saisir une valeur libre
            if (param.AllowCustomValues)
            {
                // The free-value entry is editable and starts empty. Its node gets a second cell,
                // so ProcessParameterValue sends the cell text instead of the label.
                var defaultValueForLabel = new ParameterUserValue(defaultValueLabel, string.Empty, true);

                parent.Nodes.Add(CreateTreeNode(param, paramUserValue, defaultValueForLabel));
            }

            //Loop in param Values
            foreach (ParameterDiscreteValue paramDiscreteValue in (ArrayList)param.DefaultValues)
            {
                var paramUserValueLabel = new ParameterUserValue(paramDiscreteValue.Value.ToString()!);

                parent.Nodes.Add(CreateTreeNode(param, paramUserValue, paramUserValueLabel));
            }

            // WHELL CHECK ALL
            //Si on peut saisir des valeurs supplementaires
            if (param.EnableAllowMultipleValue)
            {
                // The group checkbox shows only for multi-value parameters, where checking the
                // whole group makes sense.
                parent.CheckBoxVisible = true;
            }

            //C'est un groupe on lui met une image
            parent.Image = Resources.blankIcon.ToBitmap();

            // Sorting mixes the free-value node in among the listed values by text. It is not
            // pinned to the top.
            parent.Nodes.Sort();
            parent.Expand();
            // A parameter with a value list stops here. The single default node below is only for
            // parameters without a list.
            return;
        }

        //Creation des valeurs par default pour les params qui n'ont pas de valuesList
        var nodeParamValue = new ParameterUserValue(defaultValueLabel, string.Empty, param.AllowCustomValues);
        node = CreateTreeNode(param, paramUserValue, nodeParamValue);
        // With no value list the single node is always treated as chosen and its checkbox is
        // hidden. The user cannot leave it unanswered, only edit it when custom values are
        // allowed.
        node.Checked = true;
        node.CheckBoxVisible = false;
        parent.Nodes.Add(node);
        parent.Expand();
    }

    /// <summary>
    /// Funtion to get the params in the treeView ( used whell run report )
    /// </summary>
    /// <param name="treeView">Le tree view</param>
    /// <returns></returns>
    public static ParameterFields GetParameterFields(SpTreeView treeView)
    {
        ParameterField param;
        var result = new ParameterFields();
        var complete = true;

        // Only top-level nodes are walked here. ProcessParameterValue then descends into each
        // one's children.
        foreach (Node? node in treeView.Nodes)
        {
            param = new ParameterField();
            param.ParameterFieldName = node.Tag.ToString();

            //Si la valeur est checker on l'ajoute a la reponse
            if (ProcessParameterValue(param, node))
            {
                // RESET DEFAULT NODE
                result.Add(param);
                // A node that was flagged by an earlier run gets its error look cleared once it
                // has a value.
                node.Tooltip = default;
                node.Style = default;
                node.Image = Resources.blankIcon.ToBitmap();
            }
            else
            {
                node.Image = Resources.errorProviderIcon.ToBitmap();
                node.Tooltip = GetDefaultValueForLabelParameter();
                // Every parameter is still visited after a failure, so that all unanswered ones
                // are flagged in one pass.
                complete = false;
            }
        }

        if (complete)
        {
            return result;
        }
        // Null means at least one parameter has no checked value. Callers must check for null
        // before running the report.
        return null;
    }

    /// <summary>
    /// Finds the saved value matching a node's text. Null input gives null.
    /// </summary>
    public static ParameterDiscreteValue IsParamValueSelected(ParameterField paramUserValue, string valueName)
    {
        if (paramUserValue == null || paramUserValue.CurrentValues == null) return null;

        foreach (ParameterDiscreteValue paramDiscreteValue in (ArrayList)paramUserValue.CurrentValues)
        {
            // When a description differs from the value, the node may show the description, so
            // that is tried first. For example, value "3" with description "Paris" matches "Paris"
            // or "3".
            if (paramDiscreteValue.Description != paramDiscreteValue.Value.ToString())
            {
                if (valueName == paramDiscreteValue.Description)
                {
                    return paramDiscreteValue;
                }
            }

            if (valueName == paramDiscreteValue.Value.ToString())
            {
                return paramDiscreteValue;
            }
        }

        return null;
    }

    /// <summary>
    /// Adds every checked leaf under the node to param and returns true if at least one was added.
    /// </summary>
    private static bool ProcessParameterValue(ParameterField param, Node node)
    {
        bool complete = false;

        //Si le node est un dossier on appelle de maniere recursive
        if (node.Nodes.Count > 0)
        {
            foreach (Node childNode in node.Nodes)
            {
                // |= keeps the walk going after the first hit, so every checked child of a
                // multi-value parameter is collected.
                complete |= ProcessParameterValue(param, childNode);
            }
        }
        else if (node.Checked)
        {
            var paramDiscreteValue = new ParameterDiscreteValue();
            // An editable node sends its typed cell text as the value, while its label stays as
            // the description.
            paramDiscreteValue.Value = node.Cells.Count > 1 ? node.Cells[1].Text : node.Text;

            paramDiscreteValue.Description = node.Text;
            param.CurrentValues.Add(paramDiscreteValue);
            complete = true;
        }

        return complete;
    }

    private static Node CreateTreeNode(ParameterField param, ParameterField paramUserValue, ParameterUserValue paramDiscreteValue)
    {
        var result = new Node(paramDiscreteValue.Value.ToString());

        result.CheckBoxVisible = true;
        //  Si multiple selection
        if (!param.EnableAllowMultipleValue)
        {
            // Single-value parameters use radio buttons, so at most one sibling can be checked.
            result.CheckBoxStyle = eCheckBoxStyle.RadioButton;
        }

        // Si la selection de celle-ci est coché
        var paramUsedValue = IsParamValueSelected(paramUserValue, result.Text);
        if (paramUsedValue != null)
        {
            result.Checked = true;
        }

        //Si il y'a des valeurs editables dans parametre
        if (paramDiscreteValue.IsEditable)
        {
            //Si la valeur est utilisateur on la recupere et on l'affiche
            var cell = new Cell(paramUsedValue != null ? paramUsedValue.Value.ToString()! : paramDiscreteValue.ElementValue);
            result.Cells.Add(cell);
        }
        return result;
    }

    /// <summary>
    /// Get the prompt error
    /// </summary>
    /// <returns></returns>
    private static string GetDefaultValueForLabelParameter()
    {
        _defaultValueForLabel ??= Traduction.TradWord(DictionaryValue.LABEL_ERROR_RELATION);
        return _defaultValueForLabel;
    }
}

/// <summary>
/// Holds a value to show as a tree entry, plus an optional editable default shown in a second cell.
/// </summary>
public class ParameterUserValue : ParameterDiscreteValue
{
    private string _elementValue;
    private bool _isEditable;

    public string ElementValue
    {
        get { return _elementValue; }
        set { _elementValue = value; }
    }

    public bool IsEditable
    {
        get { return _isEditable; }
    }

    public ParameterUserValue(string elementName)
    : this(elementName, string.Empty, false)
    {
    }

    /// <summary>
    /// elementName becomes the displayed Value, and elementValue is the starting text for the
    /// editable cell.
    /// </summary>
    public ParameterUserValue(string elementName, string elementValue, bool editable)
    {
        Value = elementName;
        ElementValue = elementValue;
        _isEditable = editable;
    }
}
