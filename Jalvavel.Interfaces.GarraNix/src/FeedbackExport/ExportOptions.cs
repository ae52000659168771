/*
 * Holds the settings that Export uses and persists between runs, including the id cursor that lets
 * each run export only new records. The field initializers set the defaults: unit from
 * Param.Unite, ';' as separator, no header, cursor 0 and the enum's default format. The
 * constructor adds the five CNW entries that name weighers on status "0001" rows.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Api.Model.Link;

namespace Jalvavel.Interfaces.GarraNix.FeedbackExport
{
    [Serializable]
    public class ExportOptions : LinkOptions
    {
        #region - Properties -
        /// <summary>
        /// 是否导出文件头
        /// </summary>
        public bool ExportHeader
        {
            // When true, Run writes the Fb1Header names as row 0, and data then starts at row 1.
            get { return exportHeader; }
            set { exportHeader = value; }
        }

        /// <summary>
        /// 当前处理过的称重数据ID
        /// </summary>
        public int LastProcessedFeedbackId
        {
            // Run passes this to the feedback query and then sets it to the id of the last
            // exported row; the starting value is 0.
            get { return lastProcessedFeedbackId; }
            set { lastProcessedFeedbackId = value; }
        }

        /// <summary>
        /// 单位
        /// </summary>
        public Unite Unit
        {
            // Export replaces this with Param.Unite whenever Param.UniteDefaut is set; Run itself
            // never reads it.
            get { return unit; }
            set { unit = value; }
        }

        /// <summary>
        /// 文件格式
        /// </summary>
        public GarraNixImportFileFormat Format
        {
            // Run uses the enum member's name as the file extension.
            get { return format; }
            set { format = value; }
        }

        /// <summary>
        /// CSV文件参数
        /// </summary>
        public string CSVSeparator
        {
            // Run passes this to char.Parse, so it must hold exactly one character.
            get { return csvSeparator; }
            set { csvSeparator = value; }
        }

        /// <summary>
        /// CNW基础设备
        /// </summary>
        [XmlIgnore]
        public List<CnwInfo> CnwInfoList
        {
            // Marked XmlIgnore, so under XmlSerializer the list is neither written nor read, and a
            // loaded instance keeps the entries its constructor added.
            get { return cnwInfoList; }
            set { cnwInfoList = value; }
        }
        #endregion

        #region - Member -
        /// <summary>
        /// 单位
        /// </summary>
        Unite unit = Param.Unite;

        /// <summary>
        /// 导出格式
        /// </summary>
        GarraNixImportFileFormat format;

        /// <summary>
        /// CSV文件分隔符
        /// </summary>
        string csvSeparator = ";";

        /// <summary>
        /// 当前处理过的称重数据ID
        /// </summary>
        int lastProcessedFeedbackId;

        /// <summary>
        /// 是否导出文件头
        /// </summary>
        bool exportHeader;

        /// <summary>
        /// CNW基础设备
        /// </summary>
        List<CnwInfo> cnwInfoList;
        #endregion

        #region - Methods -
        public ExportOptions()
        {
            // The codes are 32, 64, 128, 256 and 512. Run matches CNWCODE against them exactly, so
            // a combined value such as 96 matches none and yields an empty weigher cell.
            CnwInfoList = new List<CnwInfo>();
            CnwInfoList.Add(new CnwInfo { CnwCode = 32, WsName = "请选字说明"});
            CnwInfoList.Add(new CnwInfo { CnwCode = 64, WsName = "搅拌-小料" });
            CnwInfoList.Add(new CnwInfo { CnwCode = 128, WsName = "搅拌-大料" });
            CnwInfoList.Add(new CnwInfo { CnwCode = 256, WsName = "搅拌-中料" });
            CnwInfoList.Add(new CnwInfo { CnwCode = 512, WsName = "原料仓" });
        }
        #endregion
    }
}
