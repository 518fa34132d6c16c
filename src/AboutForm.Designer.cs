using System.Drawing;
using System.Windows.Forms;

public sealed partial class AboutForm
{
    private void InitializeComponent()
    {
        this.topPanel = new Panel();
        this.logoPictureBox = new PictureBox();
        this.lblProductName = new Label();
        this.contentPanel = new Panel();
        this.lblLicense = new Label();
        this.topPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)this.logoPictureBox).BeginInit();
        this.contentPanel.SuspendLayout();
        base.SuspendLayout();
        this.topPanel.BackColor = Color.White;
        this.topPanel.Controls.Add(this.logoPictureBox);
        this.topPanel.Controls.Add(this.lblProductName);
        this.topPanel.Dock = DockStyle.Top;
        this.topPanel.Name = "topPanel";
        this.topPanel.Size = new Size(380, 80);
        this.topPanel.TabIndex = 0;
        this.logoPictureBox.Location = new Point(12, 8);
        this.logoPictureBox.Name = "logoPictureBox";
        this.logoPictureBox.Size = new Size(64, 64);
        this.logoPictureBox.TabStop = false;
        this.lblProductName.AutoSize = true;
        this.lblProductName.Font = new Font(this.Font.FontFamily, 12f, FontStyle.Bold);
        this.lblProductName.Location = new Point(90, 30);
        this.lblProductName.Name = "lblProductName";
        this.lblProductName.Text = Application.ProductName;
        this.contentPanel.Controls.Add(this.lblLicense);
        this.contentPanel.Dock = DockStyle.Fill;
        this.contentPanel.Name = "contentPanel";
        this.contentPanel.TabIndex = 1;
        this.lblLicense.AutoSize = true;
        this.lblLicense.Location = new Point(90, 20);
        this.lblLicense.Name = "lblLicense";
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new Size(380, 150);
        base.Controls.Add(this.contentPanel);
        base.Controls.Add(this.topPanel);
        base.FormBorderStyle = FormBorderStyle.FixedDialog;
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = "AboutForm";
        base.StartPosition = FormStartPosition.CenterParent;
        this.Text = "About";
        this.topPanel.ResumeLayout(false);
        this.topPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)this.logoPictureBox).EndInit();
        this.contentPanel.ResumeLayout(false);
        this.contentPanel.PerformLayout();
        base.ResumeLayout(false);
    }
}
