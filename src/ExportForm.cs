/*
 * Exports mail files from folders picked in a checked TreeView into one of two targets: a new
 * Unicode PST file, or an Exchange mailbox through an IEWSClient. A small fixed-size window shows
 * progress while this runs. The constructor used decides which inputs are set, and the Load
 * handler then starts RunExport on a worker thread, which picks the target from strpath_subject
 * and walks the third level of the tree. Each of the three recursive walkers loads the files in a
 * node's Tag directory, applies the optional date filter and the 20-message cap, and writes the
 * messages, sending every control update back to the UI thread with Invoke. They share the
 * bln_checkedNodeFound flag with FindCheckedNode, so it has to be cleared before each search.
 */
using Aspose.Email.Exchange;
using Aspose.Email.Mail;
using Aspose.Email.Outlook;
using Aspose.Email.Outlook.Pst;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// A fixed-size progress window. The worker thread reads the constructor fields and touches the
/// labels and progress bar only through Invoke.
/// </summary>
public sealed class ExportForm : Form
{
    /// <summary>
    /// Sets up a PST export into strPath. The Exchange, year-wise folder and date fields keep their
    /// defaults, so bln_todatefilter stays false and no date filter applies.
    /// </summary>
    public ExportForm(TreeView tvwFolder, string strPath, string strPath_Subject, bool blnMaxLimit)
    {
        InitializeComponent();
        this.tv = tvwFolder;
        this.strSelectedPath = strPath;
        this.strpath_subject = strPath_Subject;
        this.bln_max = blnMaxLimit;
    }

    /// <summary>
    /// Sets up an Exchange export. strSelectedPath is left null here, and frmdate and todate matter
    /// only when blnDateFilter is true.
    /// </summary>
    public ExportForm(IEWSClient client, TreeView tvwfolder, bool blnCreateYearwiseFolder, string strfolder_named, string strPath_Subject, bool blnDateFilter, DateTime frmdate, DateTime todate, bool blnMaxLimit)
    {
        InitializeComponent();
        this.ews_client = client;
        this.tv = tvwfolder;
        this.bln_folderYear = blnCreateYearwiseFolder;
        this.foldername_if_no_yearwise = strfolder_named;
        this.strpath_subject = strPath_Subject;
        this.bln_todatefilter = blnDateFilter;
        this.dtFrdate = frmdate;
        this.dtTodate = todate;
        this.bln_max = blnMaxLimit;
    }

    /// <summary>
    /// Starting the worker from Load begins the export as the window loads, and leaves the UI
    /// thread free to repaint and to handle Cancel.
    /// </summary>
    private void ExportForm_Load(object sender, EventArgs e)
    {
        this.th = new Thread(RunExport);
        th.Start();
    }

