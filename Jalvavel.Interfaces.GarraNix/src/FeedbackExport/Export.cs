/*
 * Writes new feedback records of the current company to a delimited text file, and keeps a cursor
 * so that each run picks up after the last exported record. Run checks the license and, if asked,
 * writes the Fb1Header column names as row 0. It then asks FeedbackFbkCsl_Factory for rows after
 * options.LastProcessedFeedbackId and fills one sheet row per record, leaving some cells blank
 * according to the record's ACTIONTYPE. Options arrive through SetOptions, DeserializeOptions or
 * the dialog, and the unit is overwritten with Param.Unite whenever Param.UniteDefaut is set. The
 * license check depends on softProtect, which the constructor fills only once Manager is
 * initialized.
 */
using DevComponents.DotNetBar;
using SmartXLS;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using VelviLor;
using System;
using System.Data;
using System.Windows.Forms;
using NormeLin.Base;
using NormeLin.Base.Link;
using NormeLin.Plm;
using NormeLin.Plm.Feedback.FeedbackFbkCsl;
using System.IO;
using System.Windows.Forms.VisualStyles;

namespace Jalvavel.Interfaces.GarraNix.FeedbackExport
{
    public class Export : IFeedbackDataExport
    {
        /// <summary>
        /// Feature entry read once in the constructor; CheckLicense, and through it
        /// ShowDialogOptions and Run, depends on it.
        /// </summary>
        FeatureInfo softProtect;

        string exportFolderPath;

        /// <summary>
        /// Set by SetReadOnly and read only by ShowDialogOptions, which hands it to the options
        /// form; Run ignores it.
        /// </summary>
        bool readOnly;

        /// <summary>
        /// Shared settings object: Run reads it and also advances its LastProcessedFeedbackId, so
        /// the cursor survives only if this object is kept or serialized after the run.
        /// </summary>
        ExportOptions options;

        public bool HasOptions
        {
            get { return true; }
        }

        public string Name
        {
            get { return "Garranix Export Fb1"; }
        }

        /// <summary>
        ///  初始化 Export 类的新实例。
        /// </summary>
        public Export()
        {
            // softProtect is read here only when Manager is initialized; otherwise it stays null.
            if (Manager.Initialized)
            {
                // 获取自定义界面功能
                softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
            }

            // 参数初始化
            options = new ExportOptions();
        }

        /// <summary>
        /// Whole values keep the plain ToString form, so 5.0 gives "5". Any fractional remainder,
        /// including a negative one such as -2.5 % 1 = -0.5, sends the value to DoubleToString with
        /// 2 and "." as arguments.
        /// </summary>
        private string GetMeasureString(double value)
        {
            string ret = value.ToString();
            if ((value % 1) != 0)
            {
                ret = ConversionFunctions.DoubleToString(value, 2, ".").ToString();
            }
            return ret;
        }

        public DialogResult ShowDialogOptions()
        {
            // The license is checked before the form opens, so an unlicensed caller gets
            // ProtectException instead of a dialog.
            if (!CheckLicense())
            {
                throw new ProtectException();
            }

            DialogResult result = DialogResult.None;

            // The form receives the shared options object and the read-only flag, and the using
            // block disposes it after ShowDialog returns.
            using (FormExportOptionsManager formManager = new FormExportOptionsManager(options, readOnly))
            {
                formManager.Load();
                result = formManager.ShowDialog();
            }
            return result;
        }

        public void SetOptions(LinkOptions options)
        {
            // A null argument is ignored and the current options stay. An object of another
            // LinkOptions type throws ArgumentOutOfRangeException.
            if (options != null)
            {
                ExportOptions exportOptions = options as ExportOptions;

                if (exportOptions == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                // The caller's object is kept by reference, so the unit override below and the
                // cursor updates in Run are visible to the caller too.
                this.options = exportOptions;
                if (Param.UniteDefaut)
                {
                    this.options.Unit = Param.Unite;
                }
            }
        }

        public LinkOptions GetOptions()
        {
            return options;
        }
        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }
        public void DeserializeOptions(string xml)
        {

            // Any XML that does not yield an ExportOptions falls back to a fresh default instance,
            // so options is never null once this method returns.
            options = LinkDllLoader.Deserialize(xml, typeof (ExportOptions)) as ExportOptions;
            if (options == null)
            {
                options = new ExportOptions();
            }

            // Same unit override as in SetOptions, applied after loading so that a stored unit
            // never wins while Param.UniteDefaut is set.
            if (Param.UniteDefaut)
            {
                options.Unit = Param.Unite;
            }
        }

