/*
 * Builds a DevComponents tree of Crystal Reports parameter prompts and reads the user's choices
 * back as parameter fields. AddParamTreeNode adds one top-level node per parameter, tagged with
 * its name, with one leaf per value choice, and pre-checks leaves that match values already held
 * in paramUserValue. GetParameterFields later walks the top-level nodes, gathers checked leaves
 * through the recursive IsCheckedParam, and flags any node without a checked leaf with an error
 * icon and tooltip.
 */
using CrystalDecisions.Shared;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.Base;
using Jalvavel.Edition.Properties;
using System;
using System.Drawing;

namespace Jalvavel.Edition.Cr1
{
	// 169 declares a namespace Jalvavel.Resources, which hides the using of this part's Properties for the name Resources.
	using Resources = Jalvavel.Edition.Properties.Resources;
	public static class ReportParamItemPrompt
	{
		/// <summary>
		/// Ajout d'une branche de paramètre
		/// </summary>
		public static void AddParamTreeNode(AdvTree treeView, ParameterField param, ParameterField paramUserValue)
		{
			string allWord;
			Node paramNode;
			// A null parameter adds no node at all.
			if (param is null) { return; }
			Node n = new Node(param.PromptText);

			n.Tag = param.Name;
			treeView.Nodes.Add(n);
			allWord = Traduction.TradWord("Tous");
			if (param.DefaultValues.Count > 0)
			{
				if (param.AllowCustomValues)
				{
					// user value to return all in value list
					ParameterUserValue allUserValue = new ParameterUserValue(allWord, string.Empty, true);
					n.Nodes.Add(GetUserValueNode(param, paramUserValue, allUserValue));
				}

				foreach (ParameterDiscreteValue item in param.DefaultValues)
				{
					ParameterUserValue userValue = new ParameterUserValue(item.Value.ToString());
					n.Nodes.Add(GetUserValueNode(param, paramUserValue, userValue));
				}
				// The parent gets a checkbox only for multi-value parameters; otherwise
				// GetUserValueNode makes the leaves radio buttons.
				if (param.EnableAllowMultipleValue)
				{
					n.CheckBoxVisible = true;
				}
				n.Image = Resources.blankIcon.ToBitmap();
				// Sorting runs after the "all" leaf is added, so that leaf is ordered by its text
				// among the defaults.
				n.Nodes.Sort();
				n.Expand();
			}
			else
			{
				// pas de proposition de valeurs
				ParameterUserValue userValue = new ParameterUserValue(allWord, string.Empty, param.AllowCustomValues);
				paramNode = GetUserValueNode(param, paramUserValue, userValue);
				paramNode.Checked = true;
				paramNode.CheckBoxVisible = false;
				n.Nodes.Add(paramNode);
				n.Expand();
			}
		}

		/// <summary>
		/// Renvoi les paramètres prix en compte
		/// </summary>
		public static ParameterFields GetParameterFields(SpTreeView treeView)
		{
			bool isValid = true;
			ParameterField param;
			ParameterFields fields = new ParameterFields();
			foreach (Node n in treeView.Nodes)
			{
				// A fresh field per top-level node; IsCheckedParam fills its CurrentValues.
				param = new ParameterField();
				if (IsCheckedParam(param, n) == true)
				{
					param.ParameterFieldName = n.Tag.ToString();
					fields.Add(param);
					n.Image = Resources.blankIcon.ToBitmap();
					n.Style = null;
					n.Tooltip = null;
				}
				else
				{
					n.Image = Resources.errorProviderIcon.ToBitmap();
					n.Tooltip = GetInvalidStyleMsg();
					isValid = false;
				}
			}
			// If any node lacks a value, the caller gets null rather than a partial set.
			if (isValid) { return fields; }
			return null;
		}

		public static ParameterDiscreteValue IsParamValueSelected(ParameterField paramUserValue, string valueName)
		{
			if (paramUserValue is null || paramUserValue.CurrentValues is null) { return null; }

			// A value with Value "12" and Description "Paris" matches either "Paris" or "12".
			foreach (ParameterDiscreteValue item in paramUserValue.CurrentValues)
			{
				if (item.Description != item.Value.ToString())
				{
					if (valueName == item.Description) { return item; }
				}
				if (valueName == item.Value.ToString()) { return item; }
			}
			return null;
		}

		private static bool IsCheckedParam(ParameterField param, Node n)
		{
			bool isValid = false;

			if (n.Nodes.Count > 0)
			{
				foreach (Node x in n.Nodes)
				{
					// The |= keeps visiting every child, so all checked leaves are added, not only
					// the first.
					isValid |= IsCheckedParam(param, x);
				}
			}
			else
			{
				if (n.Checked)
				{
					ParameterDiscreteValue paramValue = new ParameterDiscreteValue();
					// An editable leaf sends its cell text; otherwise the node text serves as both
					// value and description.
					paramValue.Value = n.Cells.Count > 1 ? n.Cells[1].Text : n.Text;
					paramValue.Description = n.Text;
					param.CurrentValues.Add(paramValue);
					isValid = true;
				}
			}
			return isValid;
		}

		/// <summary>
		/// Création d'un noeud de valeur pour un paramètre
		/// </summary>
		private static Node GetUserValueNode(ParameterField param, ParameterField paramUserValue, ParameterUserValue userValue)
		{
			Node n = new Node(userValue.Value.ToString());
			n.CheckBoxVisible = true;
			if (param.EnableAllowMultipleValue == false)
			{
				n.CheckBoxStyle = eCheckBoxStyle.RadioButton;
			}
			ParameterDiscreteValue paramValue = IsParamValueSelected(paramUserValue, n.Text);
			if (paramValue is object)
			{
				n.Checked = true;
			}
			if (userValue.IsEditable)
			{
				// The cell shows the previously selected value when one matched, else the default
				// element value.
				Cell c = new Cell(paramValue is object ? paramValue.Value.ToString() : userValue.ElementValue);
				n.Cells.Add(c);
			}
			return n;
		}

		/// <summary>
		/// Translated once, on first use, then reused.
		/// </summary>
		private static string invalidMsgStyle;
		private static string GetInvalidStyleMsg()
		{
			if (invalidMsgStyle is null)
			{
				invalidMsgStyle = Traduction.TradWord("Au moins une branche ne comporte aucune valeur");
			}
			return invalidMsgStyle;
		}
	}

	public class ParameterUserValue : ParameterDiscreteValue
	{
		private string _elementValue;
		public string ElementValue
		{
			get { return _elementValue; }
			set { _elementValue = value; }
		}
		private bool _editable;
		public bool IsEditable { get { return _editable; } }

		/// <summary>
		/// Builds a non-editable value with an empty element value.
		/// </summary>
		public ParameterUserValue(string elementName) : this(elementName, string.Empty, false)
		{
		}
		public ParameterUserValue(string elementName, string elementValue, bool editable)
		{
			base.Value = elementName;
			_editable = editable;
			ElementValue = elementValue;
		}
	}
}
