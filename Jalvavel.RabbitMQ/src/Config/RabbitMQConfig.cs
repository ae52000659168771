

namespace Jalvavel.RabbitMQ.Config
{
    /// <summary>
    /// Category of a command message. The explicit numbers travel in messages and must stay
    /// unchanged.
    /// </summary>
    public enum MessageCommandCategory
    {
        Workstation=0,
        Result=1,
        /// <summary>
        /// 回馈
        /// </summary>
        Feedback=2,
        /// <summary>
        /// 服务端配置
        /// </summary>
        ServiceConfig=3,
        /// <summary>
        /// 服务端结果讯息
        /// </summary>
        ServiceResult=4,
        /// <summary>
        /// 服务端请求
        /// </summary>
        ServiceRequest = 5,
        /// <summary>
        /// 服务端回应结果
        /// </summary>
        ServiceResponse = 6,
        // Other-version categories that 082's CncBaseMessageCommandProcess (CheckCncService) listens on (PNI) and sends its
        // command to (the CNC server); own values (chosen).
        PNI = 7,
        CncServer = 8,
        // Other-version category that 082's InterfaceServiceBaseMessageCommand registers its reply consumer on; own value (chosen).
        InterfaceService = 9,
        // Other-version category that 082's CncSetPPCParamsProcess registers its user reply consumer on; own value (chosen).
        User = 10
    }
    /// <summary>
    /// Kind of client that sent or receives a message. The explicit numbers must stay stable.
    /// </summary>
    public enum MessageCustomerCategory {
        User=0,
        Workstation=1,
        Employee=2,
        /// <summary>
        /// 行动终端机
        /// </summary>
        WAMobile =3,
        // Other-version category of the PLM main window's live messages (184's SelbeRelPlm); own value (chosen).
        Live = 4,
        // Other-version category of the workshop assistant's machine messages (085's FormMainManager); own value (chosen).
        Machine = 5
    }
    

}