        public bool CheckLicense()
        {
            return softProtect.CheckFeedbackDataExportLicense();
        }

        /// <summary>
        /// Steps run in a fixed order: license, optional header row, query, one row per record,
        /// cursor update, file write. When the query returns null or no rows, no file is written
        /// and the cursor is left unchanged.
        /// </summary>
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            // 检查授权
            if (!CheckLicense())
            {
                throw new ProtectException();
            }

            #region - 创建想应的Data -
            // The field keeps the folder, but the file path below is built from the parameter:
            // "Garranix-", then the local time as yyyyMMddHHmmss, then the Format enum name as the
            // extension.
            this.exportFolderPath = exportFolderPath;

            // 创建Excel
            WorkBook xlsFile = new WorkBook();

            // Sheet row cursor: it is 0 for the header when one is wanted, otherwise 0 is the
            // first data row.
            int indexRow = 0;

            // 添加起始行数据
            if (options.ExportHeader)
            {
                Fb1Header garraNixFileHeader = new Fb1Header();
                // Only the first header line is used, and its 13 names fill row 0, columns 0 to
                // 12.
                for (int indexColumn = 0; indexColumn < garraNixFileHeader.HeaderLines[0].Items.Count; indexColumn++)
                {
                    xlsFile.setText(indexRow, indexColumn, garraNixFileHeader.HeaderLines[0].Items[indexColumn]);
                }
                // 移动到数据第1行
                indexRow++;
            }

            // 查词称重
            DataTable table = FeedbackFbkCsl_Factory.GetForGarraNixFb1Export(CurrentCompany.ID, options.LastProcessedFeedbackId);

