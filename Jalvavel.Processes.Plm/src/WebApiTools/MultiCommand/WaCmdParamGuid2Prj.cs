namespace Jalvavel.Processes.Plm.WebApiTools.MultiCommand
{
    /// <summary>
    /// 新档名表单参数
    /// </summary>
    public class WaCmdParamGuid2Prj
    {
        /// <summary>
        /// Every id starts at -1 and every name at an empty string, so an unset field reads as -1
        /// or empty rather than 0 or null.
        /// </summary>
        public WaCmdParamGuid2Prj()
        {
            this.CpyId = -1;
            this.ComId = -1;
            this.PceId = -1;
            this.ComNam = string.Empty;
            this.PceNam = string.Empty;
        }

        /// <summary>
        /// 公司代号
        /// </summary>
        public int CpyId { get; set; }

        /// <summary>
        /// 公司名称
        /// </summary>
        public string ComNam { get; set; }

        /// <summary>
        /// 场地名称
        /// </summary>
        public string PceNam { get; set; }

        /// <summary>
        /// 公司代号
        /// </summary>
        public int ComId { get; set; }

        /// <summary>
        /// 场地代号
        /// </summary>
        public int PceId { get; set; }
    }
}
