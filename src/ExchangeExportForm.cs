/*
 * Lets the user pick an export format, destination and filters for the folders chosen in the main
 * window, then starts the export. The constructor copies the main window's folder tree into
 * folderTree, so work done here does not change the main window's nodes. The export button sends
 * the copied tree and a destination path to ExportForm for a personal-storage export, or it asks
 * for an Exchange sign-in first and passes the client, filters and date range on. The licence
 * state is read on each click, and the result goes to ExportForm as a limit for the free edition.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Aspose.Email;
using Aspose.Email.Exchange;

using TreeksLicensingLibrary2.EasyIntegration;
using Aspose.Email.Outlook.Pst;

public sealed partial class ExchangeExportForm : Form
{
    #region Fields

    /// <summary>
    /// Represents extended exchange client.
    /// </summary>
    private IEWSClient client = null;

    private SaveFileDialog saveFileDlg;

    private TreeView folderTree;

    private ImageList folderImageList;

    private FolderBrowserDialog browseFolderDlg;

    private ContextMenuStrip folderContextMenu;

    private ToolStripMenuItem folderMenuItem1;

    private ToolStripMenuItem folderMenuItem2;

    private ToolStripMenuItem folderMenuItem3;

    private ToolStripMenuItem folderMenuItem4;

    private ToolStripMenuItem folderMenuItem5;

    private ToolStripMenuItem folderMenuItem6;

    private ToolStripMenuItem folderMenuItem7;

    private ImageList stateImageList;

    private SplitContainer mainSplitContainer;

    private GroupBox grpFormat;

    private RadioButton rbPersonalStorage;

    private RadioButton rbExchange;

    private Button btnExport;

    private GroupBox grpDestination;

    private TextBox txtDestination;

    private PictureBox picBrowse;

    private Button btnBrowse;

    private GroupBox grpFilter;

    private CheckBox chkNamedFolder;

    private TextBox txtNamedFolder;

    private CheckBox chkDateFilter;

    private RadioButton rbFilter1;

    private RadioButton rbFilter2;

    private TextBox txtFilter2;

    private GroupBox grpDateRange;

    private CheckBox chkFolderStructure;

    private Label lblFrom;

    private Label lblTo;

    private DateTimePicker dtpFrom;

    private DateTimePicker dtpTo;

    private bool isSearch = true;

    private bool searchMode = false;

    private bool EWSBackupDate = false;

    /// <summary>
    /// List of treenodes.
    /// </summary>
    private List<string> nodeTags = new List<string>();

    private List<MessageInfo> messageInfoList = new List<MessageInfo>();

    /// <summary>
    /// The list of messages
    /// </summary>
    private List<Aspose.Email.Outlook.MapiMessage> mapiMessageList = new List<Aspose.Email.Outlook.MapiMessage>();

    /// <summary>
    /// Holds the ten digits, both parentheses and the space, the same set as MainForm's
    /// InvalidPhoneChars.
    /// </summary>
    private char[] trimChars = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', '(', ')', ' ' };
    /// <summary>
    /// The licence interface is made when the form is made; btnExport_Click reads its MyLicense.
    /// </summary>
    private TLLInterface clientInterface = new TLLInterface(ImageResources.GetBinaryResource(), StringDecoder.GetString(-704588240));

    private IContainer components = null;

    #endregion Fields

    #region Constructor

    /// <summary>
    /// Connect to PST from Exchange Server Constructor
    /// </summary>
    /// <param name="Tree">TreeView</param>
    /// <param name="IsDayWiseBackup">bool Value</param>
    public ExchangeExportForm(TreeView Tree, bool IsDayWiseBackup)
    {
        // This must run before LoadFolderTree and the Enabled line below, because it creates
        // folderTree and chkFolderStructure.
        InitializeComponent();

        // The day-wise flag is stored before LoadFolderTree runs, so it is already set if that call reads
        // it.
        EWSBackupDate = IsDayWiseBackup;
        LoadFolderTree(Tree);
        // With a day-wise backup the folder-structure box is locked at its designer value, and
        // btnExport_Click still passes its Checked state on.
        chkFolderStructure.Enabled = !IsDayWiseBackup;
    }

    #endregion Constructor

    #region Methods

    /// <summary>
    /// Shows the main window's folders, with their names, paths and checks, for the export to read.
    /// </summary>
    private void LoadFolderTree(TreeView Tree)
    {
        // Each top-level node is cloned together with its subtree. A TreeNode can sit in only one
        // TreeView at a time, so adding the original nodes would fail while they are still in the
        // main window.
        foreach (TreeNode node in Tree.Nodes)
        {
            folderTree.Nodes.Add((TreeNode)node.Clone());
        }
        // Expands every level, so all copied folders are visible at once.
        folderTree.ExpandAll();
    }

    private void btnBrowse_Click(object sender, System.EventArgs e)
    {
        // A cancelled dialog leaves the destination text as it was.
        if (browseFolderDlg.ShowDialog() == DialogResult.OK)
        {
            txtDestination.Text = browseFolderDlg.SelectedPath;
        }
    }

    private void btnExport_Click(object sender, System.EventArgs e)
    {
        // The free edition exports at most twenty messages a folder.
        bool maxLimit = clientInterface.MyLicense == null || clientInterface.MyLicense.IsDemo;
        // The personal-storage path needs no sign-in. The tree and the destination text go
        // straight to ExportForm, and the return keeps the Exchange path below from running.
        if (rbPersonalStorage.Checked)
        {
            new ExportForm(folderTree, txtDestination.Text, StringDecoder.GetString(-704590418), maxLimit).ShowDialog(this);
            return;
        }
        // For Exchange, the sign-in dialog comes first; any result other than OK ends the click
        // with nothing exported.
        LoginForm loginForm = new LoginForm(false);
        if (loginForm.ShowDialog(this) != DialogResult.OK)
        {
            return;
        }
        // The named-folder text is passed only when its box is checked, otherwise an empty string.
        // Both dates are always passed beside the chkDateFilter flag, whatever that flag says.
        ExportForm exportForm = new ExportForm(loginForm.GetEwsClient(), folderTree, chkFolderStructure.Checked, chkNamedFolder.Checked ? txtNamedFolder.Text : string.Empty, loginForm.GetUserName(), chkDateFilter.Checked, dtpFrom.Value, dtpTo.Value, maxLimit);
        // The message is shown only on an OK result. loginFailed, read from the finished
        // ExportForm, picks between the sign-in text and the completion text.
        if (exportForm.ShowDialog(this) == DialogResult.OK)
        {
            MessageBox.Show(exportForm.loginFailed ? "The mailbox could not be reached: sign in again." : "The export has finished.", "Migrate");
        }
    }

    #endregion Methods

    #region Dispose Method

    /// <summary>
    /// Dispose Form Components
    /// </summary>
    /// <param name="disposing">bool Value</param>
    protected override void Dispose(bool disposing)
    {
        // The designer components are released only on an explicit Dispose.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion Dispose Method
}
