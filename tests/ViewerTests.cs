/*
 * Runs two xunit checks against the mail viewer, one after another since parallel test runs are
 * turned off for the whole assembly. One builds a message file and reads the viewer's labels and
 * attachment list back from its controls. The other calls the program's entry point with a path
 * that doesn't exist.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Aspose.Email.Outlook;
using BralaRex;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ViewerTests
{
    [Fact]
    public void ViewerShowsTheMessageFile()
    {
        // The file is made in a fresh folder, so no earlier test's files affect it.
        string path = TestFiles.Message(TestFiles.NewFolder(), "Quarterly report", new DateTime(2024, 3, 5, 10, 30, 0), "report.txt", "figures.csv");
        using (MailViewerForm viewer = new MailViewerForm(MapiMessage.FromFile(path)))
        {
            // EndsWith lets the label carry leading caption text before the name.
            Assert.EndsWith("Alice Sender", Ui.Get<Label>(viewer, "fromLabel").Text);
            Assert.EndsWith("Bob Receiver", Ui.Get<Label>(viewer, "toLabel").Text);
            Assert.EndsWith("Carol Copy", Ui.Get<Label>(viewer, "ccLabel").Text);
            Assert.EndsWith("Quarterly report", Ui.Get<Label>(viewer, "subjectLabel").Text);
            // Only the date part is checked, using the current culture's long format.
            Assert.StartsWith(new DateTime(2024, 3, 5).ToLongDateString(), Ui.Get<Label>(viewer, "dateLabel").Text);
            ListView attachments = Ui.Get<ListView>(viewer, "attachmentsListView");
            // The attachments must be listed in the order they were added.
            Assert.Equal(new[] { "report.txt", "figures.csv" }, attachments.Items.Cast<ListViewItem>().Select(i => i.Text));
        }
    }

    [Fact]
    public void MissingMessageFileShowsAnErrorInsteadOfAViewer()
    {
        using (Ui ui = new Ui())
        {
            // Program has no namespace, and Main is found as a non-public static method.
            MethodInfo main = typeof(MainForm).Assembly.GetType("Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            main.Invoke(null, new object[] { new[] { Path.Combine(TestFiles.NewFolder(), "missing.msg") } });
            // Exactly one message is expected, equal to the string decoded from that constant.
            Assert.Equal(new[] { StringDecoder.GetString(-704578958) }, ui.Messages);
            // Main's Application.Exit leaves a quit message that would end the next test's window.
            Application.DoEvents();
        }
    }
}
