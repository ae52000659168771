using System;
using System.Linq;
using NormeLin.Base.Providers.Base;
using Jalvavel.Logic.Objects.Providers.Base;

namespace Jalvavel.Logic.Repositories.Base
{
    /// <summary>
    /// User authentication repository class. 
    /// </summary>
    /// <remarks>Encapsulates user authentication operations.</remarks>
    public class UserRepository : RepositoryBase, IUserRepository, IDisposable
    {
        private IUserProvider userProvider;

        #region Constructor

        /// <summary>
        /// Class constructor.
        /// </summary>
        public UserRepository(IUserProvider userProvider)
        {
            this.userProvider = userProvider;
        }

        #endregion

        #region IUserRepository Members

        /// <summary>
        /// Validates a given user credentials.
        /// </summary>
        /// <param name="user">User name.</param>
        /// <param name="password">User password.</param>
        /// <returns>The validation result with the user details.</returns>
        public  IValidatedUser ValidateUserCredentials(string user, string password)
        {
            var validatedUser = new ValidatedUser();

            // The code below is to address the visual part of the authentication.
            if (userProvider != null)
            {
                bool areCredentialsValid;
                bool isUserNameFound;
                (areCredentialsValid, isUserNameFound) = userProvider.ValidateCredentials(user, password);

                if (!isUserNameFound)
                {
                    validatedUser.Valid = areCredentialsValid;

                    if (validatedUser.Valid)
                    {
                        (validatedUser.FamilyName, validatedUser.GivenName) = userProvider.GetUserDetails(user);
                    }
                }
            }

            return validatedUser;

        }

        public IValidatedUser ValidateUserCredentials(string user, string password, string domain)
        {
            var validatedUser = new ValidatedUser();

            bool areCredentialsValid;
            bool isUserNameFound;
            (areCredentialsValid, isUserNameFound) = userProvider.ValidateCredentials(user, password, domain);

            if (!isUserNameFound)
            {
                validatedUser.Valid = areCredentialsValid;

                if (validatedUser.Valid)
                {
                    (validatedUser.FamilyName, validatedUser.GivenName) = userProvider.GetUserDetails(user);
                }
            }

            return validatedUser;
        }

        /// <summary>
        /// Validates a given employee credentials.
        /// </summary>
        /// <param name="employee">Employee badge number.</param>
        /// <returns>The validation result with the employee details.</returns>
        public IValidatedUser ValidateEmployeeCredentials(string employee)
        {
            var validatedUser = new ValidatedUser()
            {
                Valid = false
            };

            // The code below is to address the visual part of the authentication.
            if (userProvider != null)
            {
                var emp = userProvider.GetByBadgeNum(employee);

                if (emp != null)
                {
                    if(emp.Count == 1)
                    {
                        var empToReturn = emp.FirstOrDefault();
                        if(empToReturn != null)
                        {
                            validatedUser.Valid = true;
                            validatedUser.FamilyName = empToReturn.Name;
                            validatedUser.GivenName = empToReturn.FirstName;
                        }
                      
                    }
                }

            }

            return validatedUser;

        }

        public int GetCurrentConnectedUserId()
        {
            if (userProvider != null)
            {
                return userProvider.GetCurrentConnectedUserId();
            }

            return 0;
        }

        public Objects.Base.IUser GetUserWithGroupInfo(int userId, int companyId)
        {
            return userProvider.GetUserWithGroupInfo(userId, companyId);
        }

        public Objects.Base.IUser GetUserofEmployeeWithGroupInfo(int employeeId, int companyId)
        {
            return userProvider.GetUserOfEmployeeWithGroupInfo(employeeId, companyId);
        }

        #endregion

        #region IDisposable Support

        private bool disposedValue = false; // Pour détecter les appels redondants
        
        /// <summary>
        /// Release used resources.
        /// </summary>
        /// <param name="disposing"> Code clean up.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }
        
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }

    /// <summary>
    /// User authentication validation information class.
    /// </summary>
    /// <remarks>
    /// This class holds whether a user credentials are valid. 
    /// It also holds basic user details.
    /// </remarks>
    public class ValidatedUser : IValidatedUser
    {
        #region Members

        private bool valid;
        private string familyName = string.Empty;
        private string givenName = string.Empty;

        #endregion

        #region Constructor

        /// <summary>
        /// Class constructor.
        /// </summary>
        public ValidatedUser()
        {
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets a value indicating whether user credentials are valid.
        /// </summary>
        public bool Valid
        {
            get { return valid; }
            internal set { valid = value; }
        }

        /// <summary>
        /// Gets the familly name.
        /// </summary>
        public string FamilyName
        {
            get { return familyName; }
            internal set { familyName = value; }
        }

        /// <summary>
        /// Gets the given name.
        /// </summary>
        public string GivenName
        {
            get { return givenName; }
            internal set { givenName = value; }
        }

        #endregion
    }
}
