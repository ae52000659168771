// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Wpm.Implement.Manager
{
    /// <summary>The model's users: its entities of the user type (_USER), by id and name.</summary>
    public class UserList : IUserList
    {
        private readonly IContext context;
        private List<IUser> users = new List<IUser>();

        public UserList(IContext context) { this.context = context; }

        public void Fill()
        {
            var list = context.EntityManager.GetEntityList("_USER");
            list.Fill(false);
            users = list.Select(e => (IUser)new User(e.Id32, e.DefaultValue)).ToList();
        }

        public IEnumerator<IUser> GetEnumerator() => users.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private class User : IUser
        {
            public User(int id, string name) { Id32 = id; Name = name; }
            public long Id => Id32;
            public int Id32 { get; }
            public string Name { get; }
        }
    }
}
