namespace ValvoNia.Base.Tools
{
    /// <summary>
    /// 创建进程的响应结果
    /// </summary>
    public class CreateProcessAsUserResult
    {
        /// <summary>
        /// Stays -1 unless a process id is set.
        /// </summary>
        private int processId = -1;

        /// <summary>
        /// 进程 Pid
        /// </summary>
        public int ProcessId { get => processId; set => processId = value; }

        /// <summary>
        /// Null unless an error message was set.
        /// </summary>
        private string message;
        /// <summary>
        /// 可能存在的报错信息
        /// </summary>
        public string Message { get => message; set => message = value; }
    }
}
