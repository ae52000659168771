/*
 * Turns exceptions into message-box descriptions. MessageBoxDescription pairs a non-empty array of
 * items with a button set, and each MessageBoxDescriptionItem holds the message, title, optional
 * details and image of one entry. The static FromException picks a branch by the exception's
 * runtime type and fills the texts from that type's own properties. It passes fixed French phrases
 * and some exception texts through Traduction.TradWord, and returns one item per exception. It
 * recurses into AggregateException, so nested failures come back flattened. Both classes expose
 * their state through read-only properties that are set only in constructors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using VelviLor;
using ZalneBex;
using ZalneBex.Enums;
using ZalneBex.Exceptions;
using ValvoNia.Cad.Cam3D.Xml;

namespace ElnoRa
{
    public class MessageBoxDescription
    {
        /// <summary>
        /// The array is stored as passed, not copied, so later changes to the caller's array show
        /// through Item.
        /// </summary>
        private MessageBoxDescriptionItem[] _Item;
        private MessageBoxButtons _Buttons;

        public MessageBoxDescriptionItem[] Item
        {
            get { return _Item; }
        }

        public MessageBoxButtons Buttons
        {
            get { return _Buttons; }
        }

        public MessageBoxDescription(MessageBoxDescriptionItem[] item, MessageBoxButtons buttons)
        {
            // An empty array is rejected with the same ArgumentNullException as null, so a
            // description always has at least one item. FromException can return an empty array
            // (from an AggregateException with no inner exceptions), and this constructor would
            // refuse it.
            if (item == null || item.Length == 0)
                throw new ArgumentNullException("Item");

            _Item = item;
            _Buttons = buttons;
        }
    }

    public class MessageBoxDescriptionItem
    {
        private String _Message;
        private String _Title;
        private String _Details;
        private SP_Message_Image _Image = SP_Message_Image.Info;

        public String Message
        {
            get { return _Message; }
        }

        public String Title
        {
            get { return _Title; }
        }

        public String Details
        {
            get { return _Details; }
        }

        public SP_Message_Image Image
        {
            get { return _Image; }
        }

        /// <summary>
        /// Details stays null with this overload.
        /// </summary>
        public MessageBoxDescriptionItem(String message, String title, SP_Message_Image image) : this(message, title, image, null) { }

        public MessageBoxDescriptionItem(String message, String title, SP_Message_Image image, String details)
        {
            _Message = message;
            _Title = title;
            _Image = image;
            _Details = details;
        }

        #region STATIC METHOD

        /// <summary>
        /// Never returns null, and the result is empty only for an AggregateException with no inner
        /// exceptions. The branches are tested in order and the first matching type wins. An
        /// exception that is both a BaseException and an ITradException, for example, is described
        /// by the BaseException branch alone.
        /// </summary>
        public static MessageBoxDescriptionItem[] FromException(Exception exception)
        {
            if (exception == null)
                throw new ArgumentNullException("exception");

            List<MessageBoxDescriptionItem> retour = new List<MessageBoxDescriptionItem>();

            // Checker l'exception 
            if (exception is AggregateException)
            {
                // Si Exception c'est une AggregateException, englober les autres Exception dedans
                foreach (Exception e in ((AggregateException)exception).InnerExceptions)
                {
                    // The recursion flattens aggregates nested at any depth into one list and
                    // keeps the order of InnerExceptions.
                    MessageBoxDescriptionItem[] exc = MessageBoxDescriptionItem.FromException(e);
                    retour.AddRange(exc);
                }
            }
            else if (exception is FileNotFoundException)
            {
                // The exception's own message goes to Details, while the visible message and title
                // are fixed phrases shared by the three file-system branches.
                MessageBoxDescriptionItem d = new MessageBoxDescriptionItem(ValvoNia.Base.Traduction.TradWord("Fichier introuvable"), ValvoNia.Base.Traduction.TradWord("Erreur système"), SP_Message_Image.Error, exception.Message);
                retour.Add(d);
            }
            else if (exception is DirectoryNotFoundException)
            {
                MessageBoxDescriptionItem d = new MessageBoxDescriptionItem(ValvoNia.Base.Traduction.TradWord("Répertoire introuvable"), ValvoNia.Base.Traduction.TradWord("Erreur système"), SP_Message_Image.Error, exception.Message);
                retour.Add(d);
            }
            else if (exception is FileLoadException)
            {
                // Un ressource requise pour le programme n'a pas pu etre chargé
                MessageBoxDescriptionItem d = new MessageBoxDescriptionItem(ValvoNia.Base.Traduction.TradWord("Une ressource requis n'a pas pu être chargée"), ValvoNia.Base.Traduction.TradWord("Erreur système"), SP_Message_Image.Error, exception.Message);
                retour.Add(d);
            }
            else if (exception is ProtectException)
            {
                ProtectException protectException = (ProtectException)exception;

                String featureName = null;
                // Without a feature the suffix stays null, and the concatenation below yields only
                // the translated word. With a feature, the suffix is appended with no separator:
                // the translation of "Licence", then directly "Feature:", a tab and the name.
                if (protectException.Feature != null)
                    featureName = String.Format("Feature:\t{0}", protectException.Feature.Name);

                MessageBoxDescriptionItem d = new MessageBoxDescriptionItem(ValvoNia.Base.Traduction.TradWord("Licence") + featureName, ValvoNia.Base.Traduction.TradWord("Erreur système"), SP_Message_Image.Error, exception.Message);
                retour.Add(d);
            }
            else if (exception is ValvoNia.Cad.Cam3D.Xml.PrivoVik3DSerializerException)
            {
                MessageBoxDescriptionItem details = null;
                PrivoVik3DSerializerException ex = exception as PrivoVik3DSerializerException;
                // Here Error becomes the message and Message the title, both translated. Non-empty
                // Details are appended after " : " instead of going into the Details field, which
                // stays null. The image comes from the exception's Icon.
                if (String.IsNullOrEmpty(ex.Details))
                {
                    details = new MessageBoxDescriptionItem(ValvoNia.Base.Traduction.TradWord(ex.Error), ValvoNia.Base.Traduction.TradWord(ex.Message), ex.Icon);
                }
                else
                {
                    details = new MessageBoxDescriptionItem(ValvoNia.Base.Traduction.TradWord(ex.Error) + " : " + ex.Details, ValvoNia.Base.Traduction.TradWord(ex.Message), ex.Icon);
                }
                retour.Add(details);
            }
            else if (exception is OperationCanceledException)
            {
                MessageBoxDescriptionItem d = new MessageBoxDescriptionItem(ValvoNia.Base.Traduction.TradWord("Opération annulée"), ValvoNia.Base.Traduction.TradWord("Information"), SP_Message_Image.Info, exception.Message);
                retour.Add(d);
            }
            else if (exception is ValvoNia.Base.Exceptions.BaseException)
            {
                BaseException baseException = (BaseException)exception;

                // Any Type other than Error shows as a warning.
                SP_Message_Image image = SP_Message_Image.Warning;
                if (baseException.Type == ExceptionType.Error)
                    image = SP_Message_Image.Error;

                String details = null;
                // MessageDetail wins. Otherwise the full ToString text (type, message, stack
                // trace) is used, but only once the exception has been thrown and has a stack
                // trace. A never-thrown BaseException without detail gets no details.
                if (baseException.MessageDetail != null)
                    details = baseException.MessageDetail;
                else if (baseException.StackTrace != null)
                    details = baseException.ToString();

                String message = baseException.Message;
                // Message and title are each translated only when their own flag is set, so texts
                // with the flag off pass through unchanged.
                if (baseException.TradMessage)
                    message = Traduction.TradWord(baseException.Message);

                String title = baseException.MessageTitle;

                if (baseException.TradMessageTitle)
                    title = Traduction.TradWord(baseException.MessageTitle);

                MessageBoxDescriptionItem d = new MessageBoxDescriptionItem(message, title, image, details);
                retour.Add(d);
            }
            else if (exception is ITradException)
            {
                ITradException tradException = (ITradException)exception;

                String message = exception.Message;
                SP_Message_Image image = SP_Message_Image.Warning;
                if (tradException.TradMessage)
                    message = Traduction.TradWord(exception.Message);

                if (tradException.Critical)
                    image = SP_Message_Image.Error;

                // The runtime type name serves as the title, and Critical alone decides between
                // error and warning image. No details are given.
                MessageBoxDescriptionItem d = new MessageBoxDescriptionItem(message, exception.GetType().Name, image, null);
                retour.Add(d);
            }
            else if (exception is IApiException)
            {
                IApiException apiException = exception as IApiException;

                String message = exception.Message;
                String title = exception.GetType().Name;
                // The default details are the inner exception's message. They are replaced below
                // when the response is an ErrorResponse.
                String detailedMessage = exception.InnerException?.Message;

                Object response = apiException.GetResponse();

                if (response is String)
                {
                    // A blank string response adds nothing. Otherwise its translation is appended
                    // on a new line after "Message : ".
                    if (!String.IsNullOrWhiteSpace(ObjectExtensions.ToStringValue(response)))
                    {
                        response = "\r\nMessage : " + Traduction.TradWord(ObjectExtensions.ToStringValue(response));
                        message += response != null ? response.ToString() : null;
                    }
                }
                else if (response is ErrorResponse response_)
                {
                    // For these three codes the title and message are both replaced by one fixed
                    // translated sentence. Other codes keep the exception's message and type name.
                    if (response_.ErrorCode == ErrorCode.NotAuthenticated)
                    {
                        title = Traduction.TradWord("Vous n'avez pas les droits!");
                        message = title;
                    }
                    else if (response_.ErrorCode == ErrorCode.Forbidden)
                    {
                        title = Traduction.TradWord("Vous n'etes pas autorisé a executer cette action!");
                        message = title;
                    }
                    else if (response_.ErrorCode == ErrorCode.NotFound)
                    {
                        title = Traduction.TradWord("L'url n'est pas correcte!");
                        message = title;
                    }

                    if (!string.IsNullOrWhiteSpace(message))
                    {
                        message += Environment.NewLine;
                    }
                    // The server message is upper-cased and passed as both the first and the
                    // second argument. It is added on its own line after any message already set.
                    message += Traduction.TradWord(response_.Message.ToUpper(), response_.Message.ToUpper(), false);

                    // This overwrites the inner-exception text even when DetailedMessage is null
                    // or blank.
                    detailedMessage = response_.DetailedMessage;
                    // Example: DetailedMessage "Timeout" and StackTrace "at X" give Timeout, a
                    // blank line, STACK TRACE, a line break, then at X. With no DetailedMessage
                    // the text starts at the STACK TRACE header.
                    if (!string.IsNullOrWhiteSpace(response_.StackTrace))
                    {
                        if (!string.IsNullOrWhiteSpace(detailedMessage))
                        {
                            detailedMessage = detailedMessage + Environment.NewLine + Environment.NewLine; ;
                        }

                        detailedMessage = detailedMessage + "STACK TRACE" + Environment.NewLine; ;
                        detailedMessage += response_.StackTrace;
                    }
                }
                MessageBoxDescriptionItem d = new MessageBoxDescriptionItem(message, title, SP_Message_Image.Error, detailedMessage);
                retour.Add(d);
            }
            else
            {
                Exception exceptionInner = exception.InnerException;

                String details = null;
                Int32 counter = 0;

                // Collects the messages of the inner chain, one per line, outermost first. The
                // outer exception's own message is not repeated here.
                while (exceptionInner != null)
                {
                    if (string.IsNullOrWhiteSpace(details) == false)
                        details += System.Environment.NewLine;

                    details += exceptionInner.Message;

                    exceptionInner = exceptionInner.InnerException;

                    counter++;

                    // The counter is checked after each message is added, so at most 11 inner
                    // messages are kept and deeper ones are dropped.
                    if (counter > 10)
                        break;
                }

                // The message goes through TradWord with itself as the second argument, and the
                // type name is the title. Exceptions reaching this branch always show as warnings.
                MessageBoxDescriptionItem d = new MessageBoxDescriptionItem(Traduction.TradWord(exception.Message, exception.Message, false), exception.GetType().Name, SP_Message_Image.Warning, details);
                retour.Add(d);
            }

            return retour.ToArray();
        }

        #endregion
    }
}
