/*
 * Drives the main window end to end: each test builds a folder tree of message files, loads and
 * checks folders through Migrate, answers the export options and sign-in windows through handlers
 * registered on a Ui, and then counts the .eml files that land in a data-file folder or under the
 * mailbox root. Each test instance points EXCHANGE_MAILBOX_ROOT at a fresh folder, and the
 * Exchange exports are expected to write each user's mailbox beneath it. The variable is
 * process-wide, so a test that changes it, such as SignInErrorIsShownAndTheWaitEnds, relies on the
 * next constructor setting it again.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

/// <summary>The export of checked folders, from the main window's Migrate through the options window.</summary>
public class ExportTests
{
    /// <summary>
    /// Only compared, never decoded: the tests expect the checked folder of this name to fill the
    /// mailbox's Drafts folder, unless a named export folder is set.
    /// </summary>
    private static readonly string DraftsName = StringDecoder.GetString(-704580375);
    /// <summary>
    /// A new temporary folder for every test, since xUnit makes a new instance of the class for
    /// each test method; the tests expect a user's mailbox to be the subfolder named after the
    /// login name.
    /// </summary>
    private readonly string mailboxes = TestFiles.NewFolder();

    public ExportTests()
    {
        Environment.SetEnvironmentVariable("EXCHANGE_MAILBOX_ROOT", mailboxes);
    }

    /// <summary>Adds folder in the main window, checks the named subfolders and exports them with the options set.</summary>
    private static Ui Migrate(string folder, string[] checkedFolders, Action<ExchangeExportForm> setOptions, Action<Ui> afterOptions)
    {
        using (MainForm form = new MainForm())
        {
            form.Show();
            Ui.Call(form, "LoadFolderTree", folder);
            // The tree's single root is the machine node and its first child is the added folder,
            // so Nodes[0].Nodes[0] is the folder passed in; Nodes[name] finds a child by its Name
            // and gives null for a subfolder that was missing when the tree was loaded.
            TreeNode chosen = Ui.Get<TreeView>(form, "folderTreeView").Nodes[0].Nodes[0];
            foreach (string name in checkedFolders)
            {
                chosen.Nodes[name].Checked = true;
            }
            Ui ui = new Ui();
            // Registered before Migrate is clicked: the handler fills the options, clicks Export
            // and then closes the options window itself.
            ui.On<ExchangeExportForm>(options =>
            {
                setOptions(options);
                Ui.Get<Button>(options, "btnExport").PerformClick();
                options.Close();
            });
            // afterOptions adds handlers for windows the export opens, such as the login window,
            // or does work that must fall after the tree is loaded and checked but before Migrate
            // is clicked.
            afterOptions(ui);
            Ui.Get<ToolStrip>(form, "mainToolStrip").Items["migrateButton"].PerformClick();
            // The Ui is disposed before TimedOut is read, so the Ui returned to callers is already
            // disposed; they read only its Messages.
            ui.Dispose();
            Assert.False(ui.TimedOut);
            return ui;
        }
    }

    /// <summary>
    /// seen receives the login window before its boxes are filled, so a test can keep it and later
    /// read its fields or close it.
    /// </summary>
    private static Action<Ui> SignIn(string user, string password, Action<LoginForm> seen = null)
    {
        return ui => ui.On<LoginForm>(login =>
        {
            seen?.Invoke(login);
            Ui.Get<TextBox>(login, "userNameTextBox").Text = user;
            Ui.Get<TextBox>(login, "passwordTextBox").Text = password;
            Ui.Get<Button>(login, "loginButton").PerformClick();
        });
    }

    private static Action<ExchangeExportForm> ToExchange(Action<ExchangeExportForm> more)
    {
        return options =>
        {
            // Exchange tests also check chkFolderStructure;
            // MailboxWithoutTheExportFolderAsksToSignInAgain leaves it unchecked and expects a
            // sign-in-again message instead.
            Ui.Get<RadioButton>(options, "rbExchange").Checked = true;
            Ui.Get<CheckBox>(options, "chkFolderStructure").Checked = true;
            more(options);
        };
    }

    private static int Messages(string folder)
    {
        // Counts only files directly in folder and gives 0 for a folder that does not exist, so
        // asserts on folders that must never be made still run.
        return Directory.Exists(folder) ? Directory.GetFiles(folder, "*.eml").Length : 0;
    }

    private static string Tree(params string[] folders)
    {
        // Each name becomes a subfolder of a new "Mail" folder holding one message whose subject
        // is the name plus " news", delivered on 15 January 2024; Tree("Alpha") gives Mail\Alpha
        // with subject "Alpha news".
        string folder = Path.Combine(TestFiles.NewFolder(), "Mail");
        foreach (string name in folders)
        {
            TestFiles.Message(Path.Combine(folder, name), name + " news", new DateTime(2024, 1, 15));
        }
        return folder;
    }

    [Fact]
    public void DataFileHoldsTheCheckedFoldersMessagesOnly()
    {
        string folder = Tree("Alpha", "Beta", "Gamma");
        string destination = Path.Combine(Path.GetDirectoryName(folder), "out");
        Migrate(folder, new[] { "Alpha", "Beta" }, options => Ui.Get<TextBox>(options, "txtDestination").Text = destination, ui => { });
        // The export makes exactly one folder next to the destination whose name starts with "out"
        // and a fixed suffix; top is a fixed subfolder within it that mirrors the checked folders.
        string storage = Assert.Single(Directory.GetDirectories(Path.GetDirectoryName(folder), "out" + StringDecoder.GetString(-704580551) + "*"));
        string top = Path.Combine(storage, StringDecoder.GetString(-704580606));
        Assert.Equal(1, Messages(Path.Combine(top, "Alpha")));
        Assert.Equal(1, Messages(Path.Combine(top, "Beta")));
        // Gamma was not checked; Messages gives 0 whether or not its folder was made.
        Assert.Equal(0, Messages(Path.Combine(top, "Gamma")));
    }

    [Fact]
    public void ExchangeKeepsTheStructureAndFillsStandardFolders()
    {
        string folder = Tree(DraftsName, "Projects", "Skipped", "Unsigned");
        // The Unsigned message loses its sender name and address; the single finish message shows
        // it is still exported without an error.
        TestFiles.WithoutSender(Path.Combine(folder, "Unsigned", TestFiles.MessageName));
        Ui ui = Migrate(folder, new[] { DraftsName, "Projects", "Unsigned" }, ToExchange(options => { }), SignIn("erin", "secret"));
        string mailbox = Path.Combine(mailboxes, "erin");
        Assert.Equal(1, Messages(Path.Combine(mailbox, "Drafts")));
        Assert.Equal(1, Messages(Path.Combine(mailbox, "Projects")));
        Assert.Equal(1, Messages(Path.Combine(mailbox, "Unsigned")));
        // Unchecked folders are not created in the mailbox at all.
        Assert.False(Directory.Exists(Path.Combine(mailbox, "Skipped")));
        Assert.Equal(new[] { "The export has finished." }, ui.Messages);
    }

    [Fact]
    public void ExchangeNamedFolderHoldsTheFoldersAndTakesASecondExport()
    {
        string folder = Tree(DraftsName, "Projects");
        Action<ExchangeExportForm> options = ToExchange(form =>
        {
            // With a named folder, checked folders keep their own names under Archive, so the
            // DraftsName folder goes to Archive rather than to Drafts.
            Ui.Get<CheckBox>(form, "chkNamedFolder").Checked = true;
            Ui.Get<TextBox>(form, "txtNamedFolder").Text = "Archive";
        });
        Migrate(folder, new[] { DraftsName, "Projects" }, options, SignIn("frank", "secret"));
        string archive = Path.Combine(mailboxes, "frank", "Archive");
        Assert.Equal(1, Messages(Path.Combine(archive, DraftsName)));
        Assert.Equal(1, Messages(Path.Combine(archive, "Projects")));
        Assert.Equal(0, Messages(Path.Combine(mailboxes, "frank", "Drafts")));
        // A second export with the same options reuses Archive and adds copies rather than
        // replacing them: Projects then holds 2 messages.
        Ui again = Migrate(folder, new[] { DraftsName, "Projects" }, options, SignIn("frank", "secret"));
        Assert.Equal(2, Messages(Path.Combine(archive, "Projects")));
        Assert.Equal(new[] { "The export has finished." }, again.Messages);
    }

    [Fact]
    public void FolderGoneSinceListedShowsItsErrorAndNoFinish()
    {
        string folder = Tree("Gone");
        // Passed as afterOptions, so it runs after the tree has listed Gone but before Migrate is
        // clicked, and the folder vanishes between listing and export.
        Action<Ui> removeFirst = u => Directory.Delete(Path.Combine(folder, "Gone"), true);
        Ui toFile = Migrate(folder, new[] { "Gone" }, options => Ui.Get<TextBox>(options, "txtDestination").Text = TestFiles.NewFolder(), removeFirst);
        // Exactly one message is shown, it names the folder, and no finish message follows.
        Assert.Contains("Gone", Assert.Single(toFile.Messages));
        // Recreated so the next LoadFolderTree lists Gone again and removeFirst has a folder to
        // delete; the second run repeats the case for Exchange, deleting before signing in.
        Directory.CreateDirectory(Path.Combine(folder, "Gone"));
        Ui toExchange = Migrate(folder, new[] { "Gone" }, ToExchange(options => { }), u =>
        {
            removeFirst(u);
            SignIn("olga", "secret")(u);
        });
        Assert.Contains("Gone", Assert.Single(toExchange.Messages));
    }

    [Fact]
    public void DateRangeKeepsOneMessageAndDropsAnother()
    {
        string folder = Tree("Recent");
        // Older (1 June 2023) lies outside 1 January to 31 December 2024, while Recent (15 January
        // 2024) lies inside, so only Recent gets a message.
        TestFiles.Message(Path.Combine(folder, "Older"), "Older news", new DateTime(2023, 6, 1));
        Migrate(folder, new[] { "Recent", "Older" }, ToExchange(options =>
        {
            Ui.Get<CheckBox>(options, "chkDateFilter").Checked = true;
            Ui.Get<DateTimePicker>(options, "dtpFrom").Value = new DateTime(2024, 1, 1);
            Ui.Get<DateTimePicker>(options, "dtpTo").Value = new DateTime(2024, 12, 31);
        }), SignIn("gina", "secret"));
        Assert.Equal(1, Messages(Path.Combine(mailboxes, "gina", "Recent")));
        Assert.Equal(0, Messages(Path.Combine(mailboxes, "gina", "Older")));
    }

    [Fact]
    public void MailboxWithoutTheExportFolderAsksToSignInAgain()
    {
        // rbExchange is checked without chkFolderStructure; the second LoginForm handler closes
        // the login window that is shown again after the first sign-in.
        Ui ui = Migrate(Tree("Projects"), new[] { "Projects" }, options => Ui.Get<RadioButton>(options, "rbExchange").Checked = true, u =>
        {
            SignIn("ivan", "secret")(u);
            u.On<LoginForm>(again => again.Close());
        });
        Assert.Equal(new[] { "The mailbox could not be reached: sign in again." }, ui.Messages);
        // Directory.GetFiles throws for a missing folder, so this also requires that the sign-in
        // made the ivan mailbox folder.
        Assert.Empty(Directory.GetFiles(Path.Combine(mailboxes, "ivan"), "*.eml", SearchOption.AllDirectories));
    }

    [Fact]
    public void EmptyPasswordIsRefusedAndNothingIsExported()
    {
        LoginForm login = null;
        Ui ui = Migrate(Tree("Projects"), new[] { "Projects" }, ToExchange(options => { }), u =>
        {
            SignIn("hank", string.Empty, form => login = form)(u);
            // The login window is closed only once a message has been shown and its private
            // loginThread has ended, so the refusal is seen before the window goes.
            u.When(() => u.Messages.Count > 0 && !Ui.Get<Thread>(login, "loginThread").IsAlive, () => login.Close());
        });
        Assert.Single(ui.Messages);
        // The refused sign-in keeps the entered user name in its box, and no mailbox folder is
        // made for it.
        Assert.Equal("hank", Ui.Get<TextBox>(login, "userNameTextBox").Text);
        Assert.False(Directory.Exists(Path.Combine(mailboxes, "hank")));
    }

    [Fact]
    public void SignInErrorIsShownAndTheWaitEnds()
    {
        string file = Path.Combine(TestFiles.NewFolder(), "file");
        File.WriteAllText(file, string.Empty);
        // The mailbox root lies beneath an ordinary file, so making any mailbox folder there fails
        // and the sign-in reports an error.
        Environment.SetEnvironmentVariable("EXCHANGE_MAILBOX_ROOT", Path.Combine(file, "mailboxes"));
        LoginForm login = null;
        Ui ui = Migrate(Tree("Projects"), new[] { "Projects" }, ToExchange(options => { }), u =>
        {
            SignIn("iris", "secret", form => login = form)(u);
            u.When(() => !Ui.Get<Thread>(login, "loginThread").IsAlive, () => login.Close());
        });
        Assert.Single(ui.Messages);
        // Once the sign-in thread has ended, the loading picture must be hidden again.
        Assert.False(Ui.Get<PictureBox>(login, "loadingPictureBox").Visible);
    }
}
