/*
 * Fills the interface-service tree with one checkable node per import link, grouped by company and
 * then by link type, and moves saved service parameters between the form and the current
 * serviceParams object. The tree is rebuilt first, and only then are the saved link ids,
 * send-to-production ids and auto-nesting options laid onto it. Save copies the three collections
 * back by reference, so the lists the tree edits are the ones stored. The CNC and standard pairs
 * only fill or read their own controls and pick the matching contract tab.
 */
using DevComponents.AdvTree;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using NormeLin.Base.Link;
using Jalvavel.Processes.Base.Link;
using TeldaRia;
using TeldaRia.ServiceParams;
using System;
using System.Collections.Generic;
using static ck;

namespace Jalvavel.Forms.Data
{
    public sealed partial class FormServicesManager : FormStandardManager<FormServices>
    {
        private void LoadInterfaceServiceParams()
        {
            Node priorityNode;
            Dictionary<int, Node> dictionary;
            // The tree must be rebuilt before the saved ids are applied, because every id is
            // looked up as a node in it.
            this.FillInterfaceServiceTree();
            InterfaceServiceParams interfaceServiceParam = this.serviceParams as InterfaceServiceParams;
            if (interfaceServiceParam != null)
            {
                // These fields take the same list objects as the params, so removing a stale id
                // below also removes it from interfaceServiceParam.LinkIds.
                this.interfaceLinkIds = interfaceServiceParam.LinkIds;
                this.sendToProductionLinkIds = interfaceServiceParam.SendToProductionIds;
                this.autoNestingParams = interfaceServiceParam.AutoNestingIds;
                List<int> linkIds = interfaceServiceParam.LinkIds;
                if (linkIds != null && linkIds.Count > 0)
                {
                    int num1 = 0;
                    // The index only moves forward when a node is found; after a Remove the next
                    // id shifts into slot num1, so the loop re-reads that slot instead of skipping
                    // it.
                    while (num1 < this.interfaceLinkIds.Count)
                    {
                        int linkId = this.interfaceLinkIds[num1];
                        // Searches the whole tree, not just the top level, for the node named by a
                        // prefix and the link id.
                        Node[] found = base.Form.advInterfaceServiceTree.Nodes.Find(string.Concat(bhx(44013), linkId.ToString()), true);
                        if (found == null || found.Length == 0)
                        {
                            // An id with no node in the tree is dropped from both the link list
                            // and the send-to-production list, so saving later will not keep it.
                            this.interfaceLinkIds.Remove(linkId);
                            this.sendToProductionLinkIds?.Remove(linkId);
                            continue;
                        }
                        Node nodes = found[0];
                        nodes.Checked = true;
                        List<int> list = this.sendToProductionLinkIds;
                        if (list != null && list.Count > 0 && list.Contains(linkId))
                        {
                            // Cells[1] is the send-to-production cell that AddLinkNode adds only
                            // to FabJobProductionImport links; it is created disabled, so it is
                            // enabled here before being checked.
                            nodes.Cells[1].Enabled = true;
                            nodes.Cells[1].Checked = true;
                        }
                        SerializableDictionary<int, NestingAutoParams> serializableDictionary = this.autoNestingParams;
                        if (serializableDictionary != null
                            && ((Dictionary<int, NestingAutoParams>)serializableDictionary).Count > 0
                            && ((Dictionary<int, NestingAutoParams>)serializableDictionary).ContainsKey(linkId))
                        {
                            // Nodes[0] is the nesting subtree of the link; its Cells[1] is the
                            // nesting check cell, Nodes[0] under it holds the integer input and
                            // Nodes[1] holds the priority list.
                            nodes.Nodes[0].Cells[1].Enabled = true;
                            nodes.Nodes[0].Cells[1].Checked = true;
                            ((SpIntegerInput)nodes.Nodes[0].Nodes[0].Cells[1].HostedControl).Value = ((Dictionary<int, NestingAutoParams>)this.autoNestingParams)[linkId].AuthorizedTime;
                            priorityNode = nodes.Nodes[0].Nodes[1];
                            // Maps each priority value to its node so the nodes can be re-added in
                            // the saved order; two nodes with the same Value would make Add throw.
                            dictionary = new Dictionary<int, Node>();
                            foreach (Node node in priorityNode.Nodes)
                            {
                                dictionary.Add(((TradComboListItem)node.Tag).Value, node);
                            }
                            priorityNode.Nodes.Clear();
                            // Saved priorities are re-added in order and unknown values are
                            // skipped; removing each placed node keeps a repeated value from being
                            // added twice. Example: nodes 1, 2, 3 with saved [3, 1, 9] give 3, 1,
                            // and then 2 from the loop below.
                            foreach (int priority in ((Dictionary<int, NestingAutoParams>)this.autoNestingParams)[linkId].Priorities)
                            {
                                if (!dictionary.ContainsKey(priority))
                                {
                                    continue;
                                }
                                priorityNode.Nodes.Add(dictionary[priority]);
                                dictionary.Remove(priority);
                            }
                            // Priorities that were not saved are appended after the saved ones, so
                            // no node is lost from the list.
                            foreach (KeyValuePair<int, Node> keyValuePair in dictionary)
                            {
                                priorityNode.Nodes.Add(keyValuePair.Value);
                            }
                        }
                        // The nesting subtree, which only cycle links have, is enabled for every
                        // checked link, even one without saved nesting options.
                        if (nodes.Nodes.Count > 0)
                        {
                            nodes.Nodes[0].Enabled = true;
                        }
                        this.CheckFullyCheckedParents(nodes);
                        num1++;
                    }
                }
            }
            // Runs even when serviceParams is not InterfaceServiceParams, so the tab is always
            // shown.
            this.SelectContractTab(ServiceContractType.InterfaceServiceContract, null);
        }

