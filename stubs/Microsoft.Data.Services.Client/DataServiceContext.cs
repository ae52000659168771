// Stand-in for Microsoft.Data.Services.Client (WCF Data Services 5 client; the library is not served): only the members 057 calls.
namespace System.Data.Services.Client
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;

    /// <summary>
    /// The client side of an OData v2 service: queries its entity sets (Atom answers), tracks the entities read and writes
    /// the changed ones back.
    /// </summary>
    public class DataServiceContext
    {
        private static readonly XNamespace Atom = "http://www.w3.org/2005/Atom";
        private static readonly XNamespace D = "http://schemas.microsoft.com/ado/2007/08/dataservices";
        private static readonly XNamespace M = "http://schemas.microsoft.com/ado/2007/08/dataservices/metadata";
        private const string RelatedRel = "http://schemas.microsoft.com/ado/2007/08/dataservices/related/";

        private readonly List<EntityDescriptor> entities = new List<EntityDescriptor>();
        private readonly List<LinkDescriptor> links = new List<LinkDescriptor>();

        /// <summary>A context on the service at the given address.</summary>
        public DataServiceContext(Uri serviceRoot)
        {
            this.BaseUri = serviceRoot;
        }

        /// <summary>An entity was read from an answer.</summary>
        public event EventHandler<ReadingWritingEntityEventArgs> ReadingEntity;

        /// <summary>An entity was written into a request's Atom entry.</summary>
        public event EventHandler<ReadingWritingEntityEventArgs> WritingEntity;

        /// <summary>A request is being built.</summary>
        public event EventHandler<BuildingRequestEventArgs> BuildingRequest;

        /// <summary>A request is about to be sent.</summary>
        public event EventHandler<SendingRequest2EventArgs> SendingRequest2;

        /// <summary>A response came back.</summary>
        public event EventHandler<ReceivingResponseEventArgs> ReceivingResponse;

        /// <summary>The service's address.</summary>
        public Uri BaseUri { get; }

        /// <summary>The credentials each request carries.</summary>
        public ICredentials Credentials { get; set; }

        /// <summary>Request timeout in seconds (0: the default).</summary>
        public int Timeout { get; set; }

        /// <summary>The server type name written for a client type (null: the client type's full name).</summary>
        public Func<Type, string> ResolveName { get; set; }

        /// <summary>The tracked entities.</summary>
        public ReadOnlyCollection<EntityDescriptor> Entities => this.entities.AsReadOnly();

        /// <summary>The tracked links.</summary>
        public ReadOnlyCollection<LinkDescriptor> Links => this.links.AsReadOnly();

        /// <summary>A query over an entity set.</summary>
        public DataServiceQuery<T> CreateQuery<T>(string entitySetName)
        {
            return new DataServiceQuery<T>(this, entitySetName);
        }

        /// <summary>Stops tracking an entity; false when it was not tracked.</summary>
        public bool Detach(object entity)
        {
            int i = this.entities.FindIndex(d => ReferenceEquals(d.Entity, entity));
            if (i < 0)
            {
                return false;
            }

            this.entities.RemoveAt(i);
            this.links.RemoveAll(l => ReferenceEquals(l.Source, entity) || ReferenceEquals(l.Target, entity));
            return true;
        }

        /// <summary>Stops tracking a link; false when it was not tracked.</summary>
        public bool DetachLink(object source, string sourceProperty, object target)
        {
            return this.links.RemoveAll(l => ReferenceEquals(l.Source, source) && l.SourceProperty == sourceProperty && ReferenceEquals(l.Target, target)) > 0;
        }

        /// <summary>Marks a tracked entity as changed.</summary>
        public void UpdateObject(object entity)
        {
            EntityDescriptor d = this.entities.FirstOrDefault(e => ReferenceEquals(e.Entity, entity));
            if (d == null)
            {
                throw new ArgumentException("The context is not currently tracking the entity.", nameof(entity));
            }

            d.Modified = true;
        }

        /// <summary>Writes the changed entities back, one request each (PUT with ReplaceOnUpdate, else MERGE).</summary>
        public void SaveChanges(SaveChangesOptions options)
        {
            foreach (EntityDescriptor d in this.entities.Where(e => e.Modified).ToList())
            {
                XElement entry = this.WriteEntry(d.Entity);
                this.WritingEntity?.Invoke(this, new ReadingWritingEntityEventArgs(d.Entity, entry, this.BaseUri));
                string method = (options & SaveChangesOptions.ReplaceOnUpdate) != 0 ? "PUT" : "MERGE";
                this.Send(method, d.EditLink, entry);
                d.Modified = false;
            }
        }

        internal List<T> ExecuteQuery<T>(Uri requestUri)
        {
            XElement root = this.Send("GET", requestUri, null);
            IEnumerable<XElement> entries = root == null ? Enumerable.Empty<XElement>()
                : root.Name == Atom + "feed" ? root.Elements(Atom + "entry")
                : root.Name == Atom + "entry" ? new[] { root } : Enumerable.Empty<XElement>();
            return entries.Select(e => (T)this.ReadEntry(typeof(T), e)).ToList();
        }

        private object ReadEntry(Type type, XElement entry)
        {
            string id = entry.Element(Atom + "id")?.Value;

            // Entities already tracked are handed back as they are (append only).
            EntityDescriptor tracked = id == null ? null : this.entities.FirstOrDefault(d => d.Identity == id);
            if (tracked != null)
            {
                return tracked.Entity;
            }

            object entity = Activator.CreateInstance(type);
            XElement properties = entry.Element(M + "properties") ?? entry.Element(Atom + "content")?.Element(M + "properties");
            foreach (XElement p in properties?.Elements() ?? Enumerable.Empty<XElement>())
            {
                PropertyInfo pi = type.GetProperty(p.Name.LocalName);
                if (pi != null && pi.CanWrite)
                {
                    pi.SetValue(entity, ReadValue(pi.PropertyType, p));
                }
            }

            foreach (XElement link in entry.Elements(Atom + "link"))
            {
                string rel = (string)link.Attribute("rel") ?? string.Empty;
                XElement inline = link.Element(M + "inline");
                PropertyInfo pi = rel.StartsWith(RelatedRel, StringComparison.Ordinal) ? type.GetProperty(rel.Substring(RelatedRel.Length)) : null;
                if (inline == null || pi == null)
                {
                    continue;
                }

                XElement feed = inline.Element(Atom + "feed");
                if (feed != null)
                {
                    Type itemType = pi.PropertyType.GetGenericArguments().FirstOrDefault() ?? typeof(object);
                    IList list = (IList)pi.GetValue(entity);
                    if (list == null)
                    {
                        list = (IList)Activator.CreateInstance(pi.PropertyType.IsInterface ? typeof(List<>).MakeGenericType(itemType) : pi.PropertyType, NewArgs(pi.PropertyType));
                        pi.SetValue(entity, list);
                    }

                    foreach (XElement child in feed.Elements(Atom + "entry"))
                    {
                        list.Add(this.ReadEntry(itemType, child));
                    }
                }
                else if (inline.Element(Atom + "entry") != null)
                {
                    pi.SetValue(entity, this.ReadEntry(pi.PropertyType, inline.Element(Atom + "entry")));
                }
            }

            string edit = (string)entry.Elements(Atom + "link").FirstOrDefault(l => (string)l.Attribute("rel") == "edit")?.Attribute("href");
            Uri editLink = edit == null ? null : new Uri(this.BaseOf(entry), edit);
            this.entities.Add(new EntityDescriptor(entity, id, editLink));
            this.ReadingEntity?.Invoke(this, new ReadingWritingEntityEventArgs(entity, entry, this.BaseUri));
            return entity;
        }

        private static object[] NewArgs(Type collectionType)
        {
            // DataServiceCollection<T> has no empty constructor.
            return collectionType.IsGenericType && collectionType.GetGenericTypeDefinition() == typeof(DataServiceCollection<>)
                ? new object[] { null, TrackingMode.None } : new object[0];
        }

        private Uri BaseOf(XElement entry)
        {
            string xmlBase = entry.AncestorsAndSelf().Select(a => (string)a.Attribute(XNamespace.Xml + "base")).FirstOrDefault(b => b != null);
            string root = xmlBase ?? this.BaseUri.AbsoluteUri;
            return new Uri(root.EndsWith("/") ? root : root + "/");
        }

        private static object ReadValue(Type type, XElement p)
        {
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            if ((string)p.Attribute(M + "null") == "true")
            {
                return t.IsValueType && t == type ? Activator.CreateInstance(type) : null;
            }

            string s = p.Value;
            if (t == typeof(string)) { return s; }
            if (t == typeof(DateTime)) { return XmlConvert.ToDateTime(s, XmlDateTimeSerializationMode.RoundtripKind); }
            if (t == typeof(DateTimeOffset)) { return XmlConvert.ToDateTimeOffset(s); }
            if (t == typeof(TimeSpan)) { return XmlConvert.ToTimeSpan(s); }
            if (t == typeof(bool)) { return XmlConvert.ToBoolean(s); }
            if (t == typeof(Guid)) { return new Guid(s); }
            if (t == typeof(byte[])) { return Convert.FromBase64String(s); }
            return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
        }

        private XElement WriteEntry(object entity)
        {
            Type type = entity.GetType();
            var properties = new XElement(M + "properties");
            foreach (PropertyInfo pi in type.GetProperties().Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0))
            {
                Type t = Nullable.GetUnderlyingType(pi.PropertyType) ?? pi.PropertyType;
                if (!(t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime) || t == typeof(DateTimeOffset)
                      || t == typeof(TimeSpan) || t == typeof(Guid) || t == typeof(byte[])))
                {
                    continue;
                }

                object v = pi.GetValue(entity);
                var el = new XElement(D + pi.Name);
                if (v == null) { el.Add(new XAttribute(M + "null", "true")); }
                else if (v is DateTime dt) { el.Add(new XAttribute(M + "type", "Edm.DateTime"), XmlConvert.ToString(dt, XmlDateTimeSerializationMode.RoundtripKind)); }
                else if (v is DateTimeOffset dto) { el.Add(new XAttribute(M + "type", "Edm.DateTimeOffset"), XmlConvert.ToString(dto)); }
                else if (v is TimeSpan ts) { el.Add(new XAttribute(M + "type", "Edm.Time"), XmlConvert.ToString(ts)); }
                else if (v is bool b) { el.Add(new XAttribute(M + "type", "Edm.Boolean"), b ? "true" : "false"); }
                else if (v is decimal m) { el.Add(new XAttribute(M + "type", "Edm.Decimal"), m.ToString(CultureInfo.InvariantCulture)); }
                else if (v is byte[] bytes) { el.Add(new XAttribute(M + "type", "Edm.Binary"), Convert.ToBase64String(bytes)); }
                else { el.Add(Convert.ToString(v, CultureInfo.InvariantCulture)); }
                properties.Add(el);
            }

            string typeName = this.ResolveName?.Invoke(type) ?? type.FullName;
            return new XElement(
                Atom + "entry",
                new XAttribute(XNamespace.Xmlns + "d", D.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "m", M.NamespaceName),
                new XElement(Atom + "category", new XAttribute("term", typeName), new XAttribute("scheme", "http://schemas.microsoft.com/ado/2007/08/dataservices/scheme")),
                new XElement(Atom + "title"),
                new XElement(Atom + "author", new XElement(Atom + "name")),
                new XElement(Atom + "updated", XmlConvert.ToString(DateTime.UtcNow, XmlDateTimeSerializationMode.Utc)),
                new XElement(Atom + "id"),
                new XElement(Atom + "content", new XAttribute("type", "application/xml"), properties));
        }

        private XElement Send(string method, Uri requestUri, XElement body)
        {
            var building = new BuildingRequestEventArgs(method, requestUri);
            this.BuildingRequest?.Invoke(this, building);

            var request = (HttpWebRequest)WebRequest.Create(building.RequestUri);
            request.Method = method;
            request.Credentials = this.Credentials;
            if (this.Timeout > 0)
            {
                request.Timeout = this.Timeout * 1000;
            }

            request.Accept = "application/atom+xml,application/xml";
            request.Headers["DataServiceVersion"] = "1.0;NetFx";
            request.Headers["MaxDataServiceVersion"] = "2.0;NetFx";
            this.SendingRequest2?.Invoke(this, new SendingRequest2EventArgs(new HttpWebRequestMessage(request)));

            if (body != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body.ToString(SaveOptions.DisableFormatting));
                request.ContentType = "application/atom+xml";
                request.ContentLength = bytes.Length;
                using (Stream s = request.GetRequestStream())
                {
                    s.Write(bytes, 0, bytes.Length);
                }
            }

            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse errorResponse)
            {
                response = errorResponse;
            }

            using (response)
            {
                this.ReceivingResponse?.Invoke(this, new ReceivingResponseEventArgs(new HttpWebResponseMessage(response)));
                string text;
                using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                {
                    text = reader.ReadToEnd();
                }

                if ((int)response.StatusCode >= 400)
                {
                    throw new DataServiceClientException(text, (int)response.StatusCode);
                }

                return string.IsNullOrWhiteSpace(text) ? null : XElement.Parse(text);
            }
        }
    }
}
