// Stand-in for the personal storage (PST) and Exchange parts of Aspose.Email, a paid library that
// is not to be used here. No served package writes PST files and no Exchange server can be had, so
// both keep their messages in folders on this machine: a folder per mail folder, a MIME (.eml)
// file per message. The Exchange mailboxes live under the folder named by the environment variable
// EXCHANGE_MAILBOX_ROOT (default: ExchangeMailboxes under the local application data folder).
using System;
using System.IO;
using System.Net;
using Aspose.Email.Mail;
using Aspose.Email.Outlook;

namespace Aspose.Email.Outlook.Pst
{
    public enum FileFormatVersion
    {
        Unicode,
    }

    public sealed class MessageInfo
    {
    }

    public sealed class FolderInfo
    {
        private readonly string path;

        internal FolderInfo(string path)
        {
            this.path = Directory.CreateDirectory(path).FullName;
        }

        public FolderInfo AddSubFolder(string name)
        {
            return new FolderInfo(Path.Combine(path, name));
        }

        public void AddMessage(MapiMessage message)
        {
            MailMessageInterpretorFactory.Instance.GetIntepretor(message.MessageClass).Interpret(message).Save(Path.Combine(path, Guid.NewGuid().ToString("N") + ".eml"));
        }
    }

    /// <summary>A storage kept as a folder at the given path.</summary>
    public sealed class PersonalStorage : IDisposable
    {
        private PersonalStorage(string path)
        {
            RootFolder = new FolderInfo(path);
        }

        public FolderInfo RootFolder { get; }

        public static PersonalStorage Create(string path, FileFormatVersion version)
        {
            return new PersonalStorage(path);
        }

        public void Dispose()
        {
        }
    }
}

namespace Aspose.Email.Exchange
{
    public sealed class ExchangeFolderInfo
    {
        /// <summary>The folder's directory.</summary>
        public string Uri { get; set; }
    }

    public sealed class ExchangeMailboxInfo
    {
        public string RootUri { get; internal set; }
        public string InboxUri { get; internal set; }
        public string DraftsUri { get; internal set; }
        public string OutboxUri { get; internal set; }
        public string SentItemsUri { get; internal set; }
        public string JunkeMailsUri { get; internal set; }
        public string DeletedItemsUri { get; internal set; }
    }

    public interface IEWSClient : IDisposable
    {
        int Timeout { get; set; }

        bool UseSlashAsFolderSeparator { get; set; }

        ExchangeMailboxInfo MailboxInfo { get; }

        ExchangeFolderInfo GetFolderInfo(string uri);

        bool FolderExists(string parentUri, string name, out ExchangeFolderInfo folder);

        ExchangeFolderInfo CreateFolder(string parentUri, string name);

        void AppendMessage(string uri, MailMessage message);
    }

    /// <summary>A mailbox served from a folder on this machine, one folder per user.</summary>
    public sealed class EWSClient : IEWSClient
    {
        private EWSClient(string mailbox)
        {
            Func<string, string> folder = name => Directory.CreateDirectory(Path.Combine(mailbox, name)).FullName;
            MailboxInfo = new ExchangeMailboxInfo
            {
                RootUri = Directory.CreateDirectory(mailbox).FullName,
                InboxUri = folder("Inbox"),
                DraftsUri = folder("Drafts"),
                OutboxUri = folder("Outbox"),
                SentItemsUri = folder("Sent Items"),
                JunkeMailsUri = folder("Junk E-mail"),
                DeletedItemsUri = folder("Deleted Items"),
            };
        }

        public int Timeout { get; set; }

        public bool UseSlashAsFolderSeparator { get; set; }

        public ExchangeMailboxInfo MailboxInfo { get; }

        /// <summary>Signs in: an empty user name or password is refused with null.</summary>
        public static IEWSClient GetEWSClient(string mailboxUri, NetworkCredential credentials)
        {
            if (string.IsNullOrEmpty(credentials.UserName) || string.IsNullOrEmpty(credentials.Password))
            {
                return null;
            }
            string root = Environment.GetEnvironmentVariable("EXCHANGE_MAILBOX_ROOT");
            if (string.IsNullOrEmpty(root))
            {
                root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ExchangeMailboxes");
            }
            return new EWSClient(Path.Combine(root, credentials.UserName));
        }

        /// <summary>A folder's uri is its directory; a relative uri is taken inside the mailbox.</summary>
        private string Resolve(string uri)
        {
            return Path.Combine(MailboxInfo.RootUri, uri ?? string.Empty);
        }

        public ExchangeFolderInfo GetFolderInfo(string uri)
        {
            string directory = Resolve(uri);
            return Directory.Exists(directory) ? new ExchangeFolderInfo { Uri = directory } : null;
        }

        public bool FolderExists(string parentUri, string name, out ExchangeFolderInfo folder)
        {
            folder = GetFolderInfo(Path.Combine(Resolve(parentUri), name));
            return folder != null;
        }

        /// <summary>Makes a folder; as on Exchange, a folder of that name under the parent already there is refused.</summary>
        public ExchangeFolderInfo CreateFolder(string parentUri, string name)
        {
            string directory = Path.Combine(Resolve(parentUri), name);
            if (Directory.Exists(directory))
            {
                throw new InvalidOperationException("A folder named " + name + " already exists.");
            }
            return new ExchangeFolderInfo { Uri = Directory.CreateDirectory(directory).FullName };
        }

        public void AppendMessage(string uri, MailMessage message)
        {
            message.Save(Path.Combine(Resolve(uri), Guid.NewGuid().ToString("N") + ".eml"));
        }

        public void Dispose()
        {
        }
    }
}