        private void FillInterfaceServiceTree()
        {
            Action<NodeCollection, int, int> expand;
            // Clears the tree first, so calling this twice does not duplicate company or link
            // nodes.
            base.Form.advInterfaceServiceTree.Nodes.Clear();
            Link_Table serviceFabjobImportLinks = Link_Factory.GetServiceFabjobImportLinks();
            if (serviceFabjobImportLinks != null && serviceFabjobImportLinks.Count > 0)
            {
                foreach (Link_Row serviceFabjobImportLink in serviceFabjobImportLinks)
                {
                    // Only rows whose assembly passes CheckAssembly for
                    // IServiceFabricationJobImport get a node.
                    if (!serviceFabjobImportLink.CheckAssembly(typeof(IServiceFabricationJobImport)))
                    {
                        continue;
                    }
                    this.AddLinkNode(serviceFabjobImportLink);
                }
            }
            // Setting the delegate to null first lets the lambda call itself through expand.
            expand = null;
            expand = (NodeCollection nodes, int level, int maxLevel) =>
            {
                if (nodes == null)
                {
                    return;
                }
                foreach (Node node in nodes)
                {
                    node.Expand();
                    if (level < maxLevel)
                    {
                        expand(node.Nodes, level + 1, maxLevel);
                    }
                }
            };
            // Expands levels 0 to 2, the company, link type and link nodes; the nesting subtree
            // one level deeper stays collapsed.
            expand(base.Form.advInterfaceServiceTree.Nodes, 0, 2);
        }

        private void AddLinkNode(Link_Row linkRow)
        {
            // Rows of the same company share one top-level node, and rows of the same type share
            // one node under it.
            Node node = this.GetCompanyNode(linkRow.CPY_ID.ToInt32(0), linkRow.CPY_NAM.ToString());
            node.CheckBoxVisible = true;
            LinkType linkType = linkRow.LNK_TYP.ToEnumType<LinkType>();
            Node node1 = this.GetLinkTypeNode(node, linkType);
            node1.CheckBoxVisible = true;
            Node node2 = new Node(linkRow.LNK_NAM.ToString())
            {
                Name = string.Concat(bhx(43271), linkRow.LNK_ID.ToString()),
                CheckBoxVisible = true,
                TagString = linkRow.LNK_ID.ToString(),
                DragDropEnabled = false
            };
            node1.Nodes.Add(node2);
            // Only FabJobProductionImport links get the send-to-production cell and the nesting
            // subtree; other link types end here as plain checkable nodes.
            if (linkType != LinkType.FabJobProductionImport)
            {
                return;
            }
            Cell cell = new Cell()
            {
                Name = string.Concat(bhx(43491), node2.Name),
                CheckBoxVisible = true,
                Text = Traduction.TradWord(bhx(43083)),
                Enabled = false
            };
            node2.Cells.Add(cell);
            Node node3 = new Node()
            {
                Text = Traduction.TradWord(bhx(43021)),
                DragDropEnabled = false,
                Checked = true
            };
            Cell cell1 = new Cell()
            {
                Name = string.Concat(bhx(43487), node2.Name),
                CheckBoxVisible = true,
                Enabled = false
            };
            node3.Cells.Add(cell1);
            Node node4 = new Node()
            {
                Text = Traduction.TradWord(bhx(43306)),
                Editable = true,
                DragDropEnabled = false,
                Enabled = true
            };
            node3.Nodes.Add(node4);
            Cell cell2 = new Cell()
            {
                Name = string.Concat(bhx(43487), node2.Name),
                EditorType = eCellEditorType.Custom
            };
            // The integer input starts at 0 with a minimum of 0 and a step of 1, and the mouse
            // wheel is off.
            SpIntegerInput integerInput = new SpIntegerInput();
            integerInput.Value = 0;
            integerInput.MinValue = 0;
            integerInput.ShowUpDown = true;
            integerInput.InputMouseWheelEnabled = false;
            integerInput.ValueChanged += this.base_Form_numPortMDnsService_ValueChanged;
            integerInput.Increment = 1;
            // Tag points back to the hosting cell, so the ValueChanged handler can find the cell
            // from the control that raised the event.
            integerInput.Tag = cell2;
            // The control must be added to the tree's Controls collection and assigned as
            // HostedControl for the cell to show it.
            base.Form.advInterfaceServiceTree.Controls.Add(integerInput);
            cell2.HostedControl = integerInput;
            cell2.Text = bhx(43013);
            cell2.Editable = true;
            cell2.Enabled = true;
            node4.Cells.Add(cell2);
            ResultMebPriorityCollection resultMebPriorityCollection = ResultMebPriorityCollection.GetAll();
            Node node5 = new Node()
            {
                Text = Traduction.TradWord(bhx(43443)),
                Tag = resultMebPriorityCollection,
                DragDropEnabled = false
            };
            node3.Nodes.Add(node5);
            // DoTrad must stay before the loop below, which reads TradText into each priority
            // cell.
            resultMebPriorityCollection.DoTrad();
            foreach (ResultMebPriority resultMebPriority in resultMebPriorityCollection)
            {
                Node node6 = new Node()
                {
                    Name = string.Concat(bhx(43113), node2.Name, bhx(43128), resultMebPriority.Value.ToString()),
                    CheckBoxVisible = false,
                    Tag = resultMebPriority
                };
                node5.Nodes.Add(node6);
                Cell cell3 = new Cell()
                {
                    Name = string.Concat(bhx(43487), node2.Name),
                    CheckBoxVisible = false,
                    Text = resultMebPriority.TradText,
                    Enabled = false
                };
                node6.Cells.Add(cell3);
            }
            // Forces the expand button to show on the link node, which gets its one child, the
            // nesting subtree, only on the next line.
            node2.ExpandVisibility = eNodeExpandVisibility.Visible;
            node2.Nodes.Add(node3);
        }

