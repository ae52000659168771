/*
 * Gives every interface-service command process a shorter way to register a communication consumer
 * on a workstation. It fixes the message category to InterfaceService and passes the workstation
 * id and the activation switch to the overload that also takes a category. Derived commands
 * therefore supply only the workstation and, if needed, whether to try activating the CNC service.
 */
#pragma warning disable IDE1006

#region Namespace

namespace Jalvavel.Processes.Plm.InterfaceService
{
    #region Using

    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Xml.XPath;
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Module;
    using ValvoNia.Base.Data;
    using NormeLin.Base.Company;
    using NormeLin.Base.Material;
    using NormeLin.Base.Profile;
    using NormeLin.Base.Tooling;
    using NormeLin.Base.Treatment;
    using NormeLin.Base.Treatment_Tooling;
    using NormeLin.Base.Painting_Tooling;
    using NormeLin.Plm.WsCutParamset;
    using NormeLin.Plm.Ws;
    using NormeLin.Plm.WSPARAM;
    using ValvoNia.Base.Collections;
    using ValvoNia.Base.Enums;
    using System.Xml.Serialization;
    using ValvoNia.Services.Cad;
    using Jalvavel.Processes.Plm.Nesting;
    using ValvoNia.Base;

    #endregion
    /// <summary>BaseMessageCommand.S</summary>
    // Abstract, as CncBaseMessageCommandProcess: the base of the interface service's command processes, each of which gives its own Name and OnRun.
    public abstract class InterfaceServiceBaseMessageCommand : BaseMessageCommand.BaseMessageCommand
    {
        #region Constructors

        /// <summary>类别： InterfaceServiceBaseMessageCommand - 结构</summary>
        public InterfaceServiceBaseMessageCommand() : base()
        { }

        #endregion
    

        #region Function - RegisterCommunicationConsumer

        /// <summary>
        /// 为通信进程消费者在指定的工作站上注册服务。
        /// </summary>
        /// <param name="wsId">工作站编号。</param>
        /// <param name="tryActivateCncService">是否尝试激活通信服务。</param>
        /// <returns>成功返回 True，否则返回 False。</returns>
        internal bool RegisterCommunicationConsumer(int wsId, bool tryActivateCncService = true)
        {
            // The category is fixed here, so callers cannot register under another category
            // through this method. tryActivateCncService defaults to true, and the true or false
            // result comes straight from the category-taking overload.
            return this.RegisterCommunicationConsumer(Jalvavel.RabbitMQ.Config.MessageCommandCategory.InterfaceService, wsId, tryActivateCncService);
        }

        #endregion

    }
}

#endregion
