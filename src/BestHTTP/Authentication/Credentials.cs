/*
 * Holds an immutable set of authentication values: a type plus user name and password, fixed at
 * construction because every setter is private.
 */
using System;

namespace BestHTTP.Authentication
{
    /// <summary>
    /// Credentials used in authentication.
    /// </summary>
    public sealed class Credentials
    {
        public AuthenticationTypes Type { get; private set; }
        public string UserName { get; private set; }
        public string Password { get; private set; }

        /// <summary>
        /// Leaves the type as Unknown, delegating to the full constructor.
        /// </summary>
        public Credentials(string userName, string password)
            : this(AuthenticationTypes.Unknown, userName, password)
        { }
        
        public Credentials(AuthenticationTypes type, string userName, string password)
        {
            this.Type     = type;
            this.UserName = userName;
            this.Password = password;
        }
    }
}