        private Node GetCompanyNode(int num, string str)
        {
            string str1 = string.Concat(bhx(43185), num.ToString());
            // Searches only the top level, where company nodes live; the first match is reused.
            Node[] nodes = base.Form.advInterfaceServiceTree.Nodes.Find(str1, false);
            Node node = null;
            if (nodes != null && nodes.Length != 0)
            {
                node = nodes[0];
            }
            else
            {
                node = new Node(str)
                {
                    Name = str1,
                    DragDropEnabled = false
                };
                base.Form.advInterfaceServiceTree.Nodes.Add(node);
            }
            return node;
        }

        private Node GetLinkTypeNode(Node node, LinkType linkType)
        {
            string str = string.Concat(bhx(43229), ((int)linkType).ToString());
            // Searches only the children of the given company node, so each company gets its own
            // type nodes.
            Node[] nodes = node.Nodes.Find(str, false);
            Node node1 = null;
            if (nodes != null && nodes.Length != 0)
            {
                node1 = nodes[0];
            }
            else
            {
                // The node text is the translated link type, and its name holds the numeric enum
                // value.
                node1 = new Node(linkType.GetTrad())
                {
                    Name = str,
                    DragDropEnabled = false
                };
                node.Nodes.Add(node1);
            }
            return node1;
        }

        private void SaveInterfaceServiceParams()
        {
            // Writes nothing when serviceParams is not InterfaceServiceParams.
            InterfaceServiceParams interfaceServiceParam = this.serviceParams as InterfaceServiceParams;
            if (interfaceServiceParam != null)
            {
                interfaceServiceParam.LinkIds = this.interfaceLinkIds;
                interfaceServiceParam.SendToProductionIds = this.sendToProductionLinkIds;
                interfaceServiceParam.AutoNestingIds = this.autoNestingParams;
            }
        }

        private void LoadCncServiceParams()
        {
            CncServiceParams cncServiceParam = this.serviceParams as CncServiceParams;
            if (cncServiceParam != null)
            {
                // The workstation and employee boxes are filled only from CncServiceParams;
                // otherwise they keep their current values.
                base.Form.dbstbWs.ValeurCleInt = cncServiceParam.WsId;
                base.Form.dbstbEmployee.ValeurCleInt = cncServiceParam.EmpId;
            }
            this.SelectContractTab(ServiceContractType.CncServiceContract, null);
        }

        private void SaveCncServiceParams()
        {
            CncServiceParams cncServiceParam = this.serviceParams as CncServiceParams;
            if (cncServiceParam != null)
            {
                int wsId = Convert.ToInt32(base.Form.dbstbWs.ValeurCleInt);
                int empId = Convert.ToInt32(base.Form.dbstbEmployee.ValeurCleInt);
                // The recurrence is fixed at every 1 minute on each save, whatever was stored
                // before.
                cncServiceParam.RecurrenceType = RecurrenceType.Minutes;
                cncServiceParam.RecurrenceInterval = 1;
                cncServiceParam.WsId = wsId;
                cncServiceParam.EmpId = empId;
            }
        }

        private void LoadStandardServiceParams()
        {
            // Standard services have no parameters to load, so only the tab is selected.
            this.SelectContractTab(ServiceContractType.Standard, null);
        }
    }
}