            // 添加称重数据
            if ((table != null) && table.Rows.Count > 0)
            {
                foreach (DataRow dataRow in table.Rows)
                {
                    // Each record writes exactly 13 cells, columns 0 to 12, which matches the
                    // count of Fb1Header names; the indexColumn++ in each setText moves on to the
                    // next column.
                    int indexColumn = 0;

                    // 称重状态
                    string status = Convert.ToString(dataRow["ACTIONTYPE"]).Trim();
                    xlsFile.setText(indexRow, indexColumn++, status);

                    // 设备号
                    string weightCode = Convert.ToString(dataRow["WEIGHTCODE"]).Trim();
                    // For status "0001", the WEIGHTCODE value is replaced by the WsName of the
                    // CnwInfoList entry whose CnwCode equals CNWCODE converted with ToInt32(0).
                    // With the default list, 128 selects the third entry, while any unlisted code
                    // leaves the cell empty.
                    if (status == "0001")
                    {
                        CnwInfo cnw = options.CnwInfoList.Find(match => match.CnwCode == dataRow["CNWCODE"].ToInt32(0));
                        weightCode = (cnw == null) ? string.Empty : cnw.WsName;
                    }
                    xlsFile.setText(indexRow, indexColumn++, weightCode);

                    // 内部批/外部批号
                    string[] piciPart = Convert.ToString(dataRow["BATCHNUMBER"]).Trim().Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);

                    string innerPici = string.Empty;
                    // BATCHNUMBER is split on '_' with empty parts dropped. "A_B" gives inner "A"
                    // and outer "B", "_B" gives inner "B" and an empty outer, and "A_B_C" loses
                    // "C".
                    if (piciPart.Length > 0)
                    {
                        innerPici = piciPart[0];
                    }
                    xlsFile.setText(indexRow, indexColumn++, innerPici);

                    string outerPici = string.Empty;
                    if (piciPart.Length > 1)
                    {
                        outerPici = piciPart[1];
                    }
                    xlsFile.setText(indexRow, indexColumn++, outerPici);

                    // 批次号
                    string procBatch = Convert.ToString(dataRow["STARTBATCHNUMBER"]).Trim();
                    // Batch and bill numbers are written only for status "0001"; every other
                    // status leaves these two cells empty.
                    xlsFile.setText(indexRow, indexColumn++, (status == "0001") ? procBatch : "");

                    // 批次号（领料单）
                    string procPickingbill = Convert.ToString(dataRow["BILLNUMBER"]).Trim();
                    xlsFile.setText(indexRow, indexColumn++, (status == "0001") ? procPickingbill : "");

                    // 开始日期Date 开始时间Time
                    string startDate = string.Empty;
                    string startTime = string.Empty;
                    DateTime tempStartDateTime;
                    // DateTime.TryParse uses the current culture, and a value it cannot parse
                    // leaves both the date and time cells empty instead of failing the export.
                    // Times print in 24-hour form, so 2:05:09 PM becomes 14:05:09.
                    if (DateTime.TryParse(Convert.ToString(dataRow["BALANCBEGINTIME"]).Trim(), out tempStartDateTime))
                    {
                        startDate = tempStartDateTime.Date.ToString("yyyy-MM-dd");
                        startTime = tempStartDateTime.ToString("HH:mm:ss");
                    }
                    // Start and end date and time, weight and operator appear only for status
                    // "0002". So a "0001" row carries batch data, a "0002" row carries weighing
                    // data, and any other status fills neither.
                    xlsFile.setText(indexRow, indexColumn++, (status == "0002") ? startDate : "");
                    xlsFile.setText(indexRow, indexColumn++, (status == "0002") ? startTime : "");

                    // 结束日期Date 结束时间Time
                    string endDate = string.Empty;
                    string endTime = string.Empty;
                    DateTime tempEndDateTime;
                    if (DateTime.TryParse(Convert.ToString(dataRow["BALANCENDTIME"]).Trim(), out tempEndDateTime))
                    {
                        endDate = tempEndDateTime.Date.ToString("yyyy-MM-dd");
                        endTime = tempEndDateTime.ToString("HH:mm:ss");
                    }
                    xlsFile.setText(indexRow, indexColumn++, (status == "0002") ? endDate : "");
                    xlsFile.setText(indexRow, indexColumn++, (status == "0002") ? endTime : "");

                    // 重量
                    xlsFile.setText(indexRow, indexColumn++, (status == "0002") ? GetMeasureString(dataRow["NETWEIGHT"].ToDouble(0)) : "");

                    // 机器码
                    string machineID = Convert.ToString(dataRow["MACHINEID"]).Trim();
                    // Machine id is written for every status.
                    xlsFile.setText(indexRow, indexColumn++, machineID);

                    // 人员
                    string operatorName = Convert.ToString(dataRow["OPERATORNAME"]).Trim();
                    xlsFile.setText(indexRow, indexColumn++, (status == "0002") ? operatorName : "");

                    // 称重数据下一行
                    indexRow++;
                }

                // The cursor takes the id of the last row, not the largest, so it is right only
                // when rows come back in ascending id order. It is also set before the file is
                // written, so an exception below still leaves it advanced; for example, char.Parse
                // throws FormatException when CSVSeparator is empty or longer than one character.
                options.LastProcessedFeedbackId = table.Rows[table.Rows.Count - 1]["FEEDBACKFBKCSLID"].ToInt32(0);

                // 文件位置
                string fileName = Path.Combine(exportFolderPath, string.Format("{0}-{1}." + options.Format.ToString(), "Garranix", DateTime.Now.ToString("yyyyMMddHHmmss")));

                // 导出Excel到硬盘
                xlsFile.WriteCSV(fileName, char.Parse(options.CSVSeparator), true);
            }
            #endregion
        }

        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }
    }
}
