/*
 * Builds a checkable tree of Crystal Reports parameter choices and reads the checked choices back
 * into parameter fields. AddParamTreeNode adds one root node per parameter, tagged with the
 * parameter name. Each root gets one child per listed default value, plus an optional editable all
 * entry, and children that match a previous set of values start checked. GetParameterFields later
 * walks the same roots and turns each checked leaf into a discrete value. Roots with no checked
 * leaf get an error icon and tooltip instead.
 */
using CrystalDecisions.Shared;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using Jalvavel.Edition.Properties;
using ElnoRa;
using DevComponents.AdvTree;

namespace Jalvavel.Edition.Cr2
{
    // 169 declares a namespace Jalvavel.Resources, which hides the using of this part's Properties for the name Resources.
    using Resources = Jalvavel.Edition.Properties.Resources;
    public static class ReportParamItemPrompt
    {
        private static string _incompleteFormMessage;

        /// <summary>
        /// Translated once, on first read, and the cached text is reused for every later incomplete
        /// root.
        /// </summary>
        private static string IncompleteFormMessage
        {
            get
            {
                if (_incompleteFormMessage == null)
                    _incompleteFormMessage = Traduction.TradWord("Paramètre incomplet");
                return _incompleteFormMessage;
            }
        }

        public static void AddParamTreeNode(AdvTree treeView, ParameterField param, ParameterField paramUserValue)
        {
            // The root's Tag carries the parameter name that GetParameterFields reads back as the
            // field name.
            if (param == null) return;
            // Création des noeud parent
            Node rootNode = new Node(param.PromptText);
            rootNode.Tag = param.Name;
            treeView.Nodes.Add(rootNode);
            string allLabel = Traduction.TradWord("Tous");
            // With no listed values, the only child is a checked all entry whose box is hidden, so
            // the user cannot uncheck it. This branch returns before the icon and the sort below
            // are applied.
            if (param.DefaultValues.Count <= 0)
            {
                // Aucune valeur répertoriée : un seul noeud, déjà sélectionné
                ParameterUserValue userValueSingle = new ParameterUserValue(allLabel, string.Empty, param.AllowCustomValues);
                Node itemChildSingle = GetParamNodeByItemValue(param, paramUserValue, userValueSingle);
                itemChildSingle.Checked = true;
                itemChildSingle.CheckBoxVisible = false;
                rootNode.Nodes.Add(itemChildSingle);
                rootNode.Expand();
                return;
            }
            // The all entry is editable here, so its cell holds free text that ScanChildNodes
            // sends as the value.
            if (param.AllowCustomValues)
            {
                // Création d'un noeud TOUS
                ParameterUserValue userValueAll = new ParameterUserValue(allLabel, string.Empty, true);
                Node itemChildAll = GetParamNodeByItemValue(param, paramUserValue, userValueAll);
                rootNode.Nodes.Add(itemChildAll);
            }
            foreach (ParameterDiscreteValue valueEntry in param.DefaultValues)
            {
                // Création des noeuds enfants répertoriés
                ParameterUserValue userValue = new ParameterUserValue(valueEntry.Value.ToString());
                Node itemChild = GetParamNodeByItemValue(param, paramUserValue, userValue);
                rootNode.Nodes.Add(itemChild);
            }
            // The root check box is only shown; ScanChildNodes reads leaves only and ignores the
            // root's own check state.
            if (param.EnableAllowMultipleValue)
            {
                rootNode.CheckBoxVisible = true;
            }
            rootNode.Image = Resources.blankIcon.ToBitmap();
            // After this line the children follow the sort rather than the order in which they
            // were added above.
            rootNode.Nodes.Sort();
            rootNode.Expand();
        }

        private static Node GetParamNodeByItemValue(ParameterField param, ParameterField paramUserValue, ParameterUserValue userValue)
        {
            Node itemChild = new Node(userValue.Value.ToString());
            itemChild.CheckBoxVisible = true;
            // In single-value mode the children look like radio buttons.
            if (param.EnableAllowMultipleValue == false) itemChild.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            // The previous values are matched against the node text, which is the display name,
            // not the edit text.
            ParameterDiscreteValue selectedValue = IsParamValueSelected(paramUserValue, itemChild.Text);
            if (selectedValue != null)
                // Affectation d'un élément déjà sélectionné
                itemChild.Checked = true;
            // Ajout des valeurs
            if (userValue.IsEditable)
            {
                // A previously saved value wins over the default edit text. For example, if the
                // all entry was saved with value "ABC" and description "Tous", the match by
                // description returns it and the cell is prefilled with "ABC".
                Cell editableCell = new Cell(selectedValue != null ? selectedValue.Value.ToString() : userValue.ElementValue);
                itemChild.Cells.Add(editableCell);
            }
            return itemChild;
        }

