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
    /// <summary>BaseMessageCommandProcessArgs.S</summary>
    public class InterfaceServiceBaseMessageCommandProcessArgs : BaseMessageCommand.BaseMessageCommandProcessArgs
    {
        #region Constructors

        /// <summary>类别： InterfaceServiceBaseMessageCommandProcessArgs - 结构</summary>
        public InterfaceServiceBaseMessageCommandProcessArgs() : base()
        { }

        #endregion
    
    }
}

#endregion
