/*
 * Keeps a static registry of web API link objects, keyed first by controller type and then by the
 * integer company id from each link's row. It also provides extension methods that load
 * credentials into a context. TryAddLinkObject files a link and refuses a duplicate type and
 * company pair, and GetLinkObject reads a link back by type and optional company id.
 * UpdateServiceUserInfo sets fixed service credentials, while UpdateConnectedUserInfo looks up the
 * current user's row and picks either the AD key or the stored password.
 */
using ValvoNia.Base;
using Core = ValvoNia;
using ValvoNia.Single;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Users;
using Jalvavel.Processes.Api.Model.Interfaces;
using Jalvavel.Processes.Base.Link;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Jalvavel.Processes.Base
{
    public static class WebApiHelper
    {
        /// <summary>
        /// Outer key is the controller type, inner key is the converted CPY_ID of the link row.
        /// </summary>
        private static Dictionary<Type, Dictionary<int, ILinkWebApi>> _SchedulerControllerArray = new Dictionary<Type, Dictionary<int, ILinkWebApi>>();

        public static bool TryAddLinkObject(ILinkWebApi linkObject)
        {
            if(linkObject == null) { throw new ArgumentNullException("linkObject"); }
            if (linkObject.LinkRow==null) { throw new ArgumentNullException("linkObject.LinkRow"); }

            // A new inner dictionary is only ever created already holding one entry, which
            // GetLinkObject relies on when it takes the first key.
            if (!_SchedulerControllerArray.ContainsKey(linkObject.ControlerType))
            {
                var dicControl = new Dictionary<int, ILinkWebApi>();
                dicControl.Add(linkObject.LinkRow.CPY_ID.ToInt32(0), linkObject);
                _SchedulerControllerArray.Add(linkObject.ControlerType, dicControl);
            }
            else
            {
                // A second link for the same type and company returns false and leaves the first
                // registration in place.
                if (_SchedulerControllerArray[linkObject.ControlerType].ContainsKey(linkObject.LinkRow.CPY_ID.ToInt32(0)))
                {
                    return false;
                }
                _SchedulerControllerArray[linkObject.ControlerType].Add(linkObject.LinkRow.CPY_ID.ToInt32(0), linkObject);
            }
            return true;


        }
        public static ILinkWebApi GetLinkObject(Type controllerType, int cpyId=-1)
        {
            if (_SchedulerControllerArray.ContainsKey(controllerType))
            {
                // Without a company id (-1), the lookup falls through to the first entry. An
                // unknown id throws, while an unknown controller type returns null.
                if (cpyId != -1)
                {
                    if (_SchedulerControllerArray[controllerType].ContainsKey(cpyId))
                    {
                        return _SchedulerControllerArray[controllerType][cpyId];

                    }
                    throw new ArgumentException("invalid cpy argument,  no object controller regietered with this ID");
                }
                // Returns whichever entry the first key of Keys gives, so with several companies
                // registered the caller does not choose which one.
                return _SchedulerControllerArray[controllerType][(_SchedulerControllerArray[controllerType].Keys.First())];
            }
            return null;
        }

        internal static void UpdateServiceUserInfo(this IContext contextToUpdate)
        {
            contextToUpdate.UpdateContext(Secrets.UserSelbeRel, Secrets.PasswordSelbeRel, contextToUpdate.CpyId, contextToUpdate.Domain);
        }

        internal static void UpdateConnectedUserInfo(this IContext contextToUpdate)
        {
            var currentUserdId = CurrentUser.ID;
            var currentUserRow = Users_Factory.GetById(currentUserdId).GetFirst();
            // When no row is found for the current user id, the context is left unchanged.
            if (currentUserRow != null)
            {
                var domain = currentUserRow.USR_AD.ToStringValue();
                string password;
                // A non-blank USR_AD marks a domain account whose password comes from
                // GetADCustomKey. Otherwise USR_PWD is used, and the password may be null.
                if (!string.IsNullOrWhiteSpace(domain))
                {
                    password = currentUserRow.GetADCustomKey();
                }
                else
                {
                    password = currentUserRow.USR_PWD?.ToStringValue();
                }
                contextToUpdate.UpdateContext(Core.Base.CurrentUser.Login, password, CurrentCompany.ID, domain);
            }
        }
    }
}
