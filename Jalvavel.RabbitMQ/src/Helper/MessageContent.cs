/*
 * Defines the message record exchanged as a JSON array, plus helpers that convert between that
 * array text and a list of records with Newtonsoft.Json. Neither conversion throws: on failure
 * each returns null and writes the exception to the console and to the log.
 */
using System;

using System.Collections.Generic;
using System.Diagnostics;

using ValvoNia.Base.Enums;

namespace Jalvavel.RabbitMQ.Helper
{
    [Serializable]
    [DebuggerDisplay("IssuerType={this.IssuerType}, Message={this.Message}")]
    public class MessageContent
    {
        /// <summary>
        /// String fields start empty, so a record built in code serializes them as "" rather than
        /// null. Key is not initialized and stays null.
        /// </summary>
        public MessageContent()
        {
            Issuer = string.Empty;
            Message = string.Empty;
            Args = string.Empty;
            Stamp = string.Empty;
            IssuerType = default(MessageTypeEx);
        }

        public int IssuerId { get; set; }
        public MessageTypeEx IssuerType { get; set;}
        public string Issuer { get; set;}
        public MessageStatus Status { get; set; }
        public string Key { get; set;}
        public string Stamp { get; set;}
        public string Message { get; set;}
        public string Args { get; set;}
    }

    public static class MessageListContent
    {
        public static List<MessageContent> MessageToContentList(string message)
        {
            List<MessageContent> messagesContent = null;

            // Null or empty input returns null without logging, and malformed JSON returns null
            // after logging, so callers must check for null rather than for an empty list.
            if (!string.IsNullOrEmpty(message))
            {
                try
                {
                    messagesContent = Newtonsoft.Json.JsonConvert.DeserializeObject<List<MessageContent>>(message);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    ValvoNia.Base.Log.WriteLog(ex, "MessageToContentList Error", "", false);
                }
            }

            return messagesContent;
        }

        public static string MessageContentToString(List<MessageContent> messageContents)
        {
            string messagesContentString = null;

            try
            {
                // Formatting.None produces compact single-line JSON, and a null list serializes to
                // the text null.
                messagesContentString = Newtonsoft.Json.JsonConvert.SerializeObject(messageContents, Newtonsoft.Json.Formatting.None);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                ValvoNia.Base.Log.WriteLog(ex, "MessageContentToString Error", "", false);
                messagesContentString = null;
            }

            return messagesContentString;
        }
    }
}
