// Stand-in for the messages of Aspose.Email (a paid library that is not to be used here): only the
// members this program calls. Outlook .msg files are read with MsgReader; messages are written as
// MIME (.eml) files with MimeKit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using MimeKit;

namespace Aspose.Email
{
    /// <summary>No licence can be had for the stand-in: it applies none and returns.</summary>
    public sealed class License
    {
        public void SetLicense(string licenseName)
        {
        }
    }

    public sealed class MailAddress
    {
        public MailAddress(string displayName, string address)
        {
            DisplayName = displayName ?? string.Empty;
            Address = address ?? string.Empty;
        }

        public string DisplayName { get; }

        public string Address { get; }
    }
}

namespace Aspose.Email.Mail
{
    public sealed class Attachment
    {
        internal byte[] Data;

        public string Name { get; internal set; }

        public void Save(string path)
        {
            File.WriteAllBytes(path, Data);
        }
    }

    public sealed class LinkedResource
    {
        internal byte[] Data;

        public string ContentId { get; internal set; }

        public System.Net.Mime.ContentType ContentType { get; internal set; }

        public Stream ContentStream
        {
            get { return new MemoryStream(Data, false); }
        }
    }

    public sealed class MailMessage
    {
        internal List<MailAddress> To = new List<MailAddress>();
        internal List<MailAddress> CC = new List<MailAddress>();
        internal List<MailAddress> Bcc = new List<MailAddress>();
        internal string HtmlBody;
        internal string TextBody;

        public DateTime Date { get; internal set; }

        public MailAddress From { get; internal set; }

        public string Subject { get; internal set; }

        public List<Attachment> Attachments { get; } = new List<Attachment>();

        public List<LinkedResource> LinkedResources { get; } = new List<LinkedResource>();

        /// <summary>Reads an Outlook .msg file.</summary>
        public static MailMessage Load(string path)
        {
            // Unlike Aspose.Email, whose MailMessage.Load detects the file format (such as .eml or
            // .msg), this stub reads every path as an Outlook .msg file through MsgReader.
            return Outlook.MailMessageInterpretorFactory.Instance.GetIntepretor(null).Interpret(Outlook.MapiMessage.FromFile(path));
        }

        /// <summary>Writes the message as a MIME (.eml) file.</summary>
        internal void Save(string path)
        {
            MimeMessage mime = new MimeMessage();
            if (From != null)
            {
                mime.From.Add(new MailboxAddress(From.DisplayName, From.Address));
            }
            mime.To.AddRange(To.Select(a => new MailboxAddress(a.DisplayName, a.Address)));
            mime.Cc.AddRange(CC.Select(a => new MailboxAddress(a.DisplayName, a.Address)));
            mime.Bcc.AddRange(Bcc.Select(a => new MailboxAddress(a.DisplayName, a.Address)));
            mime.Subject = Subject ?? string.Empty;
            mime.Date = Date;
            BodyBuilder body = new BodyBuilder { HtmlBody = HtmlBody, TextBody = TextBody };
            foreach (LinkedResource resource in LinkedResources)
            {
                body.LinkedResources.Add(resource.ContentId, resource.Data, MimeKit.ContentType.Parse(resource.ContentType.MediaType)).ContentId = resource.ContentId;
            }
            foreach (Attachment attachment in Attachments)
            {
                body.Attachments.Add(attachment.Name, attachment.Data);
            }
            mime.Body = body.ToMessageBody();
            mime.WriteTo(path);
        }
    }
}

namespace Aspose.Email.Outlook
{
    using Aspose.Email.Mail;

    public sealed class MapiAttachment
    {
        internal byte[] Data;
        internal string ContentId;
        internal string MimeType;
        internal bool IsInline;

        public string FileName { get; internal set; }

        public void Save(string path)
        {
            File.WriteAllBytes(path, Data);
        }
    }

    public sealed class MapiMessage
    {
        internal List<MailAddress> To = new List<MailAddress>();
        internal List<MailAddress> CC = new List<MailAddress>();
        internal List<MailAddress> Bcc = new List<MailAddress>();
        internal string BodyText;
        private string bodyHtml;

        public DateTime DeliveryTime { get; set; }

        public string SenderName { get; set; }

        public string SenderEmailAddress { get; set; }

        public string Subject { get; set; }

        public string MessageClass { get; set; }

        public List<MapiAttachment> Attachments { get; } = new List<MapiAttachment>();

        public string DisplayTo
        {
            get { return string.Join("; ", To.Select(a => a.DisplayName)); }
        }

        public string DisplayCc
        {
            get { return string.Join("; ", CC.Select(a => a.DisplayName)); }
        }

