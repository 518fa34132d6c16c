/*
 * Writes the Outlook .msg files the tests load, as compound files made with OpenMcdf: Message lays
 * out subject, sender, recipients, HTML body, delivery time and attachments as named streams and
 * storages, and WithoutSender deletes the sender's two streams from a written file. NewFolder
 * gives each caller its own temporary folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using OpenMcdf;

/// <summary>Writes Outlook .msg files and folder trees for the tests.</summary>
internal static class TestFiles
{
    /// <summary>The name the program's message-file pattern finds.</summary>
    internal static readonly string MessageName = StringDecoder.GetString(-704589601);

    internal static string NewFolder()
    {
        // A GUID in "N" format is 32 hex digits without hyphens, so every call gets a new folder.
        return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "bralarex-" + Guid.NewGuid().ToString("N"))).FullName;
    }

    /// <summary>Writes a message file named by the pattern into folder (made if missing).</summary>
    internal static string Message(string folder, string subject, DateTime delivery, params string[] attachmentNames)
    {
        Directory.CreateDirectory(folder);
        // Every message gets the same file name, so a folder holds at most one message.
        string path = Path.Combine(folder, MessageName);
        using (RootStorage root = RootStorage.Create(path))
        {
            // Tags ending in 001F go through Text as UTF-16; tag 10130102 ends in 0102 and takes
            // the raw UTF-8 bytes of the HTML body.
            Text(root, "0037001F", subject);
            Text(root, "0C1A001F", "Alice Sender");
            Text(root, "0C1F001F", "alice@example.com");
            Text(root, "0E04001F", "Bob Receiver");
            Text(root, "0E03001F", "Carol Copy");
            Text(root, "001A001F", "IPM.Note");
            Bytes(root, "10130102", Encoding.UTF8.GetBytes("<html><body><p>" + subject + "</p></body></html>"));
            // The delivery time is stored as a UTC file time in the property stream, behind a
            // 32-byte header.
            Properties(root, 32, new Dictionary<uint, long> { { 0x0E060040, delivery.ToFileTimeUtc() } });
            Recipient(root, 0, 1, "Bob Receiver", "bob@example.com");
            Recipient(root, 1, 2, "Carol Copy", "carol@example.com");
            for (int i = 0; i < attachmentNames.Length; i++)
            {
                // Attachment storages are numbered in 8-digit hex, so the first is
                // "__attach_version1.0_#00000000".
                Storage attachment = root.CreateStorage(string.Format("__attach_version1.0_#{0:X8}", i));
                Text(attachment, "3707001F", attachmentNames[i]);
                Bytes(attachment, "37010102", Encoding.UTF8.GetBytes("content of " + attachmentNames[i]));
                Properties(attachment, 8, new Dictionary<uint, long> { { 0x37050003, 1 } });
            }
            // The named-property storage is created even though nothing is put in it.
            root.CreateStorage("__nameid_version1.0");
        }
        return path;
    }

    /// <summary>Takes the sender's name and address out of a message file.</summary>
    internal static void WithoutSender(string path)
    {
        using (RootStorage root = RootStorage.Open(path, FileMode.Open))
        {
            // Deletes the two streams Message wrote for the sender's name, "Alice Sender", and
            // address.
            root.Delete("__substg1.0_0C1A001F");
            root.Delete("__substg1.0_0C1F001F");
        }
    }

    private static void Recipient(Storage root, int index, int type, string name, string address)
    {
        // As with attachments, index 1 gives "__recip_version1.0_#00000001".
        Storage recipient = root.CreateStorage(string.Format("__recip_version1.0_#{0:X8}", index));
        Properties(recipient, 8, new Dictionary<uint, long> { { 0x0C150003, type } });
        Text(recipient, "3001001F", name);
        Text(recipient, "39FE001F", address);
    }

    private static void Text(Storage storage, string tag, string value)
    {
        // Encoding.Unicode gives UTF-16 little-endian without a byte-order mark: "Kick-off"
        // becomes 16 bytes.
        Bytes(storage, tag, Encoding.Unicode.GetBytes(value));
    }

    private static void Bytes(Storage storage, string tag, byte[] value)
    {
        // The stream name is "__substg1.0_" plus the tag, "__substg1.0_0037001F" for the subject.
        using (Stream stream = storage.CreateStream("__substg1.0_" + tag))
        {
            stream.Write(value, 0, value.Length);
        }
    }

    private static void Properties(Storage storage, int headerSize, Dictionary<uint, long> values)
    {
        // Disposing the BinaryWriter also closes the stream it wraps.
        using (BinaryWriter writer = new BinaryWriter(storage.CreateStream("__properties_version1.0")))
        {
            // The header is headerSize bytes: 32 at the message root, 8 in recipient and
            // attachment storages.
            writer.Write(new byte[headerSize]);
            foreach (KeyValuePair<uint, long> value in values)
            {
                // Each entry takes 16 bytes, little-endian as BinaryWriter writes them: a 4-byte
                // key, the 4-byte int 6 and an 8-byte value.
                writer.Write(value.Key);
                writer.Write(6);
                writer.Write(value.Value);
            }
        }
    }
}
