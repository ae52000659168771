/*
 * Persists a per-application set of string settings as one encrypted, compressed XML blob in the
 * PRM_X column of the first row of the "Database" parameter table, and reads it back.
 * DefineServiceDatabaseConfiguration turns the dictionary into XML through ParamsToStringValue:
 * one element named after the application, with one child per key. It writes the result only when
 * it differs from what is stored. LoadServiceDatabaseConfiguration reads that column and hands it
 * to LoadConfigValue, which decrypts and parses it, then copies matching child elements into the
 * caller's dictionary. The caller's dictionary therefore serves both as the list of expected keys
 * and as the receiver of their values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ValvoNia.Base;
using NormeLin.Base;
using NormeLin.Base.Param;
using ValvoNia.Single;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base;
using NormeLin.Base.Param;
using ValvoNia.Single;

namespace Jalvavel.RabbitMQ.Helper
{
    public static class ConfigurationHelper
    {
        // Keys and settings root that 082's BaseMessageCommand reads the broker connection under (in no part): the keys as
        // MessageHelper.LoadConnectionSettings reads the same settings; the root as the services set it (176's BaseServiceApp
        // sets Variables.RabbitMQRootConfigName to "valvonia"), chosen.
        public const string KEY_RABBITMQ_SERVERNAME = "HostName";
        public const string KEY_RABBITMQ_USERNAME = "UserName";
        public const string KEY_RABBITMQ_PASSWORD = "Password";
        public const string HOSTSERVICE_SPSP = "valvonia";

        /// <summary>
        /// Charger la configuration à partir de la base de données
        /// </summary>
        /// <param name="appName">nom de l'application</param>
        /// <param name="valeurs">la table</param>
        /// <returns>True si ok, false sinon</returns>
        public static bool LoadServiceDatabaseConfiguration(string appName, Dictionary<string, string> valeurs)
        {
            bool bRes = false;
            Param_Table param = Param_Factory.GetByParameterName("Database");
            Param_Row baseLineRow = param?.FirstOrDefault();

            // With no "Database" row the caller's dictionary is emptied. With a row whose PRM_X is
            // DBNull the dictionary is left as given. Both cases return false.
            if (baseLineRow != null)
            {
                if (baseLineRow.PRM_X != DBNull.Value)
                {
                    bRes = LoadConfigValue(appName, baseLineRow.PRM_X.ToStringValue(), valeurs);
                }
            }
            else
            {
                valeurs.Clear();
            }
            return bRes;
        }

        /// <summary>
        /// Stocker la configuration en base de données
        /// </summary>
        /// <param name="appName">nom de l'application</param>
        /// <param name="valeurs">la table</param>
        /// <returns>True si ok, false sinon</returns>
        public static bool DefineServiceDatabaseConfiguration(string appName, Dictionary<string, string> valeurs)
        {
            bool bRes = false;
            Param_Table param_s = null;
            Param_Row baseLineRow = null;
            // Lookup failures are swallowed, so a missing or unreadable parameter table simply
            // makes the method return false.
            try
            {
                param_s = Param_Factory.GetByParameterName("Database");
                baseLineRow = (param_s != null) ? param_s.FirstOrDefault() : null;
            }
            catch
            {
            }

            if (param_s != null)
            {
                if (baseLineRow != null)
                {
                    string strVal = ParamsToStringValue(appName, valeurs, true);
                    // A null or blank result means serialization failed, so nothing is written and
                    // false is returned.
                    if (!string.IsNullOrWhiteSpace(strVal))
                    {
                        // Saving is skipped when the new blob equals the stored text, but the
                        // method still reports success.
                        if (strVal.CompareTo(baseLineRow.PRM_X.ToString()) != 0)
                        {
                            baseLineRow.PRM_X = strVal;
                            param_s.FactorySave();
                        }

                        bRes = true;
                    }
                }
            }

            return bRes;
        }

        private static bool LoadConfigValue(string appName, string sCipherText, Dictionary<string, string> valeurs)
        {
            bool bRes = false;
            if (!string.IsNullOrWhiteSpace(sCipherText))
            {
                try
                {
                    string sXML = Tools.DecryptAndUncompress(sCipherText);
                    XmlDocument xDoc = new XmlDocument();
                    // With the resolver cleared, the parser does not fetch external DTDs or
                    // entities while loading.
                    xDoc.XmlResolver = null;
                    xDoc.LoadXml(sXML);

                    // Only keys already present in valeurs are overwritten; extra elements are
                    // ignored and absent ones keep the caller's defaults. If no element is named
                    // appName, SelectSingleNode returns null, and the resulting exception lands in
                    // the catch below, which returns false.
                    foreach (XmlNode xnode in xDoc.SelectSingleNode(appName).ChildNodes)
                    {
                        if (valeurs.ContainsKey(xnode.Name))
                        {
                            valeurs[xnode.Name] = xnode.InnerText;
                        }
                    }

                    bRes = true;
                }
                catch (Exception)
                {
                    // Any decryption, parsing or lookup failure is logged here, and valeurs keeps
                    // whatever values it had.
                    Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Text is not Hexa valid, default values taken. Check on resource.Settings.Default does not corrupt your application", "", "");
                }
            }

            return bRes;
        }

        private static string ParamsToStringValue(string appName, Dictionary<string, string> valeurs, bool crypted = true)
        {
            string sCipherText = null;

            try
            {
                StringBuilder sb = new StringBuilder();

                var settings = new XmlWriterSettings()
                {
                    Encoding = System.Text.Encoding.UTF8,
                    OmitXmlDeclaration = true,
                    Indent = true
                };

                // Example: appName "svc" with {HostName: "h"} gives an indented svc element
                // containing <HostName>h</HostName>, with no XML declaration because
                // OmitXmlDeclaration is set.
                using (XmlWriter w = XmlWriter.Create(sb, settings))
                {
                    w.WriteStartDocument();
                    w.WriteStartElement(appName);
                    foreach (var item in valeurs)
                    {
                        // A key that is not a valid XML name makes the writer throw, which the
                        // catch turns into a null result.
                        w.WriteElementString(item.Key, item.Value);
                    }

                    w.WriteEndElement();
                    w.WriteEndDocument();
                    w.Close();
                }

                // Define always passes true, so the stored form is the encrypted, compressed text
                // that LoadConfigValue decrypts with Tools.DecryptAndUncompress.
                if (crypted == true)
                {
                    sCipherText = Tools.EncryptAndCompress(sb.ToString());
                }
                else
                {
                    sCipherText = sb.ToString();
                }
            }
            catch (Exception)
            {
                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Error, "Failed to Convert, Settings are by default", "", "");
                sCipherText = null;
            }

            return sCipherText;
        }

    }
}