        public string DisplayBcc
        {
            get { return string.Join("; ", Bcc.Select(a => a.DisplayName)); }
        }

        /// <summary>The HTML body, else the text body made HTML.</summary>
        public string BodyHtml
        {
            get { return bodyHtml ?? "<html><body>" + WebUtility.HtmlEncode(BodyText ?? string.Empty).Replace("\n", "<br>") + "</body></html>"; }
            set { bodyHtml = value; }
        }

        /// <summary>Reads an Outlook .msg file.</summary>
        public static MapiMessage FromFile(string path)
        {
            using (MsgReader.Outlook.Storage.Message msg = new MsgReader.Outlook.Storage.Message(path))
            {
                MapiMessage message = new MapiMessage();
                message.Subject = msg.Subject;
                message.SenderName = msg.Sender?.DisplayName;
                message.SenderEmailAddress = msg.Sender?.Email;
                message.DeliveryTime = (msg.ReceivedOn ?? msg.SentOn)?.LocalDateTime ?? DateTime.MinValue;
                foreach (MsgReader.Outlook.Storage.Recipient recipient in msg.Recipients)
                {
                    MailAddress address = new MailAddress(recipient.DisplayName, recipient.Email);
                    if (recipient.Type == MsgReader.Outlook.RecipientType.Cc)
                        message.CC.Add(address);
                    else if (recipient.Type == MsgReader.Outlook.RecipientType.Bcc)
                        message.Bcc.Add(address);
                    else
                        message.To.Add(address);
                }
                message.bodyHtml = msg.BodyHtml;
                message.BodyText = msg.BodyText;
                foreach (MsgReader.Outlook.Storage.Attachment attachment in msg.Attachments.OfType<MsgReader.Outlook.Storage.Attachment>())
                {
                    message.Attachments.Add(new MapiAttachment
                    {
                        FileName = attachment.FileName,
                        Data = attachment.Data,
                        ContentId = attachment.ContentId,
                        MimeType = attachment.MimeType,
                        IsInline = attachment.IsInline,
                    });
                }
                return message;
            }
        }

        public static MapiMessage FromMailMessage(MailMessage mail)
        {
            MapiMessage message = new MapiMessage
            {
                DeliveryTime = mail.Date,
                SenderName = mail.From?.DisplayName,
                SenderEmailAddress = mail.From?.Address,
                Subject = mail.Subject,
                bodyHtml = mail.HtmlBody,
                BodyText = mail.TextBody,
            };
            message.To.AddRange(mail.To);
            message.CC.AddRange(mail.CC);
            message.Bcc.AddRange(mail.Bcc);
            message.Attachments.AddRange(mail.LinkedResources.Select(r => new MapiAttachment { FileName = r.ContentId, Data = r.Data, ContentId = r.ContentId, MimeType = r.ContentType.MediaType, IsInline = true }));
            message.Attachments.AddRange(mail.Attachments.Select(a => new MapiAttachment { FileName = a.Name, Data = a.Data }));
            return message;
        }
    }

    public sealed class MailMessageInterpretorFactory
    {
        public static MailMessageInterpretorFactory Instance { get; } = new MailMessageInterpretorFactory();

        /// <summary>
        /// The messageClass argument is ignored and every message gets the same interpreter,
        /// whereas Aspose.Email chooses the interpreter by the message class.
        /// </summary>
        public MailMessageInterpretor GetIntepretor(string messageClass)
        {
            return new MailMessageInterpretor();
        }
    }

    /// <summary>Gives a MAPI message as a mail message: inline parts with a content id become linked resources; no sender address, no From.</summary>
    public sealed class MailMessageInterpretor
    {
        public MailMessage Interpret(MapiMessage message)
        {
            MailMessage mail = new MailMessage
            {
                Date = message.DeliveryTime,
                From = string.IsNullOrEmpty(message.SenderEmailAddress) ? null : new MailAddress(message.SenderName, message.SenderEmailAddress),
                Subject = message.Subject,
                HtmlBody = message.BodyHtml,
                TextBody = message.BodyText,
            };
            mail.To.AddRange(message.To);
            mail.CC.AddRange(message.CC);
            mail.Bcc.AddRange(message.Bcc);
            foreach (MapiAttachment attachment in message.Attachments)
            {
                if (attachment.IsInline && !string.IsNullOrEmpty(attachment.ContentId))
                    mail.LinkedResources.Add(new LinkedResource { ContentId = attachment.ContentId, Data = attachment.Data, ContentType = new System.Net.Mime.ContentType(attachment.MimeType ?? "application/octet-stream") });
                else
                    mail.Attachments.Add(new Attachment { Name = attachment.FileName, Data = attachment.Data });
            }
            return mail;
        }
    }
}
