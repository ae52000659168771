/*
 * Tree node for an employee row that is linked to an employee–workstation row. The node text is
 * the trimmed registration number. With withInfos, extra columns show the badge, last and first
 * names, phone, approval roles and employee functions; with withExpiry, a last column shows an
 * expiry icon. ResetBinding receives a DataChanged naming the changed source and property, or null
 * for a full refresh, and rewrites only the cells tied to that property. The constructor adds the
 * cells in a fixed order, so column positions depend on which flags were passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElnoRa.Data.Nodes;
using ValvoNia.Base;
using NormeLin.Plm.EmpWs;
using DevComponents.AdvTree;
using ValvoNia.Base.Enums;
using ElnoRa.Data.Alridex.Properties;
using ValvoNia.Base.Extensions;
using DevComponents.DotNetBar;
using NormeLin.Base.Employee;

namespace ElnoRa.Data.Alridex.Employee
{
    public partial class EmployeeNode : BaseLinkNode<Employee_Row, EmpWs_Row>
    {
        /// <summary>
        /// Each cell stays null unless its flag was passed to the constructor; ResetBinding checks
        /// withInfos or withExpiry before touching it.
        /// </summary>
        Cell cellBadge, cellLastName, cellFirstName, cellPhone, cellFunc, cellApprover, cellExpiriy;
        bool withInfos;
        bool withExpiry;
        public EmployeeNode(Employee_Row row, EmpWs_Row groupForUsersRow, ButtonItem contextMenu, bool withInfos = false, bool withExpiry = false)
            : base(row, groupForUsersRow, contextMenu)
        {

            // The name is "N" plus the employee id, with 0 passed as the fallback value, so id 42
            // gives "N42".
            this.Name = "N" + row.EMP_ID.ToInt32(0);

            UpdateImage();

            this.withInfos = withInfos;
            if (withInfos)
            {
                cellBadge = new Cell();
                Cells.Add(cellBadge);
                cellLastName = new Cell();
                Cells.Add(cellLastName);
                cellFirstName = new Cell();
                Cells.Add(cellFirstName);
                cellPhone = new Cell();
                Cells.Add(cellPhone);
                cellApprover = new Cell();
                Cells.Add(cellApprover);
                cellFunc = new Cell();
                Cells.Add(cellFunc);

                // This call runs before withExpiry is assigned, so its expiry branch is skipped
                // here and cellExpiriy, not yet created, is never touched.
                this.ResetBinding();
            }

            this.withExpiry = withExpiry;
            if (withExpiry)
            {
                // The expiry cell is always the last column, placed after the six info cells when
                // withInfos is also set.
                cellExpiriy = new Cell();
                Cells.Add(cellExpiriy);
            }
        }

        /// <summary>
        /// Only EXPIRING and EXPIRED show an image and tooltip; any other level clears them.
        /// </summary>
        private void setExpiry(ExpiryLevel a)
        {
            switch (a)
            {
                case ExpiryLevel.DueToExpire:
                    cellExpiriy.Images.Image = Resources.Warning16x16.ToBitmap();
                    cellExpiriy.Tooltip = Traduction.TradWord("Visa(s) bientôt expiré(s)");
                    break;
                case ExpiryLevel.Expired:
                    cellExpiriy.Images.Image = Resources.Error16x16.ToBitmap();
                    cellExpiriy.Tooltip = Traduction.TradWord("Visa(s) expiré(s)");
                    break;
                default:
                    cellExpiriy.Images.Image = null;
                    cellExpiriy.Tooltip = "";
                    break;
            }
        }

        public void UpdateImage()
        {
            // The image is reset to the employee image first and switched to the interim image
            // only when WAPP_NB is positive. For example, 3 gives INTERIM and 0 keeps EMPLOYEE.
            ImageIndex = (int)EmployeeNodeImage.EMPLOYEE;
            if (Row.WAPP_NB.ToInt32(0) > 0)
                ImageIndex = (int)EmployeeNodeImage.INTERIM;
        }

        protected override void ResetBinding(DataChanged dataChanged = null)
        {
            // Row changes and a null full refresh share this block. Each field is rewritten when
            // the argument is null, when the property name is empty, or when the name matches that
            // field.
            if (dataChanged == null || dataChanged.Source == SourceChanged.Row)
            {
                if (dataChanged == null || String.IsNullOrEmpty(dataChanged.PropertyName) || dataChanged.PropertyName == nameof(Employee_Row.EMP_REG_NUM))
                    this.Text = Row.EMP_REG_NUM.ToString().Trim();

                if (withInfos)
                {
                    if (dataChanged == null || String.IsNullOrEmpty(dataChanged.PropertyName) || dataChanged.PropertyName == nameof(Employee_Row.EMP_BADGE_NUM))
                        cellBadge.Text = Row.EMP_BADGE_NUM.ToString().Trim();
                }
                if (withInfos)
                {
                    if (dataChanged == null || String.IsNullOrEmpty(dataChanged.PropertyName) || dataChanged.PropertyName == nameof(Employee_Row.EMP_NAME))
                        cellLastName.Text = Row.EMP_NAME.ToString().Trim();
                }
                if (withInfos)
                {
                    if (dataChanged == null || String.IsNullOrEmpty(dataChanged.PropertyName) || dataChanged.PropertyName == nameof(Employee_Row.EMP_1ST_NAME))
                        cellFirstName.Text = Row.EMP_1ST_NAME.ToString().Trim();
                }
                if (withInfos)
                {
                    if (dataChanged == null || String.IsNullOrEmpty(dataChanged.PropertyName) || dataChanged.PropertyName == nameof(Employee_Row.EMP_TEL))
                        cellPhone.Text = Row.EMP_TEL.ToString().Trim();
                }
                if (withInfos)
                {
                    if (dataChanged == null ||
                        String.IsNullOrEmpty(dataChanged.PropertyName) ||
                        dataChanged.PropertyName == nameof(Employee_Row.EMP_FUNC) ||
                        dataChanged.PropertyName == nameof(Employee_Row.EMP_SUPER))
                    {

                        // The function cell joins the translated EMP_SUPER label and the flag
                        // names with ", ". For example, EMP_SUPER true plus two set flags gives
                        // three entries; nothing set gives an empty string.
                        var approver = new List<string>();
                        if (Row.EMP_SUPER.ToBoolean(false))
                            approver.Add(Traduction.TradWord("Serveur"));

                        // The flag loop runs only when EMP_FUNC converts to a positive number.
                        // Each declared member whose bits are all present in EmployeeFunctions is
                        // listed.
                        if (Row.EMP_FUNC.ToInt32(0) > 0)
                        {
                            foreach (EmployeeFunction e in Enum.GetValues(typeof(EmployeeFunction)))
                            {
                                // Undefined is skipped because HasFlag on a zero-valued flag is
                                // always true.
                                if (e != EmployeeFunction.Undefined)
                                {
                                    if (Row.EmployeeFunctions.HasFlag(e))
                                        approver.Add(e.GetTrad());
                                }
                            }
                        }
                        cellFunc.Text = String.Join(", ", approver);
                    }
                }
                if (withExpiry)
                {
                    if (dataChanged == null ||
                        String.IsNullOrEmpty(dataChanged.PropertyName) ||
                        dataChanged.PropertyName == nameof(Employee_Row.EXPIRY))
                    {
                        // A null EXPIRY leaves the cell's current image and tooltip unchanged.
                        if (Row != null && Row.EXPIRY != null)
                        {
                            // With no current SynchronizationContext, setExpiry is run on the tree
                            // control's thread through a synchronous Invoke; otherwise it is
                            // called directly.
                            if (System.Threading.SynchronizationContext.Current != null)
                                setExpiry(Row.EXPIRY.ToEnumType<ExpiryLevel>());
                            else
                            {
                                this.TreeControl.Invoke(new Action<ExpiryLevel>(setExpiry), Row.EXPIRY.ToEnumType<ExpiryLevel>());
                            }
                        }


                    }
                }
            }

            // Link-row changes update only the approver column, and a null LinkRow leaves that
            // column as it was.
            if (dataChanged == null || dataChanged.Source == SourceChanged.LinkRow)
                if (this.LinkRow != null)
                {
                    if (withInfos)
                    {
                        if (dataChanged == null || String.IsNullOrEmpty(dataChanged.PropertyName) || dataChanged.PropertyName == nameof(EmpWs_Row.EMW_FBK) ||
                            dataChanged.PropertyName == nameof(EmpWs_Row.EMW_ALR) ||
                            dataChanged.PropertyName == nameof(EmpWs_Row.EMW_OPE)
                            )
                        {
                            // Each set flag adds its translated role. For example, EMW_FBK and
                            // EMW_ALR true give two labels joined by ", ".
                            var approver = new List<string>();
                            if (LinkRow.EMW_FBK.ToBoolean(false))
                                approver.Add(Traduction.TradWord("approbation inter-services"));
                            if (LinkRow.EMW_OPE.ToBoolean(false))
                                approver.Add(Traduction.TradWord("opérateur"));
                            if (LinkRow.EMW_ALR.ToBoolean(false))
                                approver.Add(Traduction.TradWord("habitué"));
                            cellApprover.Text = String.Join(", ", approver);
                        }
                    }
                }
        }
    }
}
