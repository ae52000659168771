/*
 * Builds two-level checkbox trees from configuration lists read through this assembly, lets a
 * separate category tree show or hide profile nodes, and turns the checked entries into an SQL
 * script that it can run. LoadWizardConfig makes one root per configuration, with one child per
 * distinct display value whose DataKey holds the item. LoadProfileCategories stores the profile
 * items of each category in that category node's Tag. The UpdateProfileNode methods use those
 * lists to find matching child nodes by DataKey, sync their visibility and refresh the parent
 * check state. GetSelectedItems feeds GetScript, which feeds ExecuteScript. The translation
 * helpers relabel nodes in place.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevComponents.AdvTree;
using ElnoRa;
using ValvoNia.Base;
using NormeLin;
using Jalvavel.Forms.Data.FileData;

namespace Jalvavel.Forms.Data
{
    public static class WizardTreeHelper
    {
        public const string MaterialFilePath = "Jalvavel.Forms.Data.WizardFile.Material.xlsx";
        public const string ProfileFilePath = "Jalvavel.Forms.Data.WizardFile.Profile.xlsx";

        public static IFileConfigList<T> ReadConfigFile<T>(string path) where T : IFileConfigItem, new()
        {
            // Resolves the path against the assembly that defines this class, so callers in other
            // assemblies still read this assembly's files.
            return FileConfigList<T>.ReadConfigFile(System.Reflection.Assembly.GetAssembly(typeof(WizardTreeHelper)), path);
        }

        public static void LoadWizardConfig<T>(this AdvTree tree, string path, string displayPropertyName = null) where T : IFileConfigItem, new()
        {
            var list = FileConfigList<T>.ReadConfigFile(System.Reflection.Assembly.GetAssembly(typeof(WizardTreeHelper)), path);

            LoadWizardConfig<T>(tree, list, displayPropertyName);
        }
        /// <summary>
        /// Flattens every profile item of every configuration into one top-level node per distinct
        /// Category value. For example, categories A, B, A give two nodes, and A's Tag list holds
        /// two items. Nodes start checked, so all profiles are visible until a category is
        /// unchecked.
        /// </summary>
        public static void LoadProfileCategories(this AdvTree tree, IFileConfigList<ProfileFileConfigItem> list)
        {
            if (tree == null) { throw new ArgumentNullException(nameof(tree)); };
            if (list == null) { throw new ArgumentNullException(nameof(list)); };

            tree.BeginUpdate();

            tree.Nodes.Clear();

            // Declared outside both loops, so a category that appears in several configurations
            // still gets a single node.
            var occurs = new Dictionary<string, Node>();

            var items = list.List;
            FileConfigItem[] subitems;

            Node categoryNode;
            string categoryName;


            for (int i = 0; i < items.Length; i++)
            {
                // Throws InvalidCastException if an entry does not implement
                // IFileConfig<FileConfigItem>.
                subitems = ((IFileConfig<FileConfigItem>)items[i]).Items;

                for (int j = 0; j < subitems.Length; j++)
                {
                    // Every subitem is assumed to be a ProfileFileConfigItem; any other type
                    // throws here.
                    var profile = (ProfileFileConfigItem)subitems[j];

                    categoryName = profile.GetPropertyValue("Category");

                    if (occurs.ContainsKey(categoryName))
                    {
                        ((List<FileConfigItem>)occurs[categoryName].Tag).Add(profile);
                    }
                    else
                    {
                        categoryNode = new Node(categoryName)
                        {
                            ImageKey = categoryName,
                            CheckState = System.Windows.Forms.CheckState.Checked,
                            CheckBoxVisible = true,
                            Tag = new List<FileConfigItem>() { profile }
                        };

                        tree.Nodes.Add(categoryNode);

                        occurs.Add(categoryName, categoryNode);
                    }
                }
            }

            tree.EndUpdate();
        }

        /// <summary>
        /// Derives the parent state from its visible children only. If all share a state, the
        /// parent takes it; any mismatch gives Indeterminate. For example, Checked, hidden
        /// Unchecked, Checked gives Checked. With no visible children, the parent is left
        /// unchanged.
        /// </summary>
        public static void UpdateCheckedNode(this Node parentNode)
        {
            if (parentNode == null) { throw new ArgumentNullException(nameof(parentNode)); }

            CheckState? parentCheckState = null;

            foreach (Node child in parentNode.Nodes)
            {
                if (child.Visible == false) { continue; }

                if (parentCheckState == null)
                {
                    // The first visible child seeds the state, so its own comparison on the next
                    // line always matches.
                    parentCheckState = child.CheckState;
                }

                if (parentCheckState == child.CheckState) continue;

                parentCheckState = CheckState.Indeterminate;

                break;
            }

            if (parentCheckState == null) { return; }

            parentNode.CheckState = parentCheckState.Value;
        }

        /// <summary>
        /// Applies every category node in turn, bringing the whole profile tree in line with the
        /// category tree.
        /// </summary>
        public static void UpdateProfileNodeForCategoryTree(this AdvTree profileTree, AdvTree profileCategoryTree)
        {
            if (profileTree == null) { throw new ArgumentNullException(nameof(profileTree)); }
            if (profileCategoryTree == null) { throw new ArgumentNullException(nameof(profileCategoryTree)); }

            foreach (Node categoryNode in profileCategoryTree.Nodes)
            {
                profileTree.UpdateProfileNodeForCategoryNode(categoryNode);
            }
        }

        /// <summary>
        /// Each profile listed in the category's Tag is looked up in the profile tree by DataKey.
        /// The node's visibility then follows the category's Checked flag.
        /// </summary>
        public static void UpdateProfileNodeForCategoryNode(this AdvTree profileTree, Node profileCategoryNode)
        {
            if (profileTree == null) { throw new ArgumentNullException(nameof(profileTree)); }
            if (profileCategoryNode == null) { throw new ArgumentNullException(nameof(profileCategoryNode)); }

            if (profileCategoryNode.Tag != null)
            {
                if (profileCategoryNode.Tag is List<FileConfigItem>)
                {
                    foreach (ProfileFileConfigItem profile in (List<FileConfigItem>)profileCategoryNode.Tag)
                    {
                        var node = profileTree.FindNodeByDataKey(profile);

                        if (node != null)
                        {
                            // Skips nodes that are already in the right state, so their parent is
                            // not recomputed needlessly.
                            if (node.Visible == profileCategoryNode.Checked) { continue; }

                            node.Visible = profileCategoryNode.Checked;

                            if (node.Visible == false)
                            {
                                // A hidden node is unchecked, so showing it again does not bring
                                // back an old selection.
                                node.Checked = false;
                            }

                            // In LoadWizardConfig only child nodes get a DataKey, so a node found
                            // there has a root parent. A node without a parent would throw here.
                            UpdateCheckedNode(node.Parent);
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Each configuration becomes a root with its translated name, the configuration in Tag,
        /// and ImageIndex 1. Subitems are grouped by display value within that root only. For
        /// example, values X, Y, X give children X and Y, and X keeps the first item as its
        /// DataKey.
        /// </summary>
        public static void LoadWizardConfig<T>(this AdvTree tree, IFileConfigList<T> list, string displayPropertyName = null) where T : IFileConfigItem, new()
        {
            if (tree == null) { throw new ArgumentNullException(nameof(tree)); };
            if (list == null) { throw new ArgumentNullException(nameof(list)); };

            tree.BeginUpdate();

            tree.Nodes.Clear();

            var items = list.List;
            FileConfigItem[] subitems;

            Node rootNode;
            Node parentNode;
            string propValue;

            foreach (IFileConfig<FileConfigItem> config in items)
            {
                subitems = config.Items;

                rootNode = new Node(Traduction.TradWord(config.Name))
                {
                    CheckBoxVisible = true,
                    CheckState = CheckState.Unchecked,
                    Tag = config,
                    ImageIndex = 1
                };

                tree.Nodes.Add(rootNode);

                var occurs = new Dictionary<string, Node>();

                foreach (var subitem in subitems)
                {
                    propValue = subitem.Name;

                    if (!string.IsNullOrEmpty(displayPropertyName))
                    {
                        // A null, empty or whitespace property name falls back to the item's Name.
                        if (!string.IsNullOrWhiteSpace(displayPropertyName))
                        {
                            propValue = subitem.GetPropertyValue(displayPropertyName);
                        }
                    }

                    if (!occurs.ContainsKey(propValue))
                    {
                        parentNode = new Node(propValue)
                        {
                            CheckBoxVisible = true,
                            CheckState = CheckState.Unchecked,
                            ImageIndex = 0,
                            DataKey = subitem
                        };

                        rootNode.Nodes.Add(parentNode);

                        occurs.Add(propValue, parentNode);
                    }
                }
            }

            tree.EndUpdate();
        }

        /// <summary>
        /// Only second-level nodes that are both checked and visible are collected. Items are
        /// deduplicated by Name across all roots, and the first one found is kept. Nodes whose
        /// DataKey is not a FileConfigItem are ignored.
        /// </summary>
        public static IFileConfigItem[] GetSelectedItems(this AdvTree tree)
        {
            var resultDic = new Dictionary<string, IFileConfigItem>();

            foreach (Node rootNode in tree.Nodes)
            {
                foreach (Node occurNode in rootNode.Nodes)
                {
                    if (occurNode.Checked == false) { continue; }

                    if (occurNode.Visible == false) { continue; }

                    var item = occurNode.DataKey as FileConfigItem;

                    if (item != null)
                    {
                        if (resultDic.ContainsKey(item.Name) == false)
                        {
                            resultDic.Add(item.Name, item);
                        }
                    }
                }
            }

            return resultDic.Values.ToArray();
        }

        /// <summary>
        /// Appends one insert query per selected item, each on its own line. Returns an empty
        /// string when nothing is selected.
        /// </summary>
        public static string GetScript(this AdvTree tree, int usrIdc, int usrIdm)
        {
            var result = new StringBuilder();

            var items = tree.GetSelectedItems();

            FileConfigItem item;

            for (int i = 0; i < items.Length; i++)
            {
                item = (FileConfigItem)items[i];

                result.AppendLine(item.GetInsertQuery(usrIdc, usrIdm));
            }

            return result.ToString();
        }

        public static void ExecuteScript(this AdvTree tree, int usrIdc, int usrIdm, ConnectionFlavorBase cnxObject = null)
        {
            // Without an explicit connection, ConnexionManager.Default is used.
            if (cnxObject == null) { cnxObject = ConnexionManager.Default; }

            string script = tree.GetScript(usrIdc, usrIdm);

            // A blank script is not sent; otherwise the whole multi-line script runs as a single
            // command.
            if (string.IsNullOrEmpty(script) == false && string.IsNullOrWhiteSpace(script) == false)
            {
                cnxObject.GetCommand(script).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Only top-level nodes whose Tag is a configuration are relabelled. This re-applies the
        /// translation done in LoadWizardConfig, for example after a language change.
        /// </summary>
        public static void TradWizardConfig(this AdvTree tree)
        {
            if (tree == null) { throw new ArgumentNullException(nameof(tree)); }

            foreach (Node node in tree.Nodes)
            {
                var item = node.Tag as IFileConfig<FileConfigItem>;

                if (item != null)
                {
                    node.Text = Traduction.TradWord(item.Name);
                }
            }
        }
        public static void TradParameters(this AdvTree tree)
        {
            if (tree == null) { throw new ArgumentNullException(nameof(tree)); }

            foreach (Node node in tree.Nodes)
            {
                node.TradParameters();
            }
        }
        /// <summary>
        /// On the first call the original text is saved in DataKeyString. Later calls then
        /// translate from that key rather than from already translated text. For example, "Width"
        /// is stored once and then translated again on each call.
        /// </summary>
        public static void TradParameters(this Node node)
        {
            if (node == null) { throw new ArgumentNullException(nameof(node)); }

            if (string.IsNullOrEmpty(node.DataKeyString))
            {
                node.DataKeyString = node.Text;
            }

            node.Text = Traduction.TradWord(node.DataKeyString);

            // The first cell's hosted control is translated only when the node has more than one
            // cell.
            if (node.Cells.Count > 1)
            {
                if (node.Cells[0].HostedControl != null)
                {
                    SP_Traduction.TradControl(node.Cells[0].HostedControl);
                }
            }

            // Recurses so that the whole subtree is relabelled.
            foreach (Node cNode in node.Nodes)
            {
                cNode.TradParameters();
            }
        }
    }
}
