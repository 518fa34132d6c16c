/*
 * Collects a user name and password in a fixed-size window and signs in to Exchange Web Services
 * through Aspose.Email's EWSClient. A click starts a worker thread that does the network call;
 * every read or change of a control on that path goes back to the window's thread through Invoke.
 * On success the thread stores the client and user name and then sets DialogResult to OK, so the
 * modal dialog closes and the caller can read them through the getters. On failure the dialog
 * stays open with the loading image hidden.
 */
using System;
using System.Data;
using Aspose.Email.Exchange;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;
using System.Net;

public sealed class LoginForm : Form
{
    #region Variable Declaration
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private IEWSClient ewsClient;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string userName;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool isConnecting;

	/// <summary>
	/// Set once in the constructor and read only through GetServerUrl; Connect does not read it.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string serverUrl;
	/// <summary>
	/// Kept for callers through GetHasInitialMessage; nothing in this form reads it.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private bool hasInitialMessage;

	/// <summary>
	/// Holds the last sign-in thread so a second click can tell whether one is still running.
	/// </summary>
	private Thread loginThread;
	private IContainer components = null;
	private Label passwordLabel;
	private Label userNameLabel;
	private TextBox passwordTextBox;
	private Button loginButton;
	private TextBox userNameTextBox;
	private PictureBox loadingPictureBox;

	#endregion

	#region Constructor
	public LoginForm(bool initialMessage)
	{
		InitializeComponent();
		SetIsConnecting(false);
		SetServerUrl(StringDecoder.GetString(-704577587));
		SetHasInitialMessage(initialMessage);
	}
	#endregion

	#region Properties

	///<summary>
	/// Gets the connected Exchange web service client.
	///</summary>
	public IEWSClient GetEwsClient()
	{
		return ewsClient;
	}

	///<summary>
	/// Sets the connected Exchange web service client.
	///</summary>
	public void SetEwsClient(IEWSClient client)
	{
		ewsClient = client;
	}

	///<summary>
	/// Exchange user mailbox.
	///</summary>
	public string GetUserName()
	{
		return userName;
	}

	///<summary>
	/// Exchange user mailbox.
	///</summary>
	public void SetUserName(string value)
	{
		userName = value;
	}

	public bool GetIsConnecting()
	{
		return isConnecting;
	}

	public void SetIsConnecting(bool value)
	{
		isConnecting = value;
	}

	public string GetServerUrl()
	{
		return serverUrl;
	}

	public void SetServerUrl(string value)
	{
		serverUrl = value;
	}

	public bool GetHasInitialMessage()
	{
		return hasInitialMessage;
	}

	public void SetHasInitialMessage(bool value)
	{
		hasInitialMessage = value;
	}
	#endregion

	#region Event Handler
	private void loginButton_Click(object sender, EventArgs e)
	{
		// Sign-in runs on its own thread so the window keeps painting while the service call is in
		// progress. A click while it runs starts no second one.
		if (loginThread != null && loginThread.IsAlive)
		{
			return;
		}
		// A new Thread is a foreground thread by default, so the process keeps running until a
		// pending sign-in returns.
		loginThread = new Thread(Connect);
		loginThread.Start();
	}
	#endregion

