namespace Jalvavel.Processes.Api.Model.Interfaces
{
    /// <summary>
    /// Regroups the information describing the current windows session context (login, password and company id)
    /// </summary>
    public interface IContext
    {
        /// <summary>
        /// Values are read-only here and change only through UpdateContext, which sets all four
        /// together.
        /// </summary>
        string Login { get; }
        string Password { get; }
        int CpyId { get; }
        string Domain { get; }
        void UpdateContext(string login, string password, int cpyId, string domain);
    }
}
