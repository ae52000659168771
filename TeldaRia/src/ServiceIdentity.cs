/*
 * Holds the identity of a service endpoint, made of an identifier string, a server name that
 * defaults to "localhost" and a contract type, and can be serialized both as XML attributes and as
 * a data contract.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;


namespace TeldaRia
{
    [DataContract]
    public class ServiceIdentity
    {
        private string guid;
        [XmlAttribute("Guid")]
        [DataMember]
        public string Guid
        {
            get { return this.guid; }
            set { this.guid = value; }
        }

		private string serverName = "localhost";
		[XmlAttribute("ServerName")]
		[DataMember]
		public string ServerName
		{
			get { return this.serverName; }
			set { this.serverName = value; }
		}


        private ServiceContractType serviceContract;

        [XmlAttribute("ServiceContract")]
        [DataMember]
        public ServiceContractType ServiceContract
        {
            get { return this.serviceContract; }
            set { this.serviceContract = value; }
        }


        public override string ToString()
        {
            // Only the server name and the contract appear, comma-separated, so the default server
            // gives "localhost," followed by the contract value, and the Guid is left out.
            return string.Format("{0},{1}", serverName, serviceContract);
        }
    }

    
}
