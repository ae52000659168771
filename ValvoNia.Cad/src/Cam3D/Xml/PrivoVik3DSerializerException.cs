/*
 * Defines the exception raised by the 3D XML serialization code. A constructor records the error
 * kind and, when given, an inner exception, an XML node event argument, a log text or a context
 * object, then calls SetMessage. SetMessage turns the kind into a French/English error text and,
 * for some kinds, fills a details text from those inputs. Callers read Type, Icon, Error, Details
 * and Item; the base exception message is the same generic 3D error text for every instance.
 */
using System;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;

namespace ValvoNia.Cad.Cam3D.Xml
{
    public class PrivoVik3DSerializerException : ApplicationException
    {
        /// <summary>
        /// Chooses which branch of SetMessage builds Error and Details.
        /// </summary>
        private Cam3DSerializerExceptionType type;
        private string error;
        private string details;
        /// <summary>
        /// Every constructor sets this to SP_Message_Image.Error, directly or through this(), and
        /// no other code changes it.
        /// </summary>
        private SP_Message_Image icon;
        /// <summary>
        /// Kept only so SetMessage can read the node name and position; it has no public getter.
        /// </summary>
        private XmlNodeEventArgs xmlNodeEventArgs;
        /// <summary>
        /// Read only by the Deserialize case of SetMessage, where a non-empty log becomes Details
        /// as it stands.
        /// </summary>
        private string log;
        private object item;
        /// <summary>
        /// Type erreur
        /// </summary>
        public Cam3DSerializerExceptionType Type { get { return this.type; } }
        /// <summary>
        /// Icone associée à l'erreur
        /// </summary>
        public SP_Message_Image Icon { get { return this.icon; } }
        /// <summary>
        /// Message d'erreur
        /// </summary>
        public string Error { get { return this.error; } }
        /// <summary>
        /// Détail de l'erreur
        /// </summary>
        public string Details { get { return this.details; } }
        /// <summary>
        /// Item du context caly (OPTIONNEL)
        /// </summary>
        public object Item { get { return this.item; } }


        #region Constructor
        /// <summary>
        /// Constructeur Normal
        /// </summary>
        public PrivoVik3DSerializerException() : base(Traduction.TradWord("Une erreur 3D est survenu!", "An error 3D has occurred!"))
        {
            // Error and Details start empty rather than null, so SetMessage can append to Details
            // with += and callers get an empty string when a kind adds no text.
            this.error = string.Empty;
            this.details = string.Empty;
            this.type = Cam3DSerializerExceptionType.Unknown;
            this.icon = SP_Message_Image.Error;
            this.item = null;
        }
        /// <summary>
        /// Constructeur dérivé
        /// </summary>
        /// <param name="innerException"></param>
        public PrivoVik3DSerializerException(Exception innerException) : base(Traduction.TradWord("Une erreur 3D est survenu!", "An error 3D has occurred!"), innerException)
        {
            this.error = string.Empty;
            this.details = string.Empty;
            this.type = Cam3DSerializerExceptionType.Unknown;
            this.icon = SP_Message_Image.Error;
            this.item = null;
        }
        /// <summary>
        /// Constructeur erreur 3D
        /// </summary>
        public PrivoVik3DSerializerException(Cam3DSerializerExceptionType type) : this()
        {
            // this() has already set the kind to Unknown; it is replaced before SetMessage runs so
            // the text matches the given kind.
            this.item = null;
            this.type = type;
            this.SetMessage();
        }
        /// <summary>
        /// Constructeur erreur 3D
        /// </summary>
        public PrivoVik3DSerializerException(Cam3DSerializerExceptionType type, XmlNodeEventArgs args) : this()
        {
            this.item = null;
            this.type = type;
            // The arguments must be stored before SetMessage, since the three DeserializeUnknown
            // kinds read them to build Details.
            this.xmlNodeEventArgs = args;
            this.SetMessage();
        }
        /// <summary>
        /// Constructeur erreur 3D
        /// </summary>
        public PrivoVik3DSerializerException(Cam3DSerializerExceptionType type, string log) : this()
        {
            this.item = null;
            this.type = type;
            // With this constructor there is no inner exception, so for Serialize the Details stay
            // empty, and for Deserialize a non-empty log is the only source of Details.
            this.log = log;
            this.SetMessage();
        }
        /// <summary>
        /// Constructeur erreur 3D
        /// </summary>
        public PrivoVik3DSerializerException(Cam3DSerializerExceptionType type, string log, object item) : this()
        {
            // Stored for whoever catches the exception; SetMessage does not use it.
            this.item = item;
            this.type = type;
            this.log = log;
            this.SetMessage();
        }
        /// <summary>
        /// Constructeur derivé
        /// </summary>
        public PrivoVik3DSerializerException(Cam3DSerializerExceptionType type, Exception innerException) : this(innerException)
        {
            // Chaining to this(innerException) sets InnerException first, so the Serialize and
            // Deserialize cases can walk its chain when SetMessage runs here.
            this.type = type;
            this.SetMessage();
        }
        #endregion