        public static ParameterFields GetParameterFields(SpTreeView treeView)
        {
            // Stays true only if every root has a checked leaf. The loop still visits every root,
            // so each incomplete one gets marked.
            bool valid = true;
            ParameterField paramR = null;
            ParameterFields paramRs = new ParameterFields();
            foreach (Node rootEntry in treeView.Nodes)
            {
                // Noeud parent
                paramR = new ParameterField();
                paramR.ParameterFieldName = rootEntry.Tag.ToString();
                if (ScanChildNodes(paramR, rootEntry))
                {
                    // Liste de paramètres remplie
                    paramRs.Add(paramR);
                    // Clears any error mark left by an earlier failed pass.
                    rootEntry.Style = null;
                    rootEntry.Tooltip = null;
                    rootEntry.Image = Resources.blankIcon.ToBitmap();
                }
                else
                {
                    rootEntry.Image = Resources.errorProviderIcon.ToBitmap();
                    rootEntry.Tooltip = IncompleteFormMessage;
                    valid = false;
                }
            }
            // Returns null as soon as any parameter is incomplete, even if other parameters were
            // filled.
            if (valid)
            {
                return paramRs;
            }
            // Liste de paramètres invalide
            return null;
        }

        /// <summary>
        /// Recurses to the leaves and returns true if at least one leaf under this node is checked.
        /// The |= visits every child without stopping, so each checked leaf is added.
        /// </summary>
        private static bool ScanChildNodes(ParameterField paramR, Node rootEntry)
        {
            bool result = false;
            if (rootEntry.Nodes.Count > 0)
            {
                foreach (Node childEntry in rootEntry.Nodes)
                {
                    result |= ScanChildNodes(paramR, childEntry);
                }
            }
            else
            {
                if (rootEntry.Checked)
                {
                    ParameterDiscreteValue definedValue = new ParameterDiscreteValue();
                    // An editable node has its added cell at index 1, after the node's own text
                    // cell. That cell's text becomes the value, and the node text becomes the
                    // description.
                    if (rootEntry.Cells.Count > 1)
                    {
                        definedValue.Value = rootEntry.Cells[1].Text;
                    }
                    else
                    {
                        definedValue.Value = rootEntry.Text;
                    }
                    ((ParameterValue)definedValue).Description = rootEntry.Text;
                    paramR.CurrentValues.Add(definedValue);
                    result = true;
                }
            }
            return result;
        }

        public static ParameterDiscreteValue IsParamValueSelected(ParameterField paramUserValue, string valueName)
        {
            // With no previous values, nothing is pre-selected.
            if (paramUserValue == null || paramUserValue.CurrentValues == null) return null;
            foreach (ParameterDiscreteValue userValue in paramUserValue.CurrentValues)
            {
                // Par défaut, le nom et la valeur sont les mêmes
                if (((ParameterValue)userValue).Description != userValue.Value.ToString())
                {
                    // Par descriptif ...
                    if (valueName == ((ParameterValue)userValue).Description) return userValue;
                }
                // Par valeur ...
                if (valueName == userValue.Value.ToString()) return userValue;
            }
            // The first previous value that matches wins.
            return null;
        }
    }

    /// <summary>
    /// A discrete value whose Value is the child's display text. ElementValue is the starting edit
    /// text, and IsEditable decides whether the node gets an editable cell.
    /// </summary>
    public class ParameterUserValue : ParameterDiscreteValue
    {
        private string _elementValue;
        private readonly bool _oEditable;

        public string ElementValue
        {
            get { return _elementValue; }
            set { _elementValue = value; }
        }

        public bool IsEditable
        {
            get { return _oEditable;}
        }

        /// <summary>
        /// A plain listed entry: not editable, with an empty edit text.
        /// </summary>
        public ParameterUserValue(string elementName)
            : this(elementName, string.Empty, false)
        { }

        public ParameterUserValue(string elementName, string elementValue, bool editable)
        {
            base.Value = elementName;
            _oEditable = editable;
            ElementValue = elementValue;
        }
    }
}
