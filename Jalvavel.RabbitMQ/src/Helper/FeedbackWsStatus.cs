using NormeLin.Base;
using static System.Net.Mime.MediaTypeNames;

namespace Jalvavel.RabbitMQ.Helper
{
    /// <summary>
    /// States a workstation reports in feedback. The members have no explicit values, so inserting
    /// one shifts every later number.
    /// </summary>
    public enum FeedbackWsStatus
    {
        Stopped,
        Initial,
        LogQueryMonitoring,
        LogMonitoring,
        IdleNoReply,
        // Other-version state that Jalvavel.Processes.Plm's FeedbackProcess (082) sets; own value at the end (chosen).
        Enabled,
        // Other-version members the workstation screen (053 FormWorkstationManager) names; no part gives their values (chosen).
        InError = 6
    }
       
        /// <summary>
        /// Values are explicit because they travel in messages. Keep existing numbers stable when
        /// adding commands.
        /// </summary>
        public enum MessageCommand { 
        /// <summary>
        /// 未知
        /// </summary>
        Unknow=0,
        CommandTest=1,
        /// <summary>
        /// 下载文件列表
        /// </summary>
        CommandGetFiles=2,
        /// <summary>
        /// 下载文件夹列表
        /// </summary>
        CommandGetDirectory=3,
        /// <summary>
        /// 设置文件数据
        /// </summary>
        CommandSetPPCParam=4,
        CommandGetCamBar=5,
        ProcessCamBar = 6,
            ProcessTransmission=7,
            ReturnTransmission = 8,
              CommandPing= 9,
              /// <summary>
              /// Has no explicit value, so it becomes 10, one past CommandPing.
              /// </summary>
              CommandProcessHandlingZone,
              // Other-version command: the CNC's tool list that 082's CncBaseMessageCommandProcess (CheckCncService) asks for; own value (chosen).
              PNIGetToolsList = 11,
              // Other-version command: the clearing 082's CncSetPPCParamsProcess sends the CNC server before its PPC parameters; own value (chosen).
              Clear = 12
    }
}
