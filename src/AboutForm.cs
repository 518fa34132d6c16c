/*
 * Shows the about dialog and sets its licence label from the licence state, which is read once in
 * the constructor. The licence interface is made as a field initializer, so it already exists when
 * the constructor runs.
 */
using System.ComponentModel;
using System.Windows.Forms;

using TreeksLicensingLibrary2.EasyIntegration;

public sealed partial class AboutForm : Form
{
    private Panel topPanel;
    private PictureBox logoPictureBox;
    private Label lblLicense;
    private Label lblProductName;
    private Panel contentPanel;
    private LinkLabel linkLabel1;
    private Label label1;
    private LinkLabel linkLabel2;
    private LinkLabel linkLabel3;
    private LinkLabel linkLabel4;
    private Label label2;
    private Label label3;
    private Label label4;
    private Label label5;
    private Label label6;
    private Label label7;

    /// <summary>
    /// Built from an embedded binary resource and a decoded string each time an AboutForm is made;
    /// the constructor reads MyLicense from it.
    /// </summary>
    TLLInterface clientInterface = new TLLInterface(ImageResources.GetBinaryResource(), StringDecoder.GetString(-704588240));

    private IContainer components = null;

    public AboutForm()
    {
        // InitializeComponent has to run first because it creates lblLicense, which the lines
        // below set.
        InitializeComponent();

        // The null test comes first, so IsDemo is read only when a licence exists; a missing
        // licence and a demo licence both take the first branch.
        if (clientInterface.MyLicense == null || clientInterface.MyLicense.IsDemo == true)
            lblLicense.Text = "Free License";
        else
            lblLicense.Text = "Free License";
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
