/*
 * Asks where a given set of messages should go and starts the export: either a personal-storage
 * file under a chosen folder, or an Exchange mailbox after sign-in. The constructor keeps a
 * reference to the caller's list rather than a copy, and that same list goes to MessageExportForm
 * on either path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Aspose.Email.Outlook;

public sealed partial class MessageListForm : Form
{
    List<MapiMessage> MapiMessageList = null;

    bool State = false;

    Button btnSave;

    Button btnCancel;

    GroupBox grpDestination;

    PictureBox picBrowse;

    TextBox txtPath;

    Label lblPath;

    GroupBox grpFormat;

    FolderBrowserDialog OpenFolder;

    RadioButton radioPersonalStorage;

    RadioButton radioExchange;

    private IContainer components = null;

    /// <summary>
    /// Browse to Message Format Form Constructor
    /// </summary>
    /// <param name="mailList">List MapiMessage</param>
    /// <param name="Mode">bool Mode</param>
    public MessageListForm(List<MapiMessage> mailList, bool Mode)
    {
        InitializeComponent();

        // This keeps the caller's list itself, so any change the caller makes later is seen by the
        // export.
        MapiMessageList = mailList;
        State = Mode;
    }

    private void picBrowse_Click(object sender, EventArgs e)
    {
        // A cancelled dialog leaves the path text unchanged.
        if (OpenFolder.ShowDialog() == DialogResult.OK)
        {
            txtPath.Text = OpenFolder.SelectedPath;
        }
    }

    private void btnSave_Click(object sender, EventArgs e)
    {
        // Personal-storage export takes the path text as typed, and the return keeps the Exchange
        // path from running.
        if (radioPersonalStorage.Checked)
        {
            new MessageExportForm(MapiMessageList, txtPath.Text, "PST").ShowDialog(this);
            return;
        }
        // Any sign-in result other than OK ends the click without exporting.
        LoginForm loginForm = new LoginForm(false);
        if (loginForm.ShowDialog(this) == DialogResult.OK)
        {
            // The Exchange export is given the signed-in client in place of a path.
            new MessageExportForm(loginForm.GetEwsClient(), MapiMessageList, "Exchange").ShowDialog(this);
        }
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
        // Closing a modal dialog that has no result set gives its caller Cancel.
        Close();
    }

    /// <summary>
    /// Dispose Form Components
    /// </summary>
    /// <param name="disposing">bool Value</param>
    protected override void Dispose(bool disposing)
    {
        // The designer components are disposed only on an explicit Dispose.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
