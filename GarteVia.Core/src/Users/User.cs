/*
 * Represents a user with a Guid, name, password, authentication key and optional application
 * settings. Copies are made through a copy constructor, which Clone calls.
 */
using GarteVia.Core.Settings;
using System;

namespace GarteVia.Core.Users;

public class User : ICloneable
{
    internal const string DefaultUserName = "default";

    public Guid Guid { get; set; }
    public string Name { get; set; } = DefaultUserName;
    public string Password { get; set; } = string.Empty;
    public string AuthenticationKey { get; set; } = string.Empty;
    public ApplicationSettings? Application { get; set; } 

    public User()
    {
        // Each new user gets a fresh Guid, while the copy constructor keeps the source's Guid, so
        // a clone carries the same identifier as its source.
        Guid = Guid.NewGuid();

    }
    public User(User user) 
    { 
        Guid    = user.Guid;
        // string.Clone returns the same instance, which is harmless because strings are immutable.
        // Application is not copied, so changes to that object show in both users.
        Name    = (string)user.Name.Clone();
        Password = (string)user.Password.Clone();
        Application = user.Application;
        AuthenticationKey = (string)user.AuthenticationKey.Clone();
    }
    public virtual object Clone() => new User(this);
}
