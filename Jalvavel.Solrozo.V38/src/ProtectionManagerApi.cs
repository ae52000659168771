using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;
using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;

namespace Jalvavel.Solrozo.V38
{
    /// <summary>
    /// 保护狗程序Api
    /// </summary>
    [Export(typeof(ProtectionManagerApiApplication))]
    internal class ProtectionManagerApi : ProtectionManagerApiApplication
    {
        /// <summary>
        /// 执行名 称
        /// </summary>
        public override string ExeName => ResourceStrings.LookupString(21367);


        /// <summary>
        /// 版本号
        /// </summary>
        public override ActcutVersion Version => ActcutVersion.Actcut39;

        /// <summary>
        /// 获取 Alma授权 信息类
        /// </summary>
        /// <returns>授权信息列表</returns>
        public override SolrozoLicenceInfosList GetSolrozoLicenceInfos()
        {
            // Declared up front so the try block can assign them and the catch block can still
            // reach solrozoList.
            FileVersionInfo versionInfo;

            SolrozoLicenceInfos solrozo;

            // Stays null when the bin path is empty, so callers get null rather than an empty list
            // in that case.
            SolrozoLicenceInfosList solrozoList = null;


            // 执行目录
            var path = SolrozoPathHelper.GetBinPath(Version, true);

            // 判断
            if (!string.IsNullOrEmpty(path))
            {
                // EXE应用程序
                var exePath = Path.Combine(path, ResourceStrings.LookupString(21101));


                // A missing or unreadable executable lands in the catch block, so the failure is
                // recorded in ErrorList instead of thrown to the caller.
                try
                {

                    // 集合
                    solrozoList = new SolrozoLicenceInfosList();


                    // 版本信息
                    versionInfo = FileVersionInfo.GetVersionInfo(exePath);


                    // The list is created before the version is read, so solrozoList is never null
                    // inside the catch block.
                    solrozo = new SolrozoLicenceInfos
                    {

                        ProductName = ResourceStrings.LookupString(21056),

                        // 版本号
                        Version = versionInfo.FileVersion
                    };

                    // 成功
                    solrozoList.Succeed = true;


                    // 狗名 称
                    solrozoList.ProductName = ResourceStrings.LookupString(21056);


                    // 机器码
                    solrozoList.UsedForPC = Environment.MachineName;


                    // 版本号
                    solrozoList.ExeVersion = versionInfo.ProductVersion;


                    // 添加到集合
                    solrozoList.Add(solrozo);
                }
                catch (Exception ex)
                {
                    // 添加错误
                    solrozoList.ErrorList.Add(ResourceStrings.LookupString(20807) + ex.Message);
                }

            }


            // Either null, a list marked Succeed with one entry, or a list holding one error
            // message.
            return solrozoList;
        }
    }
}
