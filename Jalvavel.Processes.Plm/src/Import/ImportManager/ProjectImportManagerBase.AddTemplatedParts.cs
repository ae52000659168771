/*
 * Builds the import's part rows and their problem records. AddTemplatedParts loads the parts
 * linked to templates for the given import ids and turns them into a two-level checkbox tree of
 * templates and their parts. It hands that tree to SetChildPart, then appends one row to
 * bridadorPartTable for each checked child part. CheckPartProblems later scans bridadorPartTable
 * against profileTable and three name lists, and rebuilds bridadorPartPbSuiviTable with error
 * codes before bulk-saving it.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevComponents.AdvTree;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Profile;
using NormeLin.Plm.Import.Bridador_Part;
using NormeLin.Plm.Import.Bridador_Part_Pb_Suivi;
using NormeLin.Plm.Part;
using Jalvavel.Processes.Plm.Import.Objects;

namespace Jalvavel.Processes.Plm.Import.ImportManager
{
    public partial class ProjectImportManagerBase
    {
        private void AddTemplatedParts(Dictionary<int, Part_Import> partImports)
        {
            // A null or empty dictionary returns at once, and no query is made.
            if (partImports == null || partImports.Count <= 0)
            {
                return;
            }
            DataTable templatedParts = Part_Factory.GetTemplatedParts(partImports.Keys.ToArray());
            if (templatedParts.Rows.Count <= 0)
            {
                return;
            }
            List<Node> templateNodes = new List<Node>();
            Node templateNode = null;
            foreach (DataRow row in templatedParts.Rows)
            {
                // Rows are grouped only when they are consecutive. A template id that comes back
                // after a different id starts a second node, so this depends on the order in which
                // the rows are returned.
                int templateId = row[abc.lch(173981)].ToInt32(0);
                // The null test catches the first row, where no template node exists yet.
                if (templateNode == null || templateNode.DataKey.ToInt32(0) != templateId)
                {
                    templateNode = new Node();
                    templateNode.DataKey = templateId;
                    // Both levels keep their source DataRow in Tag. The child's row is read back
                    // later to fill the new part.
                    templateNode.Tag = row;
                    templateNode.CheckBoxThreeState = true;
                    templateNode.CheckBoxVisible = true;
                    templateNode.CheckState = System.Windows.Forms.CheckState.Unchecked;
                    templateNode.Text = string.Format(abc.lch(173902), row[abc.lch(173709)].ToString().Trim(), row[abc.lch(173724)].ToString().Trim());
                    templateNodes.Add(templateNode);
                }
                Node partNode = new Node();
                partNode.DataKey = row[abc.lch(173663)].ToInt32(0);
                partNode.Tag = row;
                partNode.CheckBoxThreeState = false;
                partNode.CheckBoxVisible = true;
                partNode.CheckState = System.Windows.Forms.CheckState.Unchecked;
                partNode.Text = string.Format(abc.lch(173902), row[abc.lch(173647)].ToString().Trim(), row[abc.lch(173639)].ToString().Trim());
                templateNode.Nodes.Add(partNode);
            }
            // SetChildPart gets the whole tree. When it returns false, nothing is added to
            // bridadorPartTable.
            if (!SetChildPart(templateNodes.ToArray()))
            {
                return;
            }
            // The set collects each checked child id, plus its template's id when at least one
            // child is checked. For example, template 10 with children 11 and 12, of which only 12
            // is checked, gives {12, 10}.
            HashSet<int> hashSet = new HashSet<int>();
            foreach (Node item in templateNodes)
            {
                bool flag = false;
                foreach (Node node in item.Nodes)
                {
                    if (node.Checked)
                    {
                        hashSet.Add((int)node.DataKey);
                        flag = true;
                    }
                }
                if (flag)
                {
                    hashSet.Add((int)item.DataKey);
                }
            }
            // One query loads every part row that the next loop looks up by id.
            Part_Table partTable = Part_Factory.GetByIdList(hashSet);
            foreach (Node item in templateNodes)
            {
                partTable.FindID((int)item.DataKey);
                // The template id must be a key of partImports, or the dictionary indexer throws.
                // The matching import supplies the source names for every child of that template.
                Part_Import partImport = partImports[(int)item.DataKey];
                foreach (Node node in item.Nodes)
                {
                    if (!node.Checked)
                    {
                        continue;
                    }
                    DataRow row = (DataRow)node.Tag;
                    // The row is built on bridadorPartTable's schema before FillBridadorPart
                    // receives it along with the child's DataRow values.
                    Bridador_Part_Row bridadorPartRow = new Bridador_Part_Row(bridadorPartTable.GetTable());
                    bridadorPartRow.PCE_ID = (int)node.DataKey;
                    // Starts at 0 and becomes 2 below when setModified rejects the loaded part row.
                    bridadorPartRow.BOO_ADD = 0;
                    FillBridadorPart(partImport, bridadorPartTable, bridadorPartRow, row[abc.lch(173654)].ToInt32(0), false, row[abc.lch(173647)].ToString(), row[abc.lch(173639)].ToString());
                    ((Part_Row)bridadorPartRow).COM_SRC = partImport.COM_NAM;
                    ((Part_Row)bridadorPartRow).PCE_SRC = partImport.PCE_NAM;
                    Part_Row partRow = partTable.FindID((int)node.DataKey);
                    // The loaded part row is passed in before setModified, which then decides on
                    // that same row.
                    bridadorPartRow.SetInPartRow(partRow);
                    if (!setModified(partRow))
                    {
                        bridadorPartRow.BOO_ADD = 2;
                    }
                }
            }
        }

        private void CheckPartProblems()
        {
            // The table is replaced on every call, so problems from an earlier run are discarded
            // rather than merged.
            bridadorPartPbSuiviTable = Bridador_Part_Pb_Suivi_Factory.GetEmptyTable();
            foreach (Bridador_Part_Row item in (SortableBindingList<Bridador_Part_Row>)bridadorPartTable)
            {
                // Complex rows get no checks and no error records at all.
                if (!item.IsComplex)
                {
                    int? num = null;
                    if (!string.IsNullOrEmpty(item.PCE_CHK_IMPORT))
                    {
                        // The stored code must be numeric text, because int.Parse throws on
                        // anything else.
                        num = int.Parse(item.PCE_CHK_IMPORT);
                    }
                    Profile_Row profile_Row = profileTable.FindPrimaryKey(((Part_Row)item).PRF_NAM.ToString());
                    if (profile_Row == null)
                    {
                        // When the primary-key lookup fails, the code falls back to a linear scan
                        // that compares the string forms of the profile names.
                        profile_Row = ((IEnumerable<Profile_Row>)profileTable).FirstOrDefault((Profile_Row w) => w.PRF_NAM.ToString() == ((Part_Row)item).PRF_NAM.ToString());
                    }
                    // A length under 1 is flagged unless the profile category starts with 'X'. The
                    // check is skipped when the stored code is already 1001, so the code is added
                    // only once, at the end.
                    if (item.PCE_LEN.ToDouble(0.0) < 1.0 && profile_Row != null && profile_Row.PRF_CAT.ToString()[0] != 'X' && (!num.HasValue || num.Value != 1001))
                    {
                        bridadorPartPbSuiviTable.AddError(item, 1001);
                    }
                    if (profile_Row != null)
                    {
                        // Categories 'R', '5' and '6' need a width of at least 1. 'F' always
                        // records 1006, and every other category gets no width check. For example,
                        // an 'R' part with width 0.5 and stored code "1002" gets 1002 once, from
                        // the final step.
                        switch (profile_Row.PRF_CAT.ToString()[0])
                        {
                            case 'R':
                                if (item.PCE_WDT.ToDouble(0.0) < 1.0 && (!num.HasValue || num.Value != 1002))
                                {
                                    bridadorPartPbSuiviTable.AddError(item, 1002);
                                }
                                break;
                            case '5':
                                if (item.PCE_WDT.ToDouble(0.0) < 1.0 && (!num.HasValue || num.Value != 1002))
                                {
                                    bridadorPartPbSuiviTable.AddError(item, 1002);
                                }
                                break;
                            case '6':
                                if (item.PCE_WDT.ToDouble(0.0) < 1.0 && (!num.HasValue || num.Value != 1002))
                                {
                                    bridadorPartPbSuiviTable.AddError(item, 1002);
                                }
                                break;
                            case 'F':
                                bridadorPartPbSuiviTable.AddError(item, 1006);
                                break;
                        }
                    }
                    // Each lookup key joins COM_NAM, a separator and PCE_NAM. A null name
                    // contributes nothing through ?. and string concatenation.
                    if (mListPartHoleError.Contains(item.COM_NAM?.ToString() + abc.lch(173543) + item.PCE_NAM?.ToString()))
                    {
                        bridadorPartPbSuiviTable.AddError(item, 1003);
                    }
                    if (mListPartMarkError.Contains(item.COM_NAM?.ToString() + abc.lch(173543) + item.PCE_NAM?.ToString()))
                    {
                        bridadorPartPbSuiviTable.AddError(item, 1012);
                    }
                    if (partsWithGeneratedProfileName.Contains(item.COM_NAM?.ToString() + abc.lch(173543) + item.PCE_NAM?.ToString()))
                    {
                        bridadorPartPbSuiviTable.AddError(item, 1013);
                    }
                    if (num.HasValue)
                    {
                        // A stored import code is always recorded, whatever the checks above
                        // found.
                        bridadorPartPbSuiviTable.AddError(item, num.Value);
                    }
                }
            }
            // The rebuilt table is written in one bulk call.
            ConnexionManager.PlmMain.SaveBulk((SOLVEVAN_Table)bridadorPartPbSuiviTable, abc.lch(173554), false);
        }
    }
}
