/*
 * Checks the main window once a folder is added: the checkbox tree of machine, folder and
 * subfolders, the message list and preview for a selected folder, the hand-off to the export
 * options, and Exit. Each test builds its own tree with MakeTree and loads it through
 * OpenWithTree, which shows the window first; callers dispose the window.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class MainFormTests
{
    /// <summary>A folder with two subfolders: one holding a message file, one empty.</summary>
    private static string MakeTree()
    {
        // Projects holds one message with a plan.txt attachment and an Old subfolder without
        // messages; Empty holds nothing.
        string folder = Path.Combine(TestFiles.NewFolder(), "Mail");
        TestFiles.Message(Path.Combine(folder, "Projects"), "Kick-off", new DateTime(2024, 1, 15), "plan.txt");
        Directory.CreateDirectory(Path.Combine(folder, "Projects", "Old"));
        Directory.CreateDirectory(Path.Combine(folder, "Empty"));
        return folder;
    }

    private static MainForm OpenWithTree(string folder)
    {
        MainForm form = new MainForm();
        form.Show();
        Ui.Call(form, "LoadFolderTree", folder);
        return form;
    }

    [Fact]
    public void AddFolderShowsTheMachineTheFolderAndEverySubfolder()
    {
        string folder = MakeTree();
        using (MainForm form = OpenWithTree(folder))
        {
            TreeView tree = Ui.Get<TreeView>(form, "folderTreeView");
            Assert.True(tree.CheckBoxes);
            TreeNode root = Assert.Single(tree.Nodes.Cast<TreeNode>());
            Assert.Equal(Environment.MachineName, root.Text);
            // The machine node's only child is the added folder: its Name is the last path
            // segment, "Mail", and its Tag the full path.
            TreeNode chosen = Assert.Single(root.Nodes.Cast<TreeNode>());
            Assert.Equal("Mail", chosen.Name);
            Assert.Equal(folder, chosen.Tag);
            // Sorted, since the order of the subfolders is not asserted.
            Assert.Equal(new[] { "Empty", "Projects" }, chosen.Nodes.Cast<TreeNode>().Select(n => n.Name).OrderBy(n => n));
            TreeNode old = chosen.Nodes["Projects"].Nodes["Old"];
            // Deeper nodes also carry their full path in Tag.
            Assert.Equal(Path.Combine(folder, "Projects", "Old"), old.Tag);
        }
    }

    [Fact]
    public void SelectingAFolderListsItsMessagesAndAnEmptyOneNothing()
    {
        using (MainForm form = OpenWithTree(MakeTree()))
        {
            TreeView tree = Ui.Get<TreeView>(form, "folderTreeView");
            ListView list = Ui.Get<ListView>(form, "mailListView");
            TreeNode chosen = tree.Nodes[0].Nodes[0];
            tree.SelectedNode = chosen.Nodes["Projects"];
            ListViewItem item = Assert.Single(list.Items.Cast<ListViewItem>());
            Assert.Equal("Alice Sender", item.SubItems[0].Text);
            Assert.Equal("Kick-off", item.SubItems[1].Text);
            // The status bar's first item carries the message count, 1 here.
            Assert.Contains("1", Ui.Get<StatusStrip>(form, "statusStrip").Items[0].Text);
            tree.SelectedNode = chosen.Nodes["Empty"];
            Assert.Empty(list.Items);
            // The machine node stands for no folder and lists no messages.
            tree.SelectedNode = tree.Nodes[0];
            Assert.Empty(list.Items);
        }
    }

    [Fact]
    public void SelectingAMessagePreviewsItsHeadersAndAttachments()
    {
        using (MainForm form = OpenWithTree(MakeTree()))
        {
            TreeView tree = Ui.Get<TreeView>(form, "folderTreeView");
            tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes["Projects"];
            Ui.Get<ListView>(form, "mailListView").Items[0].Selected = true;
            Assert.Contains("Alice Sender", Ui.Get<Label>(form, "lblHeader1").Text);
            // The second header shows the recipient written by TestFiles, Bob Receiver.
            Assert.Contains("Bob Receiver", Ui.Get<Label>(form, "lblHeader2").Text);
            Assert.Contains("Kick-off", Ui.Get<Label>(form, "lblHeader3").Text);
            // Both sides use ToShortDateString, so the check holds under any culture.
            Assert.Contains(new DateTime(2024, 1, 15).ToShortDateString(), Ui.Get<Label>(form, "lblHeader4").Text);
            Assert.Equal("plan.txt", Assert.Single(Ui.Get<ListView>(form, "attachmentListView").Items.Cast<ListViewItem>()).Text);
        }
    }

    [Fact]
    public void MigrateOpensTheExportOptionsWithTheSameTree()
    {
        using (MainForm form = OpenWithTree(MakeTree()))
        using (Ui ui = new Ui())
        {
            TreeView options = null;
            ui.On<ExchangeExportForm>(f => { options = Ui.Get<TreeView>(f, "folderTree"); f.Close(); });
            Ui.Get<ToolStrip>(form, "mainToolStrip").Items["migrateButton"].PerformClick();
            // The options tree has the same shape: machine, folder, then Projects.
            Assert.Equal("Projects", options.Nodes[0].Nodes[0].Nodes["Projects"].Name);
        }
    }

    [Fact]
    public void ExitClosesTheMainWindow()
    {
        // Not in a using block, since Exit must dispose the window itself; IsDisposed proves it
        // did.
        MainForm form = new MainForm();
        form.Show();
        Ui.Get<ToolStripMenuItem>(form, "exitMenuItem").PerformClick();
        Assert.True(form.IsDisposed);
    }
}
