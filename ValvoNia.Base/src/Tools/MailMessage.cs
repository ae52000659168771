/*
 * Collects recipients, copy and blind-copy lists, subject and body, then opens them as a mailto
 * URI through Process.Start. To, Cc and Bcc each join their arguments with semicolons and replace
 * any earlier list rather than adding to it. OpenClientMail only passes the current field values
 * to the static builder, so the setters may be called in any order before it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace ValvoNia.Base.Tools
{
    /// <summary>
    /// 表示通过默认邮件客户端发送的电子邮件消息。
    /// </summary>
    public class MailMessage
    {
        /// <summary>
        /// 表示收件人      
        /// </summary>
        private string _to;

        /// <summary>
        /// 表示抄送人    
        /// </summary>
        private string _cc;

        /// <summary>
        /// 表示密送人  
        /// </summary>
        private string _bcc;

        /// <summary>
        /// 表示邮件主题
        /// </summary>
        private string _subject;

        /// <summary>
        /// 表示邮件正文
        /// </summary>
        private string _body;

        /// <summary>
        /// 表示邮件主题
        /// </summary>
        public string Subject
        {
	        get => _subject;
	        set => _subject = value;
        }

        /// <summary>
        /// 表示邮件正文
        /// </summary>
        public string Body
        {
	        get => _body;
	        set => _body = value;
        }

        /// <summary>
        /// 构造
        /// </summary>
        public MailMessage()
        {
        }

        /// <summary>
        /// 打开默认的邮件客户端发送电子邮件
        /// </summary>
        public void OpenClientMail()
        {
            OpenMailClient(_to, _cc, _bcc, _subject, _body);
        }

        /// <summary>
        /// 添加收件人
        /// </summary>
        /// <param name="toList">可变收件人的参数</param>
        public void To(params string[] toList)
        {
            // Puts a separator before every element after the first: To("a@x", "b@x") stores
            // "a@x;b@x", and calling it with no arguments stores an empty string.
            var to = "";
            for (var i = 0; i < toList.Length; i++)
            {
	            var mailTo = toList[i];
                if (i != 0)
                {
                    to += ";";
                }
                to += mailTo;
            }
            _to = to;
        }

        /// <summary>
        /// 添加抄送人
        /// </summary>
        /// <param name="ccList">可变抄送的参数</param>
        public void Cc(params string[] ccList)
        {
            // Same joining as To, replacing the stored copy list.
            var cc = "";
            for (var i = 0; i < ccList.Length; i++)
            {
	            var mailCc = ccList[i];
                if (i != 0)
                {
                    cc += ";";
                }
                cc += mailCc;
            }
            _cc = cc;
        }

        /// <summary>
        /// 添加密送人
        /// </summary>
        /// <param name="bccList">可变密送的参数</param>
        public void Bcc(params string[] bccList)
        {
            // Same joining as To, replacing the stored blind-copy list.
            var bcc = "";
            for (var i = 0; i < bccList.Length; i++)
            {
	            var mailBcc = bccList[i];
                if (i != 0)
                {
                    bcc += ";";
                }
                bcc += mailBcc;
            }
            _bcc = bcc;
        }

        /// <summary>
        /// 打开邮件客户端 
        /// </summary>
        /// <param name="to">收件人</param>
        /// <param name="cc">抄送人</param>
        /// <param name="bcc">密送人</param>
        /// <param name="subject">邮件主题</param>
        /// <param name="body">邮件正文</param>
        private static void OpenMailClient(string to, string cc, string bcc, string subject, string body)
        {
            var mailto = new StringBuilder();
            mailto.Append("mailto:");
            mailto.Append(to);

            // The query part starts with "?" only when at least one optional field is non-empty,
            // so a bare recipient list gives "mailto:a@x".
            if (!string.IsNullOrEmpty(cc) || !string.IsNullOrEmpty(bcc)
                || !string.IsNullOrEmpty(subject) || !string.IsNullOrEmpty(body))
            {
                mailto.Append("?");

                // Fields are added in the fixed order Subject, Body, CC, BCC and joined with "&".
                // With subject "Hi there" and cc "c@x" the result is
                // "mailto:a@x?Subject=Hi%20there&CC=c@x".
                var lists = new List<string>();
                if (!string.IsNullOrEmpty(subject))
                {
                    // Subject and body are URL encoded, so "&", "?", "%" or line breaks stay
                    // part of the value.
                    lists.Add("Subject=" + Uri.EscapeDataString(subject));
                }
                if (!string.IsNullOrEmpty(body))
                {
                    lists.Add("Body=" + Uri.EscapeDataString(body));
                }
                if (!string.IsNullOrEmpty(cc))
                {
                    lists.Add("CC=" + cc);
                }
                if (!string.IsNullOrEmpty(bcc))
                {
                    lists.Add("BCC=" + bcc);
                }
                for (var i = 0; i < lists.Count; i=i+1)
                {
                    if (i != 0)
                    {
                        mailto.Append("&");
                    }
                    mailto.Append(lists[i]);
                }
            }
            // The finished URI string is handed to Process.Start, which is where the mail program
            // gets opened.
            Process.Start(mailto.ToString());
        }
    }
}