	#region Methods
	private void Connect()
	{
		// Invoke runs the delegate on the UI thread and blocks this worker thread until it
		// returns. A missing user name or password ends the attempt there.
		if (!(bool)Invoke(new Func<bool>(ValidateInput)))
		{
			return;
		}
		try
		{
			Invoke(new MethodInvoker(ShowLoading));
			// The text boxes are read on the window's thread, and the credential is built there
			// with an empty domain.
			NetworkCredential credential = (NetworkCredential)Invoke(new Func<NetworkCredential>(() => new NetworkCredential(userNameTextBox.Text, passwordTextBox.Text, string.Empty)));
			SetEwsClient(EWSClient.GetEWSClient(StringDecoder.GetString(-704578512), credential));
			// A null client counts as a failed sign-in; the client and user name are stored only
			// when it is not null.
			bool connected = GetEwsClient() != null;
			if (connected)
			{
				SetUserName(credential.UserName);
				GetEwsClient().Timeout = 1000000;
			}
			else
			{
				// This box is shown straight from the worker thread with no owner window, so it
				// blocks this thread until it is dismissed.
				MessageBox.Show(StringDecoder.GetString(-704578546), StringDecoder.GetString(-704578449), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Invoke(new MethodInvoker(ResetCredentials));
			}
			// The loading image is hidden in both outcomes, before DialogResult closes the form.
			Invoke(new MethodInvoker(HideLoading));
			if (connected)
			{
				// Setting DialogResult on a modal form closes it, and the caller then reads the
				// client and user name. It is set last, on the window's own thread: set from this
				// one, Mono now and then ended the caller's next dialog at once.
				Invoke(new MethodInvoker(delegate { DialogResult = DialogResult.OK; }));
			}
		}
		catch (WebException ex)
		{
			// The exception text is matched exactly, which only picks which of two message texts
			// is shown; both boxes use the exception text as their caption.
			bool knownMessage = ex.Message == StringDecoder.GetString(-704578477);
			if (knownMessage)
			{
				MessageBox.Show(StringDecoder.GetString(-704578408), ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				MessageBox.Show(StringDecoder.GetString(-704578323), ex.Message, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			Invoke(new MethodInvoker(HideLoadingOnError));
		}
		catch (Exception ex)
		{
			// Any other error is shown too, unless the window has been closed meanwhile.
			if (IsHandleCreated)
			{
				// Invoke needs a window handle, so this check also keeps the hide step from
				// throwing after the form is gone.
				MessageBox.Show(ex.Message, StringDecoder.GetString(-704578449), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Invoke(new MethodInvoker(HideLoadingOnError));
			}
		}
	}

	protected override void Dispose(bool disposing)
	{
		bool disposeComponents = disposing && components != null;
		if (disposeComponents)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the controls. The loading image starts hidden beside the login button, Enter triggers
	/// the login button through AcceptButton, and equal minimum and maximum sizes fix the window
	/// size.
	/// </summary>
	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(LoginForm));
		passwordLabel = new Label();
		userNameLabel = new Label();
		passwordTextBox = new TextBox();
		loginButton = new Button();
		userNameTextBox = new TextBox();
		loadingPictureBox = new PictureBox();
		((ISupportInitialize)loadingPictureBox).BeginInit();
		base.SuspendLayout();
		passwordLabel.AutoSize = true;
		passwordLabel.BackColor = Color.White;
		passwordLabel.Font = new Font(StringDecoder.GetString(-704588220), 10f);
		passwordLabel.Location = new Point(420, 151);
		passwordLabel.Name = StringDecoder.GetString(-704588097);
		passwordLabel.Size = new Size(69, 17);
		passwordLabel.TabIndex = 19;
		passwordLabel.Text = StringDecoder.GetString(-704578257);
		userNameLabel.AutoSize = true;
		userNameLabel.BackColor = Color.White;
		userNameLabel.Font = new Font(StringDecoder.GetString(-704588220), 10f);
		userNameLabel.Location = new Point(420, 96);
		userNameLabel.Name = StringDecoder.GetString(-704588141);
		userNameLabel.Size = new Size(111, 17);
		userNameLabel.TabIndex = 18;
		userNameLabel.Text = StringDecoder.GetString(-704578274);
		passwordTextBox.Font = new Font(StringDecoder.GetString(-704588220), 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		passwordTextBox.Location = new Point(422, 171);
		passwordTextBox.Name = StringDecoder.GetString(-704578187);
		passwordTextBox.PasswordChar = '*';
		passwordTextBox.Size = new Size(275, 24);
		passwordTextBox.TabIndex = 16;
		loginButton.BackColor = Color.FromArgb(38, 114, 236);
		loginButton.FlatStyle = FlatStyle.Flat;
		loginButton.Font = new Font(StringDecoder.GetString(-704588220), 11f);
		loginButton.ForeColor = Color.White;
		loginButton.Location = new Point(422, 223);
		loginButton.Name = StringDecoder.GetString(-704578201);
		loginButton.Size = new Size(88, 40);
		loginButton.TabIndex = 17;
		loginButton.Text = StringDecoder.GetString(-704578217);
		loginButton.UseVisualStyleBackColor = false;
		loginButton.Click += loginButton_Click;
		userNameTextBox.Font = new Font(StringDecoder.GetString(-704588220), 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		userNameTextBox.Location = new Point(422, 118);
		userNameTextBox.Name = StringDecoder.GetString(-704578235);
		userNameTextBox.Size = new Size(275, 24);
		userNameTextBox.TabIndex = 15;
		loadingPictureBox.BackColor = Color.White;
		loadingPictureBox.Image = (Image)resources.GetObject(StringDecoder.GetString(-704578124));
		loadingPictureBox.Location = new Point(534, 216);
		loadingPictureBox.Name = StringDecoder.GetString(-704578142);
		loadingPictureBox.Size = new Size(53, 50);
		loadingPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
		loadingPictureBox.TabIndex = 35;
		loadingPictureBox.TabStop = false;
		loadingPictureBox.Visible = false;
		base.AcceptButton = loginButton;
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.BackgroundImage = (Image)resources.GetObject(StringDecoder.GetString(-704578158));
		base.ClientSize = new Size(729, 348);
		base.Controls.Add(loadingPictureBox);
		base.Controls.Add(passwordLabel);
		base.Controls.Add(userNameLabel);
		base.Controls.Add(passwordTextBox);
		base.Controls.Add(loginButton);
		base.Controls.Add(userNameTextBox);
		base.Icon = (Icon)resources.GetObject(StringDecoder.GetString(-704588643));
		base.MaximizeBox = false;
		base.MaximumSize = new Size(745, 387);
		base.MinimizeBox = false;
		base.MinimumSize = new Size(745, 387);
		base.Name = StringDecoder.GetString(-704578058);
		base.StartPosition = FormStartPosition.CenterScreen;
		base.Text = StringDecoder.GetString(-704578077);
		((ISupportInitialize)loadingPictureBox).EndInit();
		base.ResumeLayout(false);
		PerformLayout();
	}
	/// <summary>
	/// Runs on the window's thread because Connect calls it through Invoke.
	/// </summary>
	private bool ValidateInput()
	{
		// Null or empty counts as missing, but whitespace does not. The user name is checked
		// first, so at most one message is shown, and false is returned.
		bool userNameMissing = userNameTextBox.Text == null || userNameTextBox.Text == string.Empty;
		if (userNameMissing)
		{
			MessageBox.Show(StringDecoder.GetString(-704578086), StringDecoder.GetString(-704578449), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return false;
		}
		else
		{
			bool passwordMissing = passwordTextBox.Text == null || passwordTextBox.Text == string.Empty;
			if (passwordMissing)
			{
				MessageBox.Show(StringDecoder.GetString(-704579050), StringDecoder.GetString(-704578449), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}
		}
		return true;
	}

	private void ShowLoading()
	{
		loadingPictureBox.Visible = true;
	}

	private void ResetCredentials()
	{
		userNameTextBox.Text = string.Empty;
		passwordTextBox.Text = string.Empty;
		userNameTextBox.Focus();
		// Resetting DialogResult to None keeps the modal dialog open for another attempt.
		base.DialogResult = DialogResult.None;
	}

	private void HideLoading()
	{
		loadingPictureBox.Visible = false;
	}

	/// <summary>
	/// Does the same as HideLoading.
	/// </summary>
	private void HideLoadingOnError()
	{
		loadingPictureBox.Visible = false;
	}
	#endregion
}
