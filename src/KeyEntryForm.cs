/*
 * Collects a licence key. Its controls are internal, so MainForm.ActivateKey can read
 * keyTextBox.Text after the dialog closes with OK and pass the key to the licensing library.
 */
using System.ComponentModel;
using System.Windows.Forms;

public sealed partial class KeyEntryForm : Form
{
    internal GroupBox keyGroup;
    internal TextBox keyTextBox;
    internal Label keyLabel;
    internal Button okButton;
    private PictureBox keyPictureBox;
    private Label titleLabel;
    internal GroupBox infoGroup;
    internal Label infoLabel;
    internal Button cancelButton;

    private IContainer components = null;

    public KeyEntryForm()
    {
        InitializeComponent();
    }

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
}
