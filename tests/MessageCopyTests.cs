/*
 * Builds two message files, reads them with MapiMessage.FromFile and saves them from
 * MessageListForm, either into a data-file folder or, after signing in, under the mailbox root.
 * Save disposes the Ui and checks it did not time out before the asserts run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Aspose.Email.Outlook;
using Xunit;

/// <summary>Copying a list of messages from MessageListForm, through MessageExportForm.</summary>
public class MessageCopyTests
{
    private static List<MapiMessage> TwoMessages()
    {
        string folder = TestFiles.NewFolder();
        return new List<MapiMessage>
        {
            MapiMessage.FromFile(TestFiles.Message(Path.Combine(folder, "one"), "First", new DateTime(2024, 2, 1))),
            MapiMessage.FromFile(TestFiles.Message(Path.Combine(folder, "two"), "Second", new DateTime(2024, 2, 2), "notes.txt")),
        };
    }

    private static void Save(MessageListForm form, Ui ui)
    {
        form.Show();
        Ui.Get<Button>(form, "btnSave").PerformClick();
        ui.Dispose();
        Assert.False(ui.TimedOut);
    }

    [Fact]
    public void CopyToADataFile()
    {
        string destination = TestFiles.NewFolder();
        using (MessageListForm form = new MessageListForm(TwoMessages(), false))
        using (Ui ui = new Ui())
        {
            Ui.Get<TextBox>(form, "txtPath").Text = destination;
            Save(form, ui);
        }
        // The destination holds exactly one folder ending in "_Backup.pst", with a Backup
        // subfolder that holds one .eml per message.
        string storage = Assert.Single(Directory.GetDirectories(destination, "*_Backup.pst"));
        Assert.Equal(2, Directory.GetFiles(Path.Combine(storage, "Backup"), "*.eml").Length);
    }

    [Fact]
    public void CopyToExchangeLandsEachMessageOnce()
    {
        string mailboxes = TestFiles.NewFolder();
        Environment.SetEnvironmentVariable("EXCHANGE_MAILBOX_ROOT", mailboxes);
        using (MessageListForm form = new MessageListForm(TwoMessages(), false))
        using (Ui ui = new Ui())
        {
            Ui.Get<RadioButton>(form, "radioExchange").Checked = true;
            ui.On<LoginForm>(login =>
            {
                Ui.Get<TextBox>(login, "userNameTextBox").Text = "judy";
                Ui.Get<TextBox>(login, "passwordTextBox").Text = "secret";
                Ui.Get<Button>(login, "loginButton").PerformClick();
            });
            Save(form, ui);
        }
        // judy's mailbox holds exactly one folder starting with "IMAP_Backup ", and its 2 files
        // show each message was copied once.
        string backup = Assert.Single(Directory.GetDirectories(Path.Combine(mailboxes, "judy"), "IMAP_Backup *"));
        Assert.Equal(2, Directory.GetFiles(backup, "*.eml").Length);
    }
}
