/*
 * Holds the site, warehouse and project name read back from the contexte element of a service
 * reply, mapped to dossier, depot and affaire. Setters turn null into an empty string, so reading
 * a property never yields null.
 */
namespace Jalvavel.Interfaces.Dalsanix.Service.XmlClass.Response
{
    using ValvoNia.Base;
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// XmlRoot contexte applies only when the class is the document root; inside a reply the name
    /// comes from ServiceResponseObject, which uses the same contexte.
    /// </summary>
    [DebuggerDisplay("Site = {this.Site}, Warehouse = {this.Warehouse}"), Serializable, XmlRoot(ElementName="contexte")]
    public class Context
    {
        private string site = string.Empty;
        /// <summary>
        /// nameof(depot) evaluates to the text depot, so a reply without a depot element leaves
        /// Warehouse as depot, while an explicit null sets it to empty.
        /// </summary>
        private string depot = nameof(depot);
        private string affaire = string.Empty;

        public Context()
        {
        }

        [XmlElement(ElementName="dossier")]
        public string Site
        {
            get
            {
                return this.site;
            }
            set
            {
                if (value == null)
                {
                    this.site = string.Empty;
                }
                else
                {
                    this.site = value;
                }
            }
        }

        [XmlElement(ElementName="depot")]
        public string Warehouse
        {
            get
            {
                return this.depot;
            }
            set
            {
                if (value == null)
                {
                    this.depot = string.Empty;
                }
                else
                {
                    this.depot = value;
                }
            }
        }

        [XmlElement(ElementName="affaire")]
        public string ProjectName
        {
            get
            {
                return this.affaire;
            }
            set
            {
                if (value == null)
                {
                    this.affaire = string.Empty;
                }
                else
                {
                    this.affaire = value;
                }
            }
        }
    }
}
