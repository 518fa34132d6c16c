/*
 * Shows a prompt offering licence activation; the caller acts only on its dialog result, and
 * MainForm opens key entry only when that result is OK.
 */
using System.ComponentModel;
using System.Windows.Forms;

public sealed partial class ActivationPromptForm : Form
{
    private bool Activated { get; set; }

    private Button activateButton;
    private Button closeButton;
    private PictureBox iconPictureBox;
    private Label messageLabel;
    private Label titleLabel;
    private PictureBox logoPictureBox;

    private IContainer components = null;

    public ActivationPromptForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Dispose Form Components
    /// </summary>
    /// <param name="disposing">bool Value</param>
    protected override void Dispose(bool disposing)
    {
        // The designer components are disposed only on an explicit Dispose, not when disposing is
        // false.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
