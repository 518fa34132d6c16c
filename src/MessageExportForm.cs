/*
 * Copies a list of MAPI messages on a background thread, either into a new Unicode PST file or
 * into a new folder in an Exchange mailbox, while this form shows progress. Loading the form
 * starts the worker thread. The worker pushes every screen update back to the UI thread through
 * Invoke, using a small context object per message. A format of "PST" picks the file path, and any
 * other value picks Exchange, which needs the client constructor. Success sets an OK result and
 * closes the form, while Cancel or closing the window aborts the worker.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using Aspose.Email.Outlook;
using Aspose.Email.Exchange;
using System.Drawing;
using Aspose.Email.Outlook.Pst;

public partial class MessageExportForm : Form
{

    private char[] invalidSubjectCharacters = new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|', '[', ']', '^', '`', '~' };
    private char[] digitCharacters = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', '(', ')', ' '};

    private IContainer components = null;

    // Instance Fields
    private List<MapiMessage> messages;

    private Thread copyThread;

    /// <summary>
    /// Set only by the file constructor and used as the folder of the PST file.
    /// </summary>
    private string location;

    private string format;

    /// <summary>
    /// Set only by the client constructor and used only by the Exchange branch of StartAction.
    /// </summary>
    private IEWSClient ewsClient;
    private ExchangeFolderInfo backupFolder;

    private ProgressBar progressBar1;
    private Label lstatus;
    private Button cancel;
    private PictureBox pictureBox1;
    private Label labelFrnBody;
    private Label labelFrnSubject;
    private Label labelFrnFrom;

    /// <summary>
    /// For PST export, so format must be "PST", because any other value takes the Exchange branch,
    /// which needs ewsClient.
    /// </summary>
    public MessageExportForm(List<MapiMessage> list, string location, string format)
    {
        InitializeComponent();
        this.messages = list;

        this.location = location;
        this.format = format;
    }

    /// <summary>
    /// The backup folder is created here, before the form is shown. ':' and '/' are replaced in the
    /// time text because slash is now the folder separator and would split the name.
    /// </summary>
    public MessageExportForm(IEWSClient client, List<MapiMessage> list, string format)
    {
        InitializeComponent();
        this.messages = list;
        this.ewsClient = client;

        this.format = format;
        this.ewsClient.UseSlashAsFolderSeparator = true;
        this.backupFolder = this.ewsClient.CreateFolder(this.ewsClient.MailboxInfo.RootUri, "IMAP_Backup " + DateTime.UtcNow.ToString().Replace(':', '-').Replace('/', '-'));
    }

    private void MessageExportForm_Load(object sender, EventArgs e)
    {
        // The copy runs off the UI thread so the form stays responsive. Load fires after the
        // window handle exists, which the worker's Invoke calls need.
        this.copyThread = new Thread(new ThreadStart(this.StartAction));
        this.copyThread.Start();
    }



    private void StopCopy(object sender, FormClosingEventArgs e)
    {
        // Closing the window stops the copy, as Cancel does, so the worker never updates a
        // closed window.
        this.copyThread.Abort();
    }

    private void StartAction()
    {
        // Exact, case-sensitive match, and any other format goes to Exchange.
        if (this.format == "PST")
        {
            this.Invoke(new MethodInvoker(this.ShowPstStatus));
            // The using block disposes the storage and closes the file before CopyCompleted runs.
            using (PersonalStorage personalStorage = PersonalStorage.Create(this.location + "\\" + DateTime.UtcNow.ToString().Replace(':', '-').Replace('/', '-') + "_Backup.pst", FileFormatVersion.Unicode))
            {
                FolderInfo folderInfo = personalStorage.RootFolder.AddSubFolder("Backup");
                foreach (MapiMessage mapiMessage in this.messages)
                {
                    PstExportContext context = new PstExportContext();
                    context.owner = this;
                    context.Message = mapiMessage;

                    // Invoke waits for the UI thread, so the sender and subject are shown before
                    // the message is written.
                    this.Invoke(new MethodInvoker(context.ShowMessage));
                    folderInfo.AddMessage(context.Message);
                }
            }
        }
        else
        {
            try
            {
                this.Invoke(new MethodInvoker(this.ShowExchangeStatus));
                int num = 0;
                foreach (MapiMessage mapiMessage2 in this.messages)
                {
                    ExchangeExportContext context = new ExchangeExportContext();
                    context.owner = this;
                    context.Message = mapiMessage2;
                    if (num < this.messages.Count)
                    {
                        // The interpreter chosen by MessageClass converts the MAPI message into
                        // the MailMessage form that AppendMessage takes.
                        MailMessageInterpretor intepretor = MailMessageInterpretorFactory.Instance.GetIntepretor(mapiMessage2.MessageClass);
                        Aspose.Email.Mail.MailMessage message = intepretor.Interpret(mapiMessage2);
                        this.ewsClient.AppendMessage(this.backupFolder.Uri, message);
                        this.Invoke(new MethodInvoker(context.ShowMessage));
                        num++;
                    }
                    else
                    {
                        return;
                    }
                }
            }
            catch (Exception ex) when (!(ex is ThreadAbortException))
            {
                // A failed copy is shown, and the form closes without the success text.
                this.Invoke(new MethodInvoker(delegate
                {
                    MessageBox.Show(this, ex.Message);
                    this.Close();
                }));
                return;
            }
        }
        // Reached only when a branch ends without returning.
        this.Invoke(new MethodInvoker(this.CopyCompleted));
    }

    /// <summary>
    /// Hover inverts the button colors, and MouseLeave restores them.
    /// </summary>
    private void cancel_MouseEnter(object sender, EventArgs e)
    {
        this.cancel.BackColor = Color.FromArgb(67, 130, 197);
        this.cancel.ForeColor = Color.White;
    }

    private void cancel_MouseLeave(object sender, EventArgs e)
    {
        this.cancel.BackColor = Color.White;
        this.cancel.ForeColor = Color.FromArgb(67, 130, 197);
    }

    private void cancel_Click(object sender, EventArgs e)
    {
        // Base.Close below also raises FormClosing, so StopCopy aborts the thread a second time.
        this.copyThread.Abort();
        MessageBox.Show("You are not Authorized User,please Contact Treeks IT Media .", "Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        base.Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(MessageExportForm));
        this.progressBar1 = new ProgressBar();
        this.lstatus = new Label();
        this.cancel = new Button();
        this.pictureBox1 = new PictureBox();
        this.labelFrnBody = new Label();
        this.labelFrnSubject = new Label();
        this.labelFrnFrom = new Label();
        ((ISupportInitialize)this.pictureBox1).BeginInit();
        base.SuspendLayout();
        this.progressBar1.Location = new Point(16, 165);
        this.progressBar1.Name = "pbr";
        this.progressBar1.Size = new Size(521, 23);
        this.progressBar1.TabIndex = 0;
        this.lstatus.AutoSize = true;
        this.lstatus.Font = new Font("Adobe Heiti Std R", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.lstatus.Location = new Point(19, 15);
        this.lstatus.Name = "lstatus";
        this.lstatus.Size = new Size(78, 18);
        this.lstatus.TabIndex = 19;
        this.lstatus.Text = "Copying ...";
        this.cancel.BackColor = Color.White;
        this.cancel.FlatStyle = FlatStyle.Flat;
        this.cancel.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.cancel.ForeColor = Color.FromArgb(67, 130, 197);
        this.cancel.Location = new Point(228, 205);
        this.cancel.Name = "btncancel";
        this.cancel.Size = new Size(105, 31);
        this.cancel.TabIndex = 21;
        this.cancel.Text = "&Cancel";
        this.cancel.UseVisualStyleBackColor = false;
        this.cancel.Click += new EventHandler(this.cancel_Click);
        this.cancel.MouseEnter += new EventHandler(this.cancel_MouseEnter);
        this.cancel.MouseLeave += new EventHandler(this.cancel_MouseLeave);
        this.pictureBox1.Image = ImageResources.GetImage083();
        this.pictureBox1.Location = new Point(18, 60);
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.Size = new Size(81, 82);
        this.pictureBox1.TabIndex = 22;
        this.pictureBox1.TabStop = false;
        this.labelFrnBody.AutoSize = true;
        this.labelFrnBody.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.labelFrnBody.Location = new Point(127, 127);
        this.labelFrnBody.Name = "labelFrnBody";
        this.labelFrnBody.Size = new Size(70, 15);
        this.labelFrnBody.TabIndex = 25;
        this.labelFrnBody.Text = "label3";
        this.labelFrnSubject.AutoSize = true;
        this.labelFrnSubject.Location = new Point(127, 95);
        this.labelFrnSubject.Name = "labelFrnSubject";
        this.labelFrnSubject.Size = new Size(50, 13);
        this.labelFrnSubject.TabIndex = 23;
        this.labelFrnSubject.Text = "Subject :";
        this.labelFrnFrom.AutoSize = true;
        this.labelFrnFrom.Location = new Point(127, 65);
        this.labelFrnFrom.Name = "labelFrnFrom";
        this.labelFrnFrom.Size = new Size(56, 13);
        this.labelFrnFrom.TabIndex = 26;
        this.labelFrnFrom.Text = "From : : ";
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new Size(551, 246);
        base.Controls.Add(this.labelFrnFrom);
        base.Controls.Add(this.labelFrnBody);
        base.Controls.Add(this.labelFrnSubject);
        base.Controls.Add(this.pictureBox1);
        base.Controls.Add(this.cancel);
        base.Controls.Add(this.lstatus);
        base.Controls.Add(this.progressBar1);
        base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
        base.MaximizeBox = false;
        base.MaximumSize = new Size(567, 285);
        base.MinimizeBox = false;
        base.MinimumSize = new Size(567, 285);
        base.Name = "ProcessingForm";
        base.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Copying ...";
        base.Load += new EventHandler(this.MessageExportForm_Load);
        base.FormClosing += new FormClosingEventHandler(this.StopCopy);
        ((ISupportInitialize)this.pictureBox1).EndInit();
        base.ResumeLayout(false);
        base.PerformLayout();
    }

    /// <summary>
    /// Setting Maximum to the message count lets each increment of 1 fill one step, so with 4
    /// messages the bar is full after the fourth.
    /// </summary>
    private void ShowPstStatus()
    {
        this.lstatus.Text = "Please Wait... Copying the Message to " + this.format + " Client ...";
        this.progressBar1.Value = 0;
        this.progressBar1.Maximum = this.messages.Count;
    }

    private void ShowExchangeStatus()
    {
        this.lstatus.Text = "Please Wait... Copying the Message to " + this.format + " Client ...";
        this.progressBar1.Value = 0;
        this.progressBar1.Maximum = this.messages.Count;
    }

    private void CopyCompleted()
    {
        this.lstatus.Text = "Messages has been successfully copied...";
        // Only this path sets OK, so a caller using ShowDialog can tell a finished copy from
        // Cancel or an error.
        base.DialogResult = DialogResult.OK;
        base.Close();
    }

    /// <summary>
    /// Runs on the UI thread through the context objects, once for each copied message.
    /// </summary>
    private void ShowCopiedMessage(MapiMessage message)
    {
        this.labelFrnFrom.Text = "From : " + message.SenderName;
        this.labelFrnSubject.Text = "Subject : " + message.Subject;
        this.progressBar1.Increment(1);
    }

    private sealed partial class PstExportContext
    {
        /// <summary>
        /// Each delegate carries its own message, and ShowMessage forwards it to the owning form.
        /// </summary>
        public MapiMessage Message;
        public MessageExportForm owner;

        public void ShowMessage()
        {
            this.owner.ShowCopiedMessage(this.Message);
        }
    }

    private sealed partial class ExchangeExportContext
    {
        public MapiMessage Message;
        public MessageExportForm owner;

        public void ShowMessage()
        {
            this.owner.ShowCopiedMessage(this.Message);
        }
    }
}
