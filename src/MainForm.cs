/*
 * Runs the main window: the user adds a local folder, browses the message files it holds and opens
 * the export dialog. The licence state read in the constructor sets the window title and decides
 * whether the buy and activate buttons show. Selecting a folder node loads its matching files into
 * MapiMessageList and the list view in the same order, so a list row index picks the message.
 * Selecting a message fills the header labels, a sanitised HTML preview and the attachment list.
 * The migrate button passes the folder tree to ExchangeExportForm, which copies it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Aspose.Email.Outlook;
using Aspose.Email.Mail;
using Ganss.Xss;

using TreeksLicensingLibrary2.EasyIntegration;

public sealed partial class MainForm : Form
{
    #region Fields

    /// <summary>
    /// The app thread
    /// </summary>
    private Thread appThread;

    /// <summary>
    /// The new thread
    /// </summary>
    private Thread newThread;

    private string destinationFolderPath;

    /// <summary>
    /// The mapi message list
    /// </summary>
    private List<MapiMessage> MapiMessageList = new List<MapiMessage>();

    /// <summary>
    /// The attachment list
    /// </summary>
    private List<Attachment> AttachmentList = new List<Attachment>();

    /// <summary>
    /// The mail count
    /// </summary>
    private int MailCount = 0;

    /// <summary>
    /// The paid version
    /// </summary>
    private bool PaidVersionflag = true;

    /// <summary>
    /// The invalid phone chars
    /// </summary>
    private char[] InvalidPhoneChars = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', '(', ')', ' ' };

    /// <summary>
    /// The invalid part of file name
    /// </summary>
    private char[] InvalidPartOfFileName = { '\\', '/', ':', '*', '?', '\"', '<', '>', '|', '[', ']', '^', '`', '~' };

    /// <summary>
    /// The machine node is made once in the constructor and reused by LoadFolderTree, which empties
    /// it before each load. Its Tag stays null, and folderTreeView_AfterSelect uses that to skip
    /// it.
    /// </summary>
    private TreeNode treeNodeRoot;

    /// <summary>
    /// The licence interface is made with the form; the constructor and ActivateKey both use this
    /// one instance.
    /// </summary>
    private TLLInterface clientInterface = new TLLInterface(ImageResources.GetBinaryResource(), StringDecoder.GetString(-704588240));

    /// <summary>
    /// Container of component
    /// </summary>
    private System.ComponentModel.IContainer components = null; 

    #endregion Fields

    #region Controls

    private MenuStrip mainMenuStrip;
    private ToolStripMenuItem fileMenuItem;
    private ToolStripMenuItem exitMenuItem;
    private FileSystemWatcher fileSystemWatcher;
    private ToolStrip mainToolStrip;
    private ToolStripButton addFolderButton;
    private ToolStripButton migrateButton;
    private ToolStripButton buyNowButton;
    private ToolStripButton activateButton;
    private ImageList folderImageList;
    private ImageList mailImageList;
    private ContextMenuStrip folderContextMenu;
    private ToolStripMenuItem folderMenuItem1;
    private ToolStripMenuItem folderMenuItem2;
    private ToolStripMenuItem folderMenuItem3;
    private ToolStripMenuItem folderMenuItem4;
    private ContextMenuStrip mailContextMenu;
    private ToolStripMenuItem mailMenuItem;
    private SaveFileDialog saveFileDialog;
    private NotifyIcon notifyIcon;
    private ContextMenuStrip trayContextMenu;
    private ToolStripMenuItem trayMenuItem1;
    private ToolStripMenuItem trayMenuItem2;
    private ToolStripMenuItem trayMenuItem3;
    private ToolStripMenuItem trayMenuItem4;
    private SplitContainer mainSplitContainer;
    private Panel panelMailReader;
    private Label lblHeader1;
    private Label lblHeader2;
    private Label lblHeader3;
    private Label lblHeader4;
    private TreeView folderTreeView;
    private SplitContainer mailSplitContainer;
    private ListView mailListView;
    private ColumnHeader columnHeader1;
    private ColumnHeader columnHeader2;
    private ColumnHeader columnHeader3;
    private ColumnHeader columnHeader4;
    private ColumnHeader columnHeader5;
    private TabControl tabMainControl;
    private TabPage messageTabPage;
    private WebBrowser messageBrowser;
    private TabPage attachmentTabPage;
    private Panel headerPanel;
    private Label lblMigrationFrom;
    private Label headerLabel1;
    private Label headerLabel2;
    private Label headerLabel3;
    private PictureBox logoPictureBox;
    private LinkLabel websiteLinkLabel;
    private ToolStripSeparator toolStripSeparator1;
    private ListView attachmentListView;
    private ImageList imageList1;
    private ImageList imageList2;
    private ImageList imageList3;
    private ToolStripButton toolStripButton1;
    private ToolStripSeparator toolStripSeparator2;
    private FolderBrowserDialog folderBrowserDialog;
    private ToolStripMenuItem helpMenuItem;
    private ToolStripMenuItem aboutMenuItem;
    private ToolStripMenuItem menuItem3;
    private ToolStripMenuItem menuItem4;
    private ToolStripMenuItem menuItem5;
    private ToolStripMenuItem menuItem6;
    private ToolStripMenuItem menuItem7;
    private ToolStripMenuItem menuItem8;
    /// <summary>
    /// Its Checked state is sent to ExchangeExportForm as the day-wise backup flag.
    /// </summary>
    private CheckBox optionCheckBox;
    private Panel bottomPanel;
    private Label bottomLabel;
    private ToolStripMenuItem menuItem9;
    private ToolStripMenuItem menuItem10;
    private ToolStripMenuItem menuItem11;
    private SplitContainer contentSplitContainer;
    private ToolStripSeparator toolStripSeparator3;
    private ToolStripButton toolStripButton2;
    private StatusStrip statusStrip;
    private ToolStripStatusLabel statusLabel1;
    private ToolStripStatusLabel statusLabel2;
    private ToolStripProgressBar progressBar;
    private ToolStripStatusLabel statusLabel3;

    #endregion Controls

    #region Constructor

    /// <summary>
    /// Main Form Constructor
    /// </summary>
    public MainForm()
    {
        // This must come first because the lines below use buttons, labels and panels that it
        // creates.
        InitializeComponent();

        // A missing licence or a demo licence shows the purchase buttons and one title. A full
        // licence hides them, uses another title and sets PaidVersionflag to false.
        if (clientInterface.MyLicense == null || clientInterface.MyLicense.IsDemo)
        {
            buyNowButton.Visible = true;
            activateButton.Visible = true;
            this.Text = StringDecoder.GetString(-704589700);
        }
        else
        {
            buyNowButton.Visible = false;
            activateButton.Visible = false;
            PaidVersionflag = false;
            this.Text = StringDecoder.GetString(-704589638);
        }

        // Replaces the list from the field initializer with a new empty one.
        MapiMessageList = new List<MapiMessage>();

        // The e-mail library's licence is set from a decoded string before any message file is
        // read.
        Aspose.Email.License license = new Aspose.Email.License();
        license.SetLicense(StringDecoder.GetString(-704589600));

        // These fixed positions and sizes are applied after InitializeComponent, so they override
        // the designer layout.
        lblMigrationFrom.Location = new System.Drawing.Point(350, 16);

        this.tabMainControl.Location = new System.Drawing.Point(0, 110);
        this.tabMainControl.Height = 535;
        this.panelMailReader.Size = new System.Drawing.Size(450, 120);

        // The machine node uses image index 0 both unselected and selected. It carries no Tag,
        // which marks it as having no folder of its own.
        treeNodeRoot = new TreeNode(Environment.MachineName, 0, 0);
    }

    #endregion Constructor

    #region Event Handlers

    private void addFolderButton_Click(object sender, EventArgs e)
    {
        // A cancelled dialog leaves the current tree unchanged.
        if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
        {
            LoadFolderTree(folderBrowserDialog.SelectedPath);
        }
    }

    /// <summary>
    /// Shows the machine node, the chosen folder under it and its subfolders at every level: the
    /// shape ExportForm reads (Name = folder name, Tag = full path).
    /// </summary>
    private void LoadFolderTree(string path)
    {
        // Emptying the machine node first means each added folder replaces the previous one
        // instead of piling up. The view is cleared too, so treeNodeRoot is never added to it
        // twice.
        treeNodeRoot.Nodes.Clear();
        treeNodeRoot.Nodes.Add(CreateFolderNode(new DirectoryInfo(path)));
        folderTreeView.Nodes.Clear();
        folderTreeView.Nodes.Add(treeNodeRoot);
        folderTreeView.ExpandAll();
    }

    /// <summary>
    /// Builds the node for one folder and, by recursion, for every subfolder below it. For example,
    /// C:\Mail with a subfolder Inbox gives a node with Tag C:\Mail and a child with Name Inbox and
    /// Tag C:\Mail\Inbox. An exception from GetDirectories stops the whole load.
    /// </summary>
    private TreeNode CreateFolderNode(DirectoryInfo folder)
    {
        TreeNode node = new TreeNode(folder.Name) { Name = folder.Name, Tag = folder.FullName };
        foreach (DirectoryInfo subFolder in folder.GetDirectories())
        {
            node.Nodes.Add(CreateFolderNode(subFolder));
        }
        return node;
    }

    private void folderTreeView_AfterSelect(object sender, TreeViewEventArgs e)
    {
        // Both lists are cleared together so their indices stay aligned.
        MapiMessageList.Clear();
        mailListView.Items.Clear();
        // The machine node has no folder of its own.
        if (e.Node.Tag != null)
        {
            // Only files directly inside the folder are read, matched by a decoded search pattern;
            // subfolders are listed under their own nodes.
            foreach (string fileName in Directory.GetFiles(e.Node.Tag.ToString(), StringDecoder.GetString(-704589601), SearchOption.TopDirectoryOnly))
            {
                // Each file is added to MapiMessageList and to the view in the same pass, so row i
                // always shows MapiMessageList[i].
                MapiMessage message = MapiMessage.FromFile(fileName);
                MapiMessageList.Add(message);
                mailListView.Items.Add(new ListViewItem(new[] { message.SenderName, message.Subject, message.DeliveryTime.ToString() }));
            }
        }
        // MailCount is 0 after the machine node is selected, because no files are read for it.
        MailCount = MapiMessageList.Count;
        statusLabel1.Text = "Messages: " + MailCount;
    }

    private void mailListView_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The event also fires when the selection is cleared. The handler then returns, and the
        // previous preview stays on screen.
        if (mailListView.SelectedIndices.Count == 0)
        {
            return;
        }
        // When several rows are selected, only the first is shown.
        MapiMessage message = MapiMessageList[mailListView.SelectedIndices[0]];
        lblHeader1.Text = "From: " + message.SenderName;
        lblHeader2.Text = "To: " + message.DisplayTo;
        lblHeader3.Text = "Subject: " + message.Subject;
        lblHeader4.Text = "Date: " + message.DeliveryTime;
        // As in the viewer, the sender's HTML is shown without scripts and other active content.
        HtmlSanitizer sanitizer = new HtmlSanitizer();
        // Style elements are allowed on top of the sanitiser's defaults, so formatting held in
        // style blocks reaches the preview.
        sanitizer.AllowedTags.Add("style");
        // SanitizeDocument returns a whole HTML document rather than a fragment, and the browser
        // control shows it as its page.
        messageBrowser.DocumentText = sanitizer.SanitizeDocument(message.BodyHtml);
        // The interpreter for the message's class turns the MAPI message into a MailMessage. Its
        // attachments fill AttachmentList and the attachment view in the same order.
        MailMessage mailMessage = MailMessageInterpretorFactory.Instance.GetIntepretor(message.MessageClass).Interpret(message);
        AttachmentList = mailMessage.Attachments;
        attachmentListView.Items.Clear();
        foreach (Attachment attachment in AttachmentList)
        {
            attachmentListView.Items.Add(attachment.Name);
        }
    }

    private void migrateButton_Click(object sender, EventArgs e)
    {
        // ExchangeExportForm clones this tree, so this window's nodes stay unchanged.
        new ExchangeExportForm(folderTreeView, optionCheckBox.Checked).ShowDialog(this);
    }

    private void exitMenuItem_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void buyNowButton_Click(object sender, EventArgs e)
    {
        // The key prompt opens only if the user confirms the activation prompt with OK.
        if (new ActivationPromptForm().ShowDialog(this) == DialogResult.OK)
        {
            ActivateKey();
        }
    }

    private void activateButton_Click(object sender, EventArgs e)
    {
        ActivateKey();
    }

    /// <summary>
    /// A key given in KeyEntryForm goes to the licensing library; a refused key is told to the user.
    /// </summary>
    private void ActivateKey()
    {
        KeyEntryForm keyEntryForm = new KeyEntryForm();
        // Because of the &&, the key goes to the licensing library only after OK; a cancelled
        // entry shows no message.
        if (keyEntryForm.ShowDialog(this) == DialogResult.OK && !clientInterface.ActivateKey(keyEntryForm.keyTextBox.Text))
        {
            MessageBox.Show("The licence key was not accepted.", "Activate", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

    private void aboutMenuItem_Click(object sender, EventArgs e)
    {
        // Each click makes a new about dialog, which reads the licence state again.
        new AboutForm().ShowDialog(this);
    }

    #endregion Event Handlers

    #region Dispose Method

    /// <summary>
    /// Dispose Form Components
    /// </summary>
    /// <param name="disposing">bool Value</param>
    protected override void Dispose(bool disposing)
    {
        // The designer components are disposed only on an explicit Dispose.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion Dispose Method
}
