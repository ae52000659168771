/*
 * An exception carrying a category, a display icon and two strings, Error and Details, that
 * describe a failed serialization, deserialization or file step. Each constructor that takes a
 * category first runs one of the two base constructors, which set empty strings, an Error icon and
 * the Unknown category. It then stores the category and any log, XML node arguments or item, and
 * only then calls SetDefaultValue. SetDefaultValue reads those fields to fill Error and, for some
 * categories, Details.
 */
using System;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Psr.Serialization
{
    public class PsrSerializerException : ApplicationException
    {
        /// <summary>
        /// Picks the branch in SetDefaultValue, so it must be set before that call.
        /// </summary>
        private PsrSerializerExceptionType m_Type;
        private string m_Error;
        private string m_Details;
        /// <summary>
        /// Every constructor sets this to Error and nothing changes it afterwards.
        /// </summary>
        private SP_Message_Image m_Icon;
        /// <summary>
        /// Read only by the three unknown-element, node and property cases to build Details.
        /// </summary>
        private XmlNodeEventArgs m_Args;
        /// <summary>
        /// Read only by the Deserialize case, where a non-empty value becomes Details.
        /// </summary>
        private string m_Log;
        private object m_Item;

        public PsrSerializerExceptionType Type => this.m_Type;

        public SP_Message_Image Icon => this.m_Icon;

        public string Error => this.m_Error;

        public string Details => this.m_Details;

        public object Item => this.m_Item;

        /// <summary>
        /// Starting Details and Error as empty strings lets SetDefaultValue append with += and
        /// leaves Details empty for categories that add nothing.
        /// </summary>
        public PsrSerializerException()
          : base(Traduction.TradWord("Opération de traitement des données sur PsrPlus", "Data processing operation on PsrPlus"))
        {
            this.m_Error = string.Empty;
            this.m_Item = null;
            this.m_Type = PsrSerializerExceptionType.Unknown;
            this.m_Icon = SP_Message_Image.Error;
            this.m_Details = string.Empty;
        }

        /// <summary>
        /// Only this constructor and the one that chains to it supply an InnerException, so the
        /// message-chain text in Details appears only through them.
        /// </summary>
        public PsrSerializerException(Exception innerException)
          : base(Traduction.TradWord("Une exception a été déclenchée dans l'intérieur de la fonction", "In inner exception was throwned into function"), innerException)
        {
            this.m_Error = string.Empty;
            this.m_Item = null;
            this.m_Type = PsrSerializerExceptionType.Unknown;
            this.m_Icon = SP_Message_Image.Error;
            this.m_Details = string.Empty;
        }

        /// <summary>
        /// Chaining to this() gives no inner exception, so a Serialize category built here ends
        /// with an empty Details.
        /// </summary>
        public PsrSerializerException(PsrSerializerExceptionType type)
          : this()
        {
            this.m_Item = null;
            this.m_Type = type;
            this.SetDefaultValue();
        }

        /// <summary>
        /// The node arguments must be stored before SetDefaultValue, which formats them into
        /// Details.
        /// </summary>
        public PsrSerializerException(PsrSerializerExceptionType type, XmlNodeEventArgs args)
          : this()
        {
            this.m_Item = null;
            this.m_Type = type;
            this.m_Args = args;
            this.SetDefaultValue();
        }

        public PsrSerializerException(PsrSerializerExceptionType type, string log)
          : this()
        {
            this.m_Item = null;
            this.m_Type = type;
            this.m_Log = log;
            this.SetDefaultValue();
        }

        /// <summary>
        /// The item is only stored for the Item property and does not affect the text.
        /// </summary>
        public PsrSerializerException(PsrSerializerExceptionType type, string log, object item)
          : this()
        {
            this.m_Item = item;
            this.m_Type = type;
            this.m_Log = log;
            this.SetDefaultValue();
        }

        /// <summary>
        /// Chains to the inner-exception constructor so SetDefaultValue can walk the InnerException
        /// chain.
        /// </summary>
        public PsrSerializerException(PsrSerializerExceptionType type, Exception innerException)
          : this(innerException)
        {
            this.m_Type = type;
            this.SetDefaultValue();
        }

        /// <summary>
        /// Fills Error from the category and, depending on it, Details from the inner exceptions,
        /// the log or the node arguments.
        /// </summary>
        private void SetDefaultValue()
        {
            switch (this.m_Type)
            {
                case PsrSerializerExceptionType.Unknown:
                    this.m_Error = Traduction.TradWord("Erreur lors de l'opération (Erreur inconnue)", "Error during operation (Unknown error)");
                    break;
                case PsrSerializerExceptionType.NullArgument:
                    this.m_Error = Traduction.TradWord("Un des arguments requis est null", "One of the required arguments is null");
                    break;
                case PsrSerializerExceptionType.Serialize:
                    this.m_Error = Traduction.TradWord("Erreur lors de la sérialisation de l'objet", "Error while serializing the object");
                    // With no inner exception Details keeps its empty value.
                    if (this.InnerException == null)
                        break;
                    Exception innerException1 = this.InnerException;
                    // Walks down the chain, appending each message followed by a line break. For A
                    // wrapping B wrapping C, it appends "A", a break, "B" and a break, then stops
                    // at C, which has no inner exception.
                    for (; innerException1.InnerException != null; innerException1 = innerException1.InnerException)
                    {
                        this.m_Details += innerException1.Message;
                        if (innerException1.InnerException != null)
                            this.m_Details += Environment.NewLine;
                    }
                    // Appends the innermost message, which the loop stops before, so the example
                    // gives "A\nB\nC".
                    this.m_Details += innerException1.Message;
                    break;
                case PsrSerializerExceptionType.Deserialize:
                    this.m_Error = Traduction.TradWord("Erreur lors de la déserialisation", "Deserialization error of the object");
                    // A non-empty log replaces any inner-exception text, and the chain is not
                    // read.
                    if (!string.IsNullOrEmpty(this.m_Log))
                    {
                        this.m_Details = this.m_Log;
                        break;
                    }
                    if (this.InnerException == null)
                        break;
                    Exception innerException2 = this.InnerException;
                    for (; innerException2.InnerException != null; innerException2 = innerException2.InnerException)
                    {
                        this.m_Details += innerException2.Message;
                        if (innerException2.InnerException != null)
                            this.m_Details += Environment.NewLine;
                    }
                    this.m_Details += innerException2.Message;
                    break;
                case PsrSerializerExceptionType.WriteFile:
                    this.m_Error = Traduction.TradWord("Erreur lors de l'écriture du fichier", "Write file error");
                    break;
                case PsrSerializerExceptionType.ReadFile:
                    this.m_Error = Traduction.TradWord("Erreur lors de la lecture du fichier", "Read file error");
                    break;
                case PsrSerializerExceptionType.DeserializeUnknownElement:
                    this.m_Error = Traduction.TradWord("Erreur lors de la déserialisation (Noeud inconnu)", "Deserialization error of the object (Unknown node)");
                    // Without node arguments Details stays empty.
                    if (this.m_Args == null)
                        break;
                    this.m_Details = string.Empty;
                    this.m_Details += this.m_Args.Name;
                    this.m_Details = this.m_Details + " [" + this.m_Args.LineNumber.ToString() + ", ";
                    this.m_Details = this.m_Details + this.m_Args.LinePosition.ToString() + "]";
                    break;
                case PsrSerializerExceptionType.DeserializeUnknownNode:
                    // Uses the same Error text as the unknown-element case, so the two can only be
                    // told apart through Type.
                    this.m_Error = Traduction.TradWord("Erreur lors de la déserialisation (Noeud inconnu)", "Deserialization error of the object (Unknown node)");
                    if (this.m_Args == null)
                        break;
                    this.m_Details = string.Empty;
                    this.m_Details += this.m_Args.Name;
                    this.m_Details = this.m_Details + " [" + this.m_Args.LineNumber.ToString() + ", ";
                    this.m_Details = this.m_Details + this.m_Args.LinePosition.ToString() + "]";
                    break;
                case PsrSerializerExceptionType.DeserializeUnknownProperty:
                    // Same Details format as the element and node cases, using the property name.
                    this.m_Error = Traduction.TradWord("Erreur lors de la déserialisation (Propriété inconnu)", "Deserialization error of the object (Unknown property)");
                    if (this.m_Args == null)
                        break;
                    this.m_Details = string.Empty;
                    this.m_Details += this.m_Args.Name;
                    this.m_Details = this.m_Details + " [" + this.m_Args.LineNumber.ToString() + ", ";
                    this.m_Details = this.m_Details + this.m_Args.LinePosition.ToString() + "]";
                    break;
            }
        }
    }
}
