using System.Drawing;
using System.Windows.Forms;

public sealed partial class ActivationPromptForm
{
    private void InitializeComponent()
    {
        this.titleLabel = new Label();
        this.messageLabel = new Label();
        this.activateButton = new Button();
        this.closeButton = new Button();
        base.SuspendLayout();
        this.titleLabel.AutoSize = true;
        this.titleLabel.Font = new Font(this.Font.FontFamily, 12f, FontStyle.Bold);
        this.titleLabel.Location = new Point(12, 12);
        this.titleLabel.Name = "titleLabel";
        this.titleLabel.Text = "Free edition";
        this.messageLabel.Location = new Point(12, 45);
        this.messageLabel.Name = "messageLabel";
        this.messageLabel.Size = new Size(360, 40);
        this.messageLabel.Text = "This is the free edition. Buy a licence key, then activate it.";
        this.activateButton.DialogResult = DialogResult.OK;
        this.activateButton.Location = new Point(186, 95);
        this.activateButton.Name = "activateButton";
        this.activateButton.Size = new Size(90, 28);
        this.activateButton.TabIndex = 0;
        this.activateButton.Text = "Activate";
        this.closeButton.DialogResult = DialogResult.Cancel;
        this.closeButton.Location = new Point(282, 95);
        this.closeButton.Name = "closeButton";
        this.closeButton.Size = new Size(90, 28);
        this.closeButton.TabIndex = 1;
        this.closeButton.Text = "Close";
        base.AcceptButton = this.activateButton;
        base.CancelButton = this.closeButton;
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new Size(384, 135);
        base.Controls.Add(this.titleLabel);
        base.Controls.Add(this.messageLabel);
        base.Controls.Add(this.activateButton);
        base.Controls.Add(this.closeButton);
        base.FormBorderStyle = FormBorderStyle.FixedDialog;
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = "ActivationPromptForm";
        base.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Buy Now";
        base.ResumeLayout(false);
        base.PerformLayout();
    }
}