        #region Method
        /// <summary>
        /// Called last in each constructor that takes a kind, after all inputs are stored, because
        /// every branch reads fields set just before it.
        /// </summary>
        private void SetMessage()
        {
            switch (this.type)
            {
                // Kinds without a case of their own leave Error and Details empty.
                default:
                    return;
                    
                // Inconnue
                case Cam3DSerializerExceptionType.Unknown:
                    this.error = Traduction.TradWord("Impossible d'identifier la cause du problème", "It is not possible to identify the cause of the problem");
                    return;
                    
                // Parameter null
                case Cam3DSerializerExceptionType.NullArgument:
                    this.error = Traduction.TradWord("Il manque un ou plusieurs paramètres nécessaires au traitement", "One or more parameters are missing in order to process");
                    return;
                    
                // Serializer
                case Cam3DSerializerExceptionType.Serialize:
                    this.error = Traduction.TradWord("Impossible de sérialiser l'objet", "Unable to serialize the object");
                    // Detaill
                    if (this.InnerException != null)
                    {
                        // Walks the inner exception chain and joins each message with a new line:
                        // for inner A wrapping B wrapping C, Details becomes "A", new line, "B",
                        // new line, "C". The deepest message is added after the loop, so a single
                        // inner exception gives just its own message.
                        Exception e1 = this.InnerException;
                        while (e1.InnerException != null)
                        {
                            this.details += e1.Message;
                            if (e1.InnerException != null)
                                this.details += Environment.NewLine;
                            e1 = e1.InnerException;
                        }
                        this.details += e1.Message;
                    }
                    return;
                    
                // Désérializer
                case Cam3DSerializerExceptionType.Deserialize:
                    // A non-empty log takes precedence over the inner exception chain; only when
                    // the log is null or empty is the chain used.
                    this.error = Traduction.TradWord("Impossible de désérialiser l'objet", "Unable to serialize the objec");
                    // Détail
                    if (!string.IsNullOrEmpty(this.log))
                    {
                        // Returning here keeps the inner exception messages out of Details, so the
                        // log is shown alone.
                        this.details = this.log;
                        return;
                    }
                    // Détail
                    if (this.InnerException != null)
                    {
                        Exception e1 = this.InnerException;
                        while (e1.InnerException != null)
                        {
                            this.details += e1.Message;
                            if (e1.InnerException != null)
                                this.details += Environment.NewLine;
                            e1 = e1.InnerException;
                        }
                        this.details += e1.Message;
                    }
                    return;
                    
                // Ecriture Fichier
                case Cam3DSerializerExceptionType.WriteFile:
                    this.error = Traduction.TradWord("Impossible d'écrire le fichier", "Unable to write file");
                    return;
                    
                // LEcture Fichier
                case Cam3DSerializerExceptionType.ReadFile:
                    this.error = Traduction.TradWord("Impossible de lire le fichier", "Unable to read file");
                    return;
                    
                // Déserialisation
                case Cam3DSerializerExceptionType.DeserializeUnknownElement:
                    this.error = Traduction.TradWord("Impossible de désérialiser l'élément", "Unable to deserialize the element");
                    if (this.xmlNodeEventArgs != null)
                    {
                        this.details = string.Empty;
                        this.details += this.xmlNodeEventArgs.Name;
                        this.details += " [" + this.xmlNodeEventArgs.LineNumber.ToString() + ", " + this.xmlNodeEventArgs.LinePosition.ToString() + "]";
                    }
                    return;
                    
                // Déserialisation
                case Cam3DSerializerExceptionType.DeserializeUnknownNode:
                    this.error = Traduction.TradWord("Impossible de désérialiser le noeud enfant", "Unable to deserialize the child node");
                    if (this.xmlNodeEventArgs != null)
                    {
                        // Same "Name [line, position]" form as the unknown element case, taken
                        // from the stored node arguments.
                        this.details = string.Empty;
                        this.details += this.xmlNodeEventArgs.Name;
                        this.details += " [" + this.xmlNodeEventArgs.LineNumber.ToString() + ", " + this.xmlNodeEventArgs.LinePosition.ToString() + "]";
                    }
                    return;
                    
                // Déserialisation
                case Cam3DSerializerExceptionType.DeserializeUnknownProperty:
                    this.error = Traduction.TradWord("Impossible de désérialiser la propriétées", "Unable to deserialize property");
                    if (this.xmlNodeEventArgs != null)
                    {
                        // Same "Name [line, position]" form again; only the Error text differs
                        // from the two cases above.
                        this.details = string.Empty;
                        this.details += this.xmlNodeEventArgs.Name;
                        this.details += " [" + this.xmlNodeEventArgs.LineNumber.ToString() + ", " + this.xmlNodeEventArgs.LinePosition.ToString() + "]";
                    }
                    return;
            }
        }
        #endregion
    }
}