    private void ExportForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Closing the window stops the export, as Cancel does, so the worker never updates a
        // closed window.
        this.th.Abort();
    }

    private void RunExport()
    {
        // A match with one decoded value selects the PST export. Every other value of
        // strpath_subject takes the Exchange path.
        if (strpath_subject == StringDecoder.GetString(-704590418))
        {
            try
            {
                if (!Directory.Exists(strSelectedPath + StringDecoder.GetString(-704579633)))
                {
                    Directory.CreateDirectory(strSelectedPath + StringDecoder.GetString(-704579633));
                }
                // Controls belong to the UI thread, so the status text is set through Invoke,
                // which blocks the worker until the UI thread has run it.
                this.Invoke(new MethodInvoker(ShowPstStatus));
                // The file name holds the current date and time with ':' and '/' replaced by '-'.
                // Those characters are not allowed in Windows file names.
                using (PersonalStorage storage = PersonalStorage.Create(strSelectedPath + StringDecoder.GetString(-704580551) + System.DateTime.Now.ToString().Replace(':', '-').Replace('/', '-') + StringDecoder.GetString(-704580579), FileFormatVersion.Unicode))
                {
                    // All exported folders go under one top folder added to the new store's root.
                    FolderInfo info = storage.RootFolder.AddSubFolder(StringDecoder.GetString(-704580606));
                    // Only the third tree level is walked, so the root and its first child are not
                    // exported themselves. A tree without those two levels throws here, and the
                    // catch below shows the error.
                    foreach (TreeNode node in this.tv.Nodes[0].Nodes[0].Nodes)
                    {
                        ExportToPstFolder(info, node);
                    }
                }
            }
            catch (Exception exception) when (!(exception is ThreadAbortException))
            {
                // A failure is shown, and the form closes without OK, so the caller reports no
                // finished export.
                this.Invoke((MethodInvoker)delegate
                {
                    MessageBox.Show(this, exception.Message);
                    this.Close();
                });
                return;
            }
        }
        else
        {
            try
            {
                this.Invoke(new MethodInvoker(ShowExchangeStatus));
                // The using disposes the client passed to the constructor once this export ends,
                // whether it succeeds or throws.
                using (this.ews_client)
                {
                    if (this.bln_folderYear)
                    {
                        // With the year-wise option on, an empty folder name keeps the source
                        // layout at the mailbox root and lets names map to the mailbox's own
                        // Inbox, Drafts and other special folders. A non-empty name instead
                        // collects every node under one folder of that name.
                        if (this.foldername_if_no_yearwise == string.Empty)
                        {
                            foreach (TreeNode node1 in this.tv.Nodes[0].Nodes[0].Nodes)
                            {
                                // The root is fetched again for each node. Passing the root is
                                // what lets MigrateToExchangeFolder send one name to the Inbox.
                                MigrateToExchangeFolder(this.ews_client.GetFolderInfo(this.ews_client.MailboxInfo.RootUri), node1);

                            }
                        }
                        else
                        {
                            ExchangeFolderInfo info2 = new ExchangeFolderInfo();
                            // When the folder exists, FolderExists fills info2 through its out
                            // parameter. Otherwise CreateFolder makes it under the root, so a
                            // second run reuses the same folder.
                            if (!this.ews_client.FolderExists(this.ews_client.MailboxInfo.RootUri, this.foldername_if_no_yearwise, out info2))
                            {
                                info2 = this.ews_client.CreateFolder(this.ews_client.MailboxInfo.RootUri, this.foldername_if_no_yearwise);
                            }
                            foreach (TreeNode node2 in this.tv.Nodes[0].Nodes[0].Nodes)
                            {
                                MigrateToNewExchangeFolder(info2, node2);


                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            // If no folder info comes back, or an exception with the matching
                            // message text is raised, the login dialog is shown, on the window's own
                            // thread as every window is, and loginFailed is set for the caller to
                            // read after the form closes.
                            ExchangeFolderInfo info3 = this.ews_client.GetFolderInfo(StringDecoder.GetString(-704580494));
                            if (info3 != null)
                            {
                                // An empty name puts each node's folder directly under info3. A
                                // non-empty name adds one folder of that name between them.
                                if (this.foldername_if_no_yearwise == string.Empty)
                                {
                                    foreach (TreeNode node3 in this.tv.Nodes[0].Nodes[0].Nodes)
                                    {
                                        MigrateToNewExchangeFolder(info3, node3);
                                    }
                                }
                                else
                                {
                                    ExchangeFolderInfo info4 = new ExchangeFolderInfo();
                                    if (!this.ews_client.FolderExists(info3.Uri, this.foldername_if_no_yearwise, out info4))
                                    {
                                        info4 = this.ews_client.CreateFolder(info3.Uri, this.foldername_if_no_yearwise);
                                    }
                                    foreach (TreeNode node4 in this.tv.Nodes[0].Nodes[0].Nodes)
                                    {
                                        MigrateToNewExchangeFolder(info4, node4);
                                    }
                                }
                            }
                            else
                            {
                                this.Invoke((MethodInvoker)delegate { this.loginDialog.ShowDialog(); });
                                this.loginFailed = true;
                            }
                        }
                        catch (Exception exception)
                        {
                            // Only this exact message text counts as a login failure. Any other
                            // exception goes on to the outer handler, which shows it.
                            if (exception.Message == StringDecoder.GetString(-704580523))
                            {
                                this.Invoke((MethodInvoker)delegate { this.loginDialog.ShowDialog(); });
                                this.loginFailed = true;
                            }
                            else
                            {
                                throw;
                            }
                        }
                    }
                }
            }
            catch (Exception exception) when (!(exception is ThreadAbortException))
            {
                // A failure is shown, and the form closes without OK, so the caller reports no
                // finished export.
                this.Invoke((MethodInvoker)delegate
                {
                    MessageBox.Show(this, exception.Message);
                    this.Close();
                });
                return;
            }
        }
        // Runs on every path but a failure, including after a login failure, so the form closes
        // with DialogResult.OK. Callers must check loginFailed to tell the outcomes apart.
        this.Invoke(new MethodInvoker(ExportCompleted));


    }

    /// <summary>
    /// Copies checked nodes into the mailbox. Well-known names go to the mailbox's special folders,
    /// and any other name is found or created under pFolderInfo.
    /// </summary>
    private void MigrateToExchangeFolder(ExchangeFolderInfo pFolderInfo, System.Windows.Forms.TreeNode tn)
    {
        string folderName = tn.Name;
        string upperName = tn.Name.ToUpper();
        if (tn.Checked)
        {
            ExchangeFolderInfo t = new ExchangeFolderInfo();
            // Names are compared upper-cased, so a folder name that differs only in case still
            // maps to the same mailbox folder.
            if (upperName == StringDecoder.GetString(-704580379))
            {
                // This name maps to the Inbox only directly under the mailbox root. Deeper in the
                // tree it is found or created like any other folder.
                if (pFolderInfo.Uri == this.ews_client.MailboxInfo.RootUri)
                {
                    t = this.ews_client.GetFolderInfo(this.ews_client.MailboxInfo.InboxUri);
                }
                else if (!this.ews_client.FolderExists(pFolderInfo.Uri, folderName, out t))
                {
                    t = this.ews_client.CreateFolder(pFolderInfo.Uri, folderName);
                }
            }
            else if (upperName == StringDecoder.GetString(-704580375))
            {
                t = this.ews_client.GetFolderInfo(this.ews_client.MailboxInfo.DraftsUri);
            }
            else if (upperName == StringDecoder.GetString(-704580386))
            {
                t = this.ews_client.GetFolderInfo(this.ews_client.MailboxInfo.OutboxUri);
            }
            else if (upperName == StringDecoder.GetString(-704580413) || upperName == StringDecoder.GetString(-704580292))
            {
                t = this.ews_client.GetFolderInfo(this.ews_client.MailboxInfo.SentItemsUri);
            }
            else if (upperName == StringDecoder.GetString(-704580313) || upperName == StringDecoder.GetString(-704580335) || upperName == StringDecoder.GetString(-704580350))
            {
                t = this.ews_client.GetFolderInfo(this.ews_client.MailboxInfo.JunkeMailsUri);
            }
            else if (upperName == StringDecoder.GetString(-704580237))
            {
                t = this.ews_client.GetFolderInfo(this.ews_client.MailboxInfo.DeletedItemsUri);
            }
            else
            {
                // A parent without a Uri is treated as the mailbox root.
                if (pFolderInfo.Uri == null)
                {
                    if (!this.ews_client.FolderExists(this.ews_client.MailboxInfo.RootUri, folderName, out t))
                    {
                        t = this.ews_client.CreateFolder(this.ews_client.MailboxInfo.RootUri, folderName);

                    }
                }
                else if (!this.ews_client.FolderExists(pFolderInfo.Uri, folderName, out t))
                {
                    t = this.ews_client.CreateFolder(pFolderInfo.Uri, folderName);
                }

            }
            // tn.Tag must hold a directory path, and only files directly in it that match the
            // pattern are read. A null Tag or a missing directory throws outside the per-file try,
            // which ends the whole export through RunExport's handler.
            string[] strfileNames = Directory.GetFiles(tn.Tag.ToString(), StringDecoder.GetString(-704589601), SearchOption.TopDirectoryOnly);
            // The bar restarts for each folder with one step per file found. It reaches the end
            // only if every file loads, passes the filter and is shown.
            this.Invoke((MethodInvoker)delegate
            {
                this.pb.Maximum = strfileNames.Length;
                this.pb.Value = 0;
            });
            int num = 0;
            foreach (string strFileName in strfileNames)
            {
                // Each file has its own try with an empty catch. A file that fails to load or
                // append is skipped, is not counted in num, and the loop goes on.
                try
                {
                    MailMessage message = MailMessage.Load(strFileName);
                    if (this.bln_todatefilter)
                    {
                        // The filter compares calendar dates only and includes both ends, so a
                        // message sent late on the end date is still kept.
                        if ((message.Date.Date < this.dtFrdate.Date) || (message.Date.Date > this.dtTodate.Date))
                        {
                            continue;
                        }
                    }
                    // num counts appended messages in this folder only, so with bln_max set at
                    // most 20 go out per folder. Filtered or failed files don't count. The 21st
                    // accepted file is still loaded before this check ends the loop.
                    if (this.bln_max && (num >= 20))
                    {
                        break;
                    }
                    // Invoke is synchronous, so the labels always show the message about to be
                    // appended.
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.lbldate.Text = message.Date.ToLongDateString();
                        // With no From, both null-conditional parts are null and concatenate as
                        // empty text, leaving only the separators.
                        this.lblName.Text = message.From?.DisplayName + StringDecoder.GetString(-704579605) + message.From?.Address + StringDecoder.GetString(-704579619);
                        this.lblSubject.Text = folderName + StringDecoder.GetString(-704579641) + message.Subject;
                        if (this.pb.Value < this.pb.Maximum)
                        {
                            this.pb.Increment(1);
                        }
                    });
                    // The message goes to t, the folder chosen above for this node.
                    this.ews_client.AppendMessage(t.Uri, message);
                    num++;
                }
                catch (Exception)
                {
                }
            }
            if (tn.Nodes.Count > 0)
            {
                // bln_checkedNodeFound is one shared field that FindCheckedNode only ever sets to true, so
                // it has to be cleared before each search. Without the reset, a result from an
                // earlier subtree would carry over.
                this.bln_checkedNodeFound = false;
                this.FindCheckedNode(tn);
                if (this.bln_checkedNodeFound)
                {
                    foreach (System.Windows.Forms.TreeNode node in tn.Nodes)
                    {
                        // Children of a checked node nest under t, the folder just chosen for it.
                        MigrateToExchangeFolder(t, node);
                    }
                }
            }
        }
        else if (tn.Nodes.Count > 0)
        {
            this.bln_checkedNodeFound = false;
            this.FindCheckedNode(tn);
            if (this.bln_checkedNodeFound)
            {
                foreach (System.Windows.Forms.TreeNode node2 in tn.Nodes)
                {
                    // An unchecked node adds no folder level, so any checked descendant lands
                    // under pFolderInfo as if it were a direct child of it.
                    MigrateToExchangeFolder(pFolderInfo, node2);
                }
            }
        }
    }

    /// <summary>
    /// Works like MigrateToExchangeFolder but without the special-folder mapping: every node
    /// becomes an ordinary folder under pFolderInfo.
    /// </summary>
    private void MigrateToNewExchangeFolder(ExchangeFolderInfo pFolderInfo, TreeNode tn)
    {
        // The Exchange folder is found or created as soon as this method is entered, before
        // tn.Checked is tested, so every node this method visits gets a folder of its own name
        // under pFolderInfo, whether or not it is checked. A folder already there is reused.
        ExchangeFolderInfo folder = this.ews_client.FolderExists(pFolderInfo.Uri, tn.Name, out ExchangeFolderInfo existing) ? existing : this.ews_client.CreateFolder(pFolderInfo.Uri, tn.Name);



        if (tn.Checked)
        {
            string[] strfileNames = Directory.GetFiles(tn.Tag.ToString(), StringDecoder.GetString(-704589601), SearchOption.TopDirectoryOnly);
            this.Invoke((MethodInvoker)delegate
            {
                this.pb.Maximum = strfileNames.Length;
                this.pb.Value = 0;
            });
            int num = 0;
            foreach (string strFileName in strfileNames)
            {
                try
                {
                    MailMessage message = MailMessage.Load(strFileName);
                    if (this.bln_todatefilter)
                    {
                        if ((message.Date.Date < this.dtFrdate.Date) || (message.Date.Date > this.dtTodate.Date))
                        {
                            continue;
                        }
                    }
                    if (this.bln_max && (num >= 20))
                    {
                        break;
                    }
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.lbldate.Text = message.Date.ToLongDateString();
                        this.lblName.Text = message.From?.DisplayName + StringDecoder.GetString(-704579605) + message.From?.Address + StringDecoder.GetString(-704579619);
                        this.lblSubject.Text = tn.Name + StringDecoder.GetString(-704579641) + message.Subject;
                        if (this.pb.Value < this.pb.Maximum)
                        {
                            this.pb.Increment(1);
                        }
                    });
                    this.ews_client.AppendMessage(folder.Uri, message);
                    num++;


                }
                catch (Exception)
                {
                }
            }
            if (tn.Nodes.Count > 0)
            {
                this.bln_checkedNodeFound = false;
                this.FindCheckedNode(tn);
                if (this.bln_checkedNodeFound)
                {
                    foreach (System.Windows.Forms.TreeNode node in tn.Nodes)
                    {
                        // Children nest under the folder found or created above for this node.
                        MigrateToNewExchangeFolder(folder, node);
                    }
                }
            }
        }
        else if (tn.Nodes.Count > 0)
        {
            this.bln_checkedNodeFound = false;
            this.FindCheckedNode(tn);
            if (this.bln_checkedNodeFound)
            {
                foreach (System.Windows.Forms.TreeNode node2 in tn.Nodes)
                {
                    // Descendants of an unchecked node go under pFolderInfo, not under the folder
                    // made above for this node, which stays empty.
                    MigrateToNewExchangeFolder(pFolderInfo, node2);
                }
            }
        }
    }

    /// <summary>
    /// Mirrors MigrateToNewExchangeFolder for a PST store, with the same rules for the date filter,
    /// the 20-message cap and skipped files.
    /// </summary>
    private void ExportToPstFolder(FolderInfo foldermail, TreeNode tn)
    {
        // The PST folder is added before tn.Checked is tested, so every node visited here gets a
        // folder under foldermail, checked or not.
        FolderInfo subFolder = foldermail.AddSubFolder(tn.Name);


        if (tn.Checked)
        {
            string[] strfileNames = Directory.GetFiles(tn.Tag.ToString(), StringDecoder.GetString(-704589601), SearchOption.TopDirectoryOnly);
            this.Invoke((MethodInvoker)delegate
            {
                this.pb.Maximum = strfileNames.Length;
                this.pb.Value = 0;
            });
            int num = 0;
            foreach (string strFileName in strfileNames)
            {
                try
                {
                    MailMessage message = MailMessage.Load(strFileName);
                    if (this.bln_todatefilter)
                    {
                        if ((message.Date.Date < this.dtFrdate.Date) || (message.Date.Date > this.dtTodate.Date))
                        {
                            continue;
                        }
                    }
                    if (this.bln_max && (num >= 20))
                    {
                        break;
                    }
                    // The PST takes MAPI messages, so each MailMessage is converted first. The
                    // labels then read the sender and delivery time from the converted message.
                    MapiMessage mapiMessage = MapiMessage.FromMailMessage(message);
                    this.Invoke((MethodInvoker)delegate
                    {
                        this.lbldate.Text = mapiMessage.DeliveryTime.ToLongDateString();
                        this.lblName.Text = mapiMessage.SenderName + StringDecoder.GetString(-704579605) + mapiMessage.SenderEmailAddress + StringDecoder.GetString(-704579619);
                        this.lblSubject.Text = tn.Name + StringDecoder.GetString(-704579641) + message.Subject;
                        if (this.pb.Value < this.pb.Maximum)
                        {
                            this.pb.Increment(1);
                        }
                    });
                    subFolder.AddMessage(mapiMessage);
                    num++;
                }
                catch (Exception)
                {
                }
            }
            if (tn.Nodes.Count > 0)
            {
                this.bln_checkedNodeFound = false;
                this.FindCheckedNode(tn);
                if (this.bln_checkedNodeFound)
                {
                    foreach (System.Windows.Forms.TreeNode node in tn.Nodes)
                    {
                        ExportToPstFolder(subFolder, node);
                    }
                }
            }
        }
        else if (tn.Nodes.Count > 0)
        {
            this.bln_checkedNodeFound = false;
            this.FindCheckedNode(tn);
            if (this.bln_checkedNodeFound)
            {
                foreach (System.Windows.Forms.TreeNode node2 in tn.Nodes)
                {
                    // As on the Exchange side, descendants of an unchecked node land in
                    // foldermail, beside the empty folder made above.
                    ExportToPstFolder(foldermail, node2);
                }
            }
        }
    }

    /// <summary>
    /// The worker is aborted before the message box, so it stops while the dialog is up. Close then
    /// runs FormClosing, which aborts again. DialogResult is never set to OK on this path.
    /// </summary>
    private void btn_Cancel_Click(object sender, EventArgs e)
    {
        this.th.Abort();
        MessageBox.Show(StringDecoder.GetString(-704580241), StringDecoder.GetString(-704586189), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        this.Close();
    }

    /// <summary>
    /// Hovering inverts the button's colours, and MouseLeave restores the pair set in
    /// InitializeComponent.
    /// </summary>
    private void btn_Cancel_MouseEnter(object sender, EventArgs e)
    {
        this.btn_Cancel.BackColor = System.Drawing.Color.FromArgb(0x43, 130, 0xc5);
        this.btn_Cancel.ForeColor = System.Drawing.Color.White;
    }

    private void btn_Cancel_MouseLeave(object sender, EventArgs e)
    {
        this.btn_Cancel.BackColor = System.Drawing.Color.White;
        this.btn_Cancel.ForeColor = System.Drawing.Color.FromArgb(0x43, 130, 0xc5);
    }

    /// <summary>
    /// Sets bln_checkedNodeFound when tn or any descendant is checked. It stops descending at a checked node
    /// and never sets the flag back to false. Called on a checked node, it always yields true.
    /// </summary>
    private void FindCheckedNode(TreeNode tn)
    {
        // Once set, the flag stays true, and the loop below still visits the remaining siblings.
        if (tn.Checked)
        {
            this.bln_checkedNodeFound = true;
        }
        else if (tn.Nodes.Count > 0)
        {
            foreach (System.Windows.Forms.TreeNode node in tn.Nodes)
            {
                FindCheckedNode(node);
            }
        }
    }

    /// <summary>
    /// Builds the window. Equal minimum and maximum sizes, with no maximize or minimize box, keep
    /// it one size. Load and FormClosing are wired here, so the worker starts only after these
    /// controls exist.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager manager = new ComponentResourceManager(typeof(ExportForm));
        this.lbldate = new Label();
        this.lblSubject = new Label();
        this.lblName = new Label();
        this.pictureBox1 = new PictureBox();
        this.btn_Cancel = new Button();
        this.lblStatus = new Label();
        this.pb = new ProgressBar();
        ((ISupportInitialize)this.pictureBox1).BeginInit();
        base.SuspendLayout();
        this.lbldate.AutoSize = true;
        this.lbldate.Location = new Point(0x7e, 0x3f);
        this.lbldate.Name = StringDecoder.GetString(-704593501);
        this.lbldate.Size = new System.Drawing.Size(0x38, 13);
        this.lbldate.TabIndex = 0x21;
        this.lbldate.Text = StringDecoder.GetString(-704593517);
        this.lblSubject.AutoEllipsis = true;
        this.lblSubject.Font = new Font(StringDecoder.GetString(-704588220), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lblSubject.Location = new Point(0x7e, 0x7d);
        this.lblSubject.Name = StringDecoder.GetString(-704593488);
        this.lblSubject.Size = new System.Drawing.Size(410, 0x23);
        this.lblSubject.TabIndex = 0x20;
        this.lblSubject.Text = StringDecoder.GetString(-704589391);
        this.lblName.AutoSize = true;
        this.lblName.Location = new Point(0x7e, 0x5d);
        this.lblName.Name = StringDecoder.GetString(-704593454);
        this.lblName.Size = new System.Drawing.Size(50, 13);
        this.lblName.TabIndex = 0x1f;
        this.lblName.Text = StringDecoder.GetString(-704593470);
        this.pictureBox1.Image = ImageResources.GetImage083();
        this.pictureBox1.Location = new Point(0x11, 0x3a);
        this.pictureBox1.Name = StringDecoder.GetString(-704588182);
        this.pictureBox1.Size = new System.Drawing.Size(0x51, 0x52);
        this.pictureBox1.TabIndex = 30;
        this.pictureBox1.TabStop = false;
        this.btn_Cancel.BackColor = Color.White;
        this.btn_Cancel.FlatStyle = FlatStyle.Flat;
        this.btn_Cancel.Font = new Font(StringDecoder.GetString(-704588220), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.btn_Cancel.ForeColor = Color.FromArgb(0x43, 130, 0xc5);
        this.btn_Cancel.Location = new Point(0xe3, 0xcc);
        this.btn_Cancel.Name = StringDecoder.GetString(-704580282);
        this.btn_Cancel.Size = new System.Drawing.Size(0x69, 0x1f);
        this.btn_Cancel.TabIndex = 0x1d;
        this.btn_Cancel.Text = StringDecoder.GetString(-704580171);
        this.btn_Cancel.UseVisualStyleBackColor = false;
        this.btn_Cancel.Click += new EventHandler(btn_Cancel_Click);
        this.btn_Cancel.MouseEnter += new EventHandler(btn_Cancel_MouseEnter);
        this.btn_Cancel.MouseLeave += new EventHandler(btn_Cancel_MouseLeave);
        this.lblStatus.AutoSize = true;
        this.lblStatus.Font = new Font(StringDecoder.GetString(-704580167), 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lblStatus.Location = new Point(0x12, 13);
        this.lblStatus.Name = StringDecoder.GetString(-704580177);
        this.lblStatus.Size = new System.Drawing.Size(0x4e, 0x12);
        this.lblStatus.TabIndex = 28;
        this.lblStatus.Text = StringDecoder.GetString(-704580197);
        this.pb.Location = new Point(15, 0xa7);
        this.pb.Name = StringDecoder.GetString(-704580106);
        this.pb.Size = new System.Drawing.Size(0x209, 0x17);
        this.pb.TabIndex = 27;
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(0x227, 0xf6);
        base.Controls.Add(this.lbldate);
        base.Controls.Add(this.lblSubject);
        base.Controls.Add(this.lblName);
        base.Controls.Add(this.pictureBox1);
        base.Controls.Add(this.btn_Cancel);
        base.Controls.Add(this.lblStatus);
        base.Controls.Add(this.pb);
        base.Icon = (Icon)manager.GetObject(StringDecoder.GetString(-704588643));
        base.MaximizeBox = false;
        base.MaximumSize = new System.Drawing.Size(0x237, 0x11d);
        base.MinimizeBox = false;
        base.MinimumSize = new System.Drawing.Size(0x237, 0x11d);
        base.Name = StringDecoder.GetString(-704580114);
        base.StartPosition = FormStartPosition.CenterScreen;
        this.Text = StringDecoder.GetString(-704580133);
        base.Load += new EventHandler(ExportForm_Load);
        base.FormClosing += new FormClosingEventHandler(ExportForm_FormClosing);
        ((ISupportInitialize)this.pictureBox1).EndInit();
        base.ResumeLayout(false);
        base.PerformLayout();
    }

    private void ShowPstStatus()
    {
        // Runs on the UI thread through Invoke. The PST and Exchange versions set the same text.
        this.lblStatus.Text = StringDecoder.GetString(-704581070) + this.strpath_subject + StringDecoder.GetString(-704581078);
        this.pb.Value = 0;
    }

    private void ShowExchangeStatus()
    {
        this.lblStatus.Text = StringDecoder.GetString(-704581070) + this.strpath_subject + StringDecoder.GetString(-704581078);
        this.pb.Value = 0;
    }

    /// <summary>
    /// Called through Invoke at the end of RunExport. DialogResult is set before Close so the
    /// closing form reports OK to its caller.
    /// </summary>
    private void ExportCompleted()
    {
        this.lblStatus.Text = StringDecoder.GetString(-704581101);
        base.DialogResult = DialogResult.OK;
        this.Close();
    }

    /// <summary>
    /// Disposes the designer container when there is one, then the base form, which disposes its
    /// child controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Disposed by the using in RunExport. It stays null when the PST constructor is used.
    /// </summary>
    private IEWSClient ews_client;
    /// <summary>
    /// Public so the caller can read it after the form closes. Only the worker thread sets it.
    /// </summary>
    public bool loginFailed = false;
    private bool bln_checkedNodeFound = false;
    /// <summary>
    /// When true, each folder sends at most 20 messages.
    /// </summary>
    private bool bln_max;
    /// <summary>
    /// Only the Exchange constructor sets this and the two dates. While it is false, the dates are
    /// ignored.
    /// </summary>
    private bool bln_todatefilter;
    private bool bln_folderYear;
    private DateTime dtFrdate;
    private DateTime dtTodate;
    private char[] invalidSubjectCharacters = new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|', '[', ']', '^', '`', '~' };
    private char[] digitCharacters = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', '(', ')', ' ' };
    /// <summary>
    /// Built together with the form and shown modally from the worker, through Invoke, when the
    /// Exchange login looks failed.
    /// </summary>
    private LoginForm loginDialog = new LoginForm(false);

    private string foldername_if_no_yearwise;
    private string strSelectedPath;
    private string strpath_subject;
    /// <summary>
    /// The worker running RunExport. Cancel and FormClosing abort it.
    /// </summary>
    private Thread th;
    /// <summary>
    /// The source tree. Only checked nodes, whose Tag holds a directory path, are exported.
    /// </summary>
    private TreeView tv;
    private Label lbldate;
    private Label lblSubject;
    private Label lblName;
    private PictureBox pictureBox1;
    private Button btn_Cancel;
    private Label lblStatus;
    private ProgressBar pb;
    private IContainer components = null;
}
