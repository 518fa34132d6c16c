/*
 * Shows one Outlook MAPI message in a fixed-size window. The constructor fills the header labels,
 * turns the message into a mail message through an interpreter chosen by its message class, writes
 * the linked resources into the HTML body as base64 text, sanitizes that HTML into the embedded
 * browser, and lists the attachments with icons. The attachments field and the attachments list
 * view are filled in the same order, so an item's index in the view selects the matching
 * attachment to save. The licence state is read once at construction into isDemo. Every save or
 * migrate handler checks isDemo first and shows a message instead of acting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Aspose.Email.Outlook;
using Ganss.Xss;
using TreeksLicensingLibrary2.EasyIntegration;

namespace BralaRex
{
	public sealed class MailViewerForm : Form
	{
		/// <summary>
		/// Replaced by the constructor's argument. The migrate and save-all handlers read it later.
		/// </summary>
		private MapiMessage message = new MapiMessage();

		/// <summary>
		/// Kept parallel to attachmentsListView.Items: entry i here belongs to item i there. The
		/// save handlers rely on this when they map a selected item back to its attachment.
		/// </summary>
		private List<Aspose.Email.Mail.Attachment> attachments = new List<Aspose.Email.Mail.Attachment>();

		/// <summary>
		/// Created during field initialization, before the constructor body runs. Its MyLicense is
		/// read only at the end of the constructor.
		/// </summary>
		private TLLInterface licensing = new TLLInterface(ImageResources.GetBinaryResource(), StringDecoder.GetString(-704588240));

		/// <summary>
		/// Starts true, and is set from the licence at the end of the constructor. The four action
		/// handlers return early with a message while it is true.
		/// </summary>
		private bool isDemo = true;

		private ListView headerListView;

		private TabPage attachmentsTabPage;

		private ListView attachmentsListView;

		private ContextMenuStrip attachmentsContextMenu;

		private ToolStripMenuItem saveAttachmentMenuItem;

		private ImageList fileIconImageList;

		private SaveFileDialog saveFileDialog;

		private WebBrowser bodyWebBrowser;

		private TabControl mailTabControl;

		private TabPage messageTabPage;

		private Panel detailsPanel;

		private Label fromLabel;

		private Label bccLabel;

		private Label toLabel;

		private Label ccLabel;

		private ToolStrip toolStrip;

		private ToolStripButton migrateButton;

		private ToolStripSeparator toolStripSeparator;

		private ToolStripButton saveAllAttachmentsButton;

		private Panel headerPanel;

		private Label detailsLabel;

		private Label attachmentsLabel;

		private Label subjectLabel;

		private Label dateLabel;

		private PictureBox pictureBox;

		private FolderBrowserDialog folderBrowserDialog;

		private LinkLabel websiteLinkLabel;

		/// <summary>
		/// Owns the components created with it, such as the context menu and the image list.
		/// Dispose releases them.
		/// </summary>
		private IContainer components = null;

		public MailViewerForm(MapiMessage mapiMessage)
		{
			// Must run first, because the labels, browser and list view used below are created
			// here and are null before it.
			this.InitializeComponent();
			// Each header label gets a fixed prefix from the string table followed by the message
			// value, replacing the placeholder text set by the designer.
			this.dateLabel.Text = mapiMessage.DeliveryTime.ToLongDateString() + StringDecoder.GetString(-704589442) + mapiMessage.DeliveryTime.ToLongTimeString();
			this.fromLabel.Text = StringDecoder.GetString(-704589466) + mapiMessage.SenderName;
			this.toLabel.Text = StringDecoder.GetString(-704589484) + mapiMessage.DisplayTo;
			this.ccLabel.Text = StringDecoder.GetString(-704589480) + mapiMessage.DisplayCc;
			this.bccLabel.Text = StringDecoder.GetString(-704589492) + mapiMessage.DisplayBcc;
			this.subjectLabel.Text = StringDecoder.GetString(-704589391) + mapiMessage.Subject;
			this.message = mapiMessage;
			// The interpreted mailMessage, not mapiMessage, supplies the linked resources and the
			// attachment list shown in the view.
			MailMessageInterpretor intepretor = MailMessageInterpretorFactory.Instance.GetIntepretor(mapiMessage.MessageClass);
			Aspose.Email.Mail.MailMessage mailMessage = intepretor.Interpret(mapiMessage);
			string text = mapiMessage.BodyHtml;
			string val = string.Empty;
			// For each linked resource, every occurrence of a fixed prefix joined to its ContentId
			// is replaced with a string built from its media type and base64 content. The HTML
			// then holds the data itself rather than an id reference.
			foreach (Aspose.Email.Mail.LinkedResource current in mailMessage.LinkedResources)
			{
				// ToBase64 reads from the stream's current position to its end, so a stream that
				// has already been read yields an empty string.
				val = this.ToBase64(current.ContentStream);
				text = text.Replace(StringDecoder.GetString(-704589406) + current.ContentId, StringDecoder.GetString(-704589419) + current.ContentType.MediaType + StringDecoder.GetString(-704589415) + val + StringDecoder.GetString(-704589432));
			}
			// One more fixed replacement is applied to the whole body, after all the resources
			// have been inlined.
			text = text.Replace(StringDecoder.GetString(-704589328), StringDecoder.GetString(-704589337));
			// The sender's HTML is shown without scripts and other active content; the inline images
			// made above and style sheets stay.
			HtmlSanitizer sanitizer = new HtmlSanitizer();
			// Without the data scheme, the sanitizer would strip the inlined resources built in
			// the loop above.
			sanitizer.AllowedSchemes.Add("data");
			sanitizer.AllowedTags.Add("style");
			// SanitizeDocument processes a whole document, so the html, head and body structure of
			// the body is kept.
			this.bodyWebBrowser.DocumentText = sanitizer.SanitizeDocument(text);
			if (mailMessage.Attachments.Count > 0)
			{
				this.attachmentsLabel.Visible = true;
				// Clearing first keeps the list aligned with the view, because LoadAttachments
				// appends to both.
				this.attachments.Clear();
				this.LoadAttachments(mailMessage);
			}
			// A missing licence is treated the same as a demo licence.
			if (this.licensing.MyLicense == null || this.licensing.MyLicense.IsDemo)
			{
				this.isDemo = true;
			}
			else
			{
				this.isDemo = false;
			}
		}

		/// <summary>
		/// Copies the rest of the stream into memory and encodes it; the stream is neither rewound
		/// nor disposed. For example, 3 bytes encode to 4 characters and 4 bytes to 8, including
		/// padding.
		/// </summary>
		public string ToBase64(Stream stream)
		{
			byte[] array;
			using (MemoryStream memoryStream = new MemoryStream())
			{
				stream.CopyTo(memoryStream);
				array = memoryStream.ToArray();
			}
			return Convert.ToBase64String(array);
		}

		/// <summary>
		/// Appends each attachment to the list and one item to the view, in the same order. The
		/// icon index comes from comparing the extension against fixed strings, and indices 0 to 15
		/// follow the key order set on fileIconImageList in InitializeComponent. The == tests are
		/// exact and case-sensitive. Path.GetExtension includes the leading dot and gives an empty
		/// string for a name without one.
		/// </summary>
		private void LoadAttachments(Aspose.Email.Mail.MailMessage mailMessage)
		{
			if (mailMessage.Attachments.Count > 0)
			{
				foreach (Aspose.Email.Mail.Attachment current in mailMessage.Attachments)
				{
					this.attachments.Add(current);
					ListViewItem listViewItem = new ListViewItem();
					string extension = Path.GetExtension(current.Name);
					listViewItem.Text = current.Name;
					if (extension == StringDecoder.GetString(-704586202))
					{
						listViewItem.ImageIndex = 0;
					}
					else
					{
						if (extension == StringDecoder.GetString(-704586199))
						{
							listViewItem.ImageIndex = 1;
						}
						else
						{
							if (extension == StringDecoder.GetString(-704586212))
							{
								listViewItem.ImageIndex = 2;
							}
							else
							{
								if (extension == StringDecoder.GetString(-704586233) || extension == StringDecoder.GetString(-704586229))
								{
									listViewItem.ImageIndex = 3;
								}
								else
								{
									if (extension == StringDecoder.GetString(-704586114) || extension == StringDecoder.GetString(-704586143) || extension == StringDecoder.GetString(-704586156) || extension == StringDecoder.GetString(-704586152) || extension == StringDecoder.GetString(-704586173) || extension == StringDecoder.GetString(-704586057) || extension == StringDecoder.GetString(-704586054) || extension == StringDecoder.GetString(-704586067))
									{
										listViewItem.ImageIndex = 4;
									}
									else
									{
										if (extension == StringDecoder.GetString(-704586096) || extension == StringDecoder.GetString(-704586085) || extension == StringDecoder.GetString(-704586098) || extension == StringDecoder.GetString(-704585999))
										{
											listViewItem.ImageIndex = 5;
										}
										else
										{
											if (extension == StringDecoder.GetString(-704586012) || extension == StringDecoder.GetString(-704586008) || extension == StringDecoder.GetString(-704586029) || extension == StringDecoder.GetString(-704586042) || extension == StringDecoder.GetString(-704586039) || extension == StringDecoder.GetString(-704585924) || extension == StringDecoder.GetString(-704586012))
											{
												listViewItem.ImageIndex = 6;
											}
											else
											{
												if (extension == StringDecoder.GetString(-704585946) || extension == StringDecoder.GetString(-704585943))
												{
													listViewItem.ImageIndex = 7;
												}
												else
												{
													if (extension == StringDecoder.GetString(-704585955) || extension == StringDecoder.GetString(-704585984))
													{
														listViewItem.ImageIndex = 8;
													}
													else
													{
														if (extension == StringDecoder.GetString(-704585868) || extension == StringDecoder.GetString(-704585857) || extension == StringDecoder.GetString(-704585885) || extension == StringDecoder.GetString(-704585898))
														{
															listViewItem.ImageIndex = 9;
														}
														else
														{
															// This is a prefix test rather than an exact match.
															// Because it comes after the exact tests above,
															// those tests win for any extension they cover.
															if (extension.StartsWith(StringDecoder.GetString(-704585896)))
															{
																listViewItem.ImageIndex = 10;
															}
															else
															{
																if (extension == StringDecoder.GetString(-704585917) || extension == StringDecoder.GetString(-704585802) || extension == StringDecoder.GetString(-704585799) || extension == StringDecoder.GetString(-704585812))
																{
																	listViewItem.ImageIndex = 11;
																}
																else
																{
																	if (extension == StringDecoder.GetString(-704585833))
																	{
																		listViewItem.ImageIndex = 12;
																	}
																	else
																	{
																		if (extension == StringDecoder.GetString(-704585830) || extension == StringDecoder.GetString(-704585843) || extension == StringDecoder.GetString(-704585737))
																		{
																			listViewItem.ImageIndex = 13;
																		}
																		else
																		{
																			if (extension == StringDecoder.GetString(-704585734))
																			{
																				listViewItem.ImageIndex = 14;
																			}
																			else
																			{
																				// This is the fallback for every unmatched
																				// extension, including an empty one.
																				listViewItem.ImageIndex = 15;
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
					this.attachmentsListView.Items.Add(listViewItem);
				}
			}
		}

		/// <summary>
		/// Switches to tab 0, which hosts the details panel, so the toggle is visible. The panel
		/// starts hidden.
		/// </summary>
		private void DetailsLabel_Click(object sender, EventArgs e)
		{
			this.mailTabControl.SelectTab(0);
			if (!this.detailsPanel.Visible)
			{
				this.detailsPanel.Visible = true;
				return;
			}
			this.detailsPanel.Visible = false;
		}

		/// <summary>
		/// Tab indices follow the order in which InitializeComponent adds the pages: message first,
		/// then attachments. A click on this label toggles between the two.
		/// </summary>
		private void AttachmentsLabel_Click(object sender, EventArgs e)
		{
			if (this.mailTabControl.SelectedTab != this.mailTabControl.TabPages[1])
			{
				this.mailTabControl.SelectedTab = this.mailTabControl.TabPages[1];
				return;
			}
			this.mailTabControl.SelectedTab = this.mailTabControl.TabPages[0];
		}

		/// <summary>
		/// The demo check comes before anything else, so nothing is saved in demo mode even with a
		/// selection.
		/// </summary>
		private void AttachmentsListView_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (this.isDemo)
			{
				MessageBox.Show(StringDecoder.GetString(-704577761), StringDecoder.GetString(-704586614), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			if (this.attachmentsListView.SelectedItems.Count > 0)
			{
				// The index of the selected item in the view picks the attachment from the
				// parallel list.
				Aspose.Email.Mail.Attachment attachment = this.attachments[this.attachmentsListView.Items.IndexOf(this.attachmentsListView.SelectedItems[0])];
				string text = StringDecoder.GetString(-704586599) + Path.GetExtension(attachment.Name);
				this.saveFileDialog.Filter = text + StringDecoder.GetString(-704586623) + text;
				// Path.GetFileName drops any directory part that the attachment name carries.
				this.saveFileDialog.FileName = Path.GetFileName(attachment.Name);
				if (this.saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					// If the chosen file already exists, GetUniqueFileName picks a numbered name
					// beside it, so the existing file is left in place.
					attachment.Save(this.GetUniqueFileName(this.saveFileDialog.FileName, string.Empty));
					return;
				}
			}
			else
			{
				MessageBox.Show(StringDecoder.GetString(-704589353), StringDecoder.GetString(-704586614), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Context-menu twin of the double-click handler, with the same checks and the same save
		/// path.
		/// </summary>
		private void SaveAttachmentMenuItem_Click(object sender, EventArgs e)
		{
			if (this.isDemo)
			{
				MessageBox.Show(StringDecoder.GetString(-704577761), StringDecoder.GetString(-704586614), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			if (this.attachmentsListView.SelectedItems.Count > 0)
			{
				Aspose.Email.Mail.Attachment attachment = this.attachments[this.attachmentsListView.Items.IndexOf(this.attachmentsListView.SelectedItems[0])];
				string text = StringDecoder.GetString(-704586599) + Path.GetExtension(attachment.Name);
				this.saveFileDialog.Filter = text + StringDecoder.GetString(-704586623) + text;
				this.saveFileDialog.FileName = Path.GetFileName(attachment.Name);
				if (this.saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					attachment.Save(this.GetUniqueFileName(this.saveFileDialog.FileName, string.Empty));
					return;
				}
			}
			else
			{
				MessageBox.Show(StringDecoder.GetString(-704589353), StringDecoder.GetString(-704586614), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void MigrateButton_Click(object sender, EventArgs e)
		{
			if (this.isDemo)
			{
				MessageBox.Show(StringDecoder.GetString(-704577761), StringDecoder.GetString(-704586614), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			List<MapiMessage> list = new List<MapiMessage>();
			list.Add(this.message);
			// isDemo is false here, because demo mode returned above. The list holds only this one
			// message.
			MessageListForm messageListForm = new MessageListForm(list, this.isDemo);
			messageListForm.ShowDialog();
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed
			// explicitly.
			messageListForm.Dispose();
		}

		private void SaveAllAttachmentsButton_Click(object sender, EventArgs e)
		{
			if (this.isDemo)
			{
				MessageBox.Show(StringDecoder.GetString(-704577761), StringDecoder.GetString(-704586614), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			try
			{
				// Nothing happens when the dialog is cancelled or the MAPI message has no
				// attachments. This handler uses the MAPI attachments, not the interpreted list
				// shown in the view.
				if (this.folderBrowserDialog.ShowDialog() == DialogResult.OK && this.message.Attachments.Count > 0)
				{
					string subjectFolder = MailViewerForm.ToFileName(this.message.Subject);
					Directory.CreateDirectory(this.folderBrowserDialog.SelectedPath + StringDecoder.GetString(-704586494));
					// The sub-folder name comes from the subject after ToFileName. An empty
					// subject passes through unchanged.
					Directory.CreateDirectory(this.folderBrowserDialog.SelectedPath + StringDecoder.GetString(-704586372) + subjectFolder + StringDecoder.GetString(-704586385));
					foreach (MapiAttachment mapiAttachment in this.message.Attachments)
					{
						// Attachment names also go through ToFileName, but existing files are not
						// checked here as they are for single saves.
						mapiAttachment.Save(this.folderBrowserDialog.SelectedPath + StringDecoder.GetString(-704586372) + subjectFolder + StringDecoder.GetString(-704586406) + MailViewerForm.ToFileName(mapiAttachment.FileName));
					}
					MessageBox.Show(StringDecoder.GetString(-704586282));
				}
			}
			catch (Exception exception)
			{
				// Any failure ends the loop with an error box. Files written before the failure
				// remain.
				MessageBox.Show(exception.Message, StringDecoder.GetString(-704586614), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Replaces every character that is invalid in a file name with '_'. If only dots and
		/// spaces remain, the dots are also replaced, so ".." becomes "__" and " . " becomes " _ ".
		/// Null or empty input is returned as given.
		/// </summary>
		private static string ToFileName(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				return name;
			}
			foreach (char c in Path.GetInvalidFileNameChars())
			{
				name = name.Replace(c, '_');
			}
			if (name.Trim('.', ' ').Length == 0)
			{
				name = name.Replace('.', '_');
			}
			return name;
		}

		private void WebsiteLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Process.Start hands the fixed string from the string table to the shell.
			Process.Start(StringDecoder.GetString(-704587146));
		}

		/// <summary>
		/// Returns path unchanged when no file exists there. Otherwise it rebuilds the name from
		/// the directory, the base name and the extension, counting upward until File.Exists is
		/// false. A non-empty extension argument replaces the path's own extension. Both callers
		/// pass an empty string, so the path's extension is kept.
		/// </summary>
		private string GetUniqueFileName(string path, string extension)
		{
			if (File.Exists(path))
			{
				string directoryName = Path.GetDirectoryName(path);
				string text = Path.GetFileNameWithoutExtension(path);
				string text2 = string.Empty;
				if (extension == string.Empty)
				{
					text2 = Path.GetExtension(path);
				}
				else
				{
					text2 = extension;
				}
				int num = 0;
				Regex regex = new Regex(StringDecoder.GetString(-704587132));
				Match match = regex.Match(text);
				// This is the fourth format argument. It keeps this fixed string when the name had
				// no counter and is set to empty when one was found.
				string text3 = StringDecoder.GetString(-704589442);
				// When the base name matches the regex, the captured group is parsed as the
				// starting counter and that marked part is removed. A match on 3 makes the first
				// candidate 4; with no match the first candidate is 1.
				if (match.Success)
				{
					text3 = string.Empty;
					string value = match.Groups[1].Captures[0].Value;
					num = int.Parse(value);
					text = text.Replace(StringDecoder.GetString(-704587024) + value + StringDecoder.GetString(-704589516), string.Empty);
				}
				bool flag;
				do
				{
					num++;
					path = Path.Combine(directoryName, string.Format(StringDecoder.GetString(-704587016), new object[]
					{
						text,
						num,
						text2,
						text3
					}));
					flag = File.Exists(path);
				}
				while (flag);
			}
			return path;
		}

		/// <summary>
		/// The components container holds non-control components. Child controls are disposed
		/// through base.Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout code. Equal minimum and maximum sizes fix the window at 888 by 545, and
		/// this method also wires every event handler used above.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(MailViewerForm));
			this.headerListView = new ListView();
			this.attachmentsTabPage = new TabPage();
			this.attachmentsListView = new ListView();
			this.attachmentsContextMenu = new ContextMenuStrip(this.components);
			this.saveAttachmentMenuItem = new ToolStripMenuItem();
			this.fileIconImageList = new ImageList(this.components);
			this.saveFileDialog = new SaveFileDialog();
			this.bodyWebBrowser = new WebBrowser();
			this.mailTabControl = new TabControl();
			this.messageTabPage = new TabPage();
			this.detailsPanel = new Panel();
			this.fromLabel = new Label();
			this.bccLabel = new Label();
			this.toLabel = new Label();
			this.ccLabel = new Label();
			this.toolStrip = new ToolStrip();
			this.migrateButton = new ToolStripButton();
			this.toolStripSeparator = new ToolStripSeparator();
			this.saveAllAttachmentsButton = new ToolStripButton();
			this.headerPanel = new Panel();
			this.detailsLabel = new Label();
			this.attachmentsLabel = new Label();
			this.subjectLabel = new Label();
			this.dateLabel = new Label();
			this.pictureBox = new PictureBox();
			this.folderBrowserDialog = new FolderBrowserDialog();
			this.websiteLinkLabel = new LinkLabel();
			this.attachmentsTabPage.SuspendLayout();
			this.attachmentsContextMenu.SuspendLayout();
			this.mailTabControl.SuspendLayout();
			this.messageTabPage.SuspendLayout();
			this.detailsPanel.SuspendLayout();
			this.toolStrip.SuspendLayout();
			this.headerPanel.SuspendLayout();
			((ISupportInitialize)this.pictureBox).BeginInit();
			base.SuspendLayout();
			this.headerListView.BackColor = Color.White;
			this.headerListView.BorderStyle = BorderStyle.None;
			this.headerListView.Dock = DockStyle.Fill;
			this.headerListView.Location = new Point(0, 0);
			this.headerListView.MultiSelect = false;
			this.headerListView.Name = StringDecoder.GetString(-704590185);
			this.headerListView.Size = new Size(872, 141);
			this.headerListView.TabIndex = 15;
			this.headerListView.UseCompatibleStateImageBehavior = false;
			this.attachmentsTabPage.Controls.Add(this.attachmentsListView);
			this.attachmentsTabPage.Location = new Point(24, 4);
			this.attachmentsTabPage.Name = StringDecoder.GetString(-704577694);
			this.attachmentsTabPage.Size = new Size(844, 357);
			this.attachmentsTabPage.TabIndex = 6;
			this.attachmentsTabPage.Text = StringDecoder.GetString(-704577694);
			this.attachmentsTabPage.UseVisualStyleBackColor = true;
			this.attachmentsListView.BorderStyle = BorderStyle.None;
			this.attachmentsListView.ContextMenuStrip = this.attachmentsContextMenu;
			this.attachmentsListView.Dock = DockStyle.Fill;
			this.attachmentsListView.LargeImageList = this.fileIconImageList;
			this.attachmentsListView.Location = new Point(0, 0);
			this.attachmentsListView.Name = StringDecoder.GetString(-704577709);
			this.attachmentsListView.Size = new Size(844, 357);
			this.attachmentsListView.SmallImageList = this.fileIconImageList;
			this.attachmentsListView.TabIndex = 0;
			this.attachmentsListView.UseCompatibleStateImageBehavior = false;
			this.attachmentsListView.MouseDoubleClick += new MouseEventHandler(this.AttachmentsListView_MouseDoubleClick);
			this.attachmentsContextMenu.Items.AddRange(new ToolStripItem[]
			{
				this.saveAttachmentMenuItem
			});
			this.attachmentsContextMenu.Name = StringDecoder.GetString(-704592403);
			this.attachmentsContextMenu.RenderMode = ToolStripRenderMode.Professional;
			this.attachmentsContextMenu.Size = new Size(115, 26);
			this.attachmentsContextMenu.Text = StringDecoder.GetString(-704592446);
			this.saveAttachmentMenuItem.Image = ImageResources.GetImage091();
			this.saveAttachmentMenuItem.Name = StringDecoder.GetString(-704577720);
			this.saveAttachmentMenuItem.Size = new Size(114, 22);
			this.saveAttachmentMenuItem.Text = StringDecoder.GetString(-704593385);
			this.saveAttachmentMenuItem.Click += new EventHandler(this.SaveAttachmentMenuItem_Click);
			this.fileIconImageList.ImageStream = (ImageListStreamer)componentResourceManager.GetObject(StringDecoder.GetString(-704590199));
			this.fileIconImageList.TransparentColor = Color.Transparent;
			this.fileIconImageList.Images.SetKeyName(0, StringDecoder.GetString(-704592310));
			this.fileIconImageList.Images.SetKeyName(1, StringDecoder.GetString(-704592199));
			this.fileIconImageList.Images.SetKeyName(2, StringDecoder.GetString(-704592209));
			this.fileIconImageList.Images.SetKeyName(3, StringDecoder.GetString(-704592227));
			this.fileIconImageList.Images.SetKeyName(4, StringDecoder.GetString(-704592244));
			this.fileIconImageList.Images.SetKeyName(5, StringDecoder.GetString(-704592132));
			this.fileIconImageList.Images.SetKeyName(6, StringDecoder.GetString(-704592158));
			this.fileIconImageList.Images.SetKeyName(7, StringDecoder.GetString(-704592173));
			this.fileIconImageList.Images.SetKeyName(8, StringDecoder.GetString(-704592190));
			this.fileIconImageList.Images.SetKeyName(9, StringDecoder.GetString(-704592078));
			this.fileIconImageList.Images.SetKeyName(10, StringDecoder.GetString(-704592081));
			this.fileIconImageList.Images.SetKeyName(11, StringDecoder.GetString(-704592104));
			this.fileIconImageList.Images.SetKeyName(12, StringDecoder.GetString(-704592118));
			this.fileIconImageList.Images.SetKeyName(13, StringDecoder.GetString(-704592008));
			this.fileIconImageList.Images.SetKeyName(14, StringDecoder.GetString(-704592021));
			this.fileIconImageList.Images.SetKeyName(15, StringDecoder.GetString(-704592039));
			this.bodyWebBrowser.Dock = DockStyle.Fill;
			this.bodyWebBrowser.Location = new Point(3, 3);
			this.bodyWebBrowser.MinimumSize = new Size(20, 20);
			this.bodyWebBrowser.Name = StringDecoder.GetString(-704590332);
			this.bodyWebBrowser.Size = new Size(838, 351);
			this.bodyWebBrowser.TabIndex = 0;
			this.mailTabControl.Alignment = TabAlignment.Left;
			this.mailTabControl.Controls.Add(this.messageTabPage);
			this.mailTabControl.Controls.Add(this.attachmentsTabPage);
			this.mailTabControl.Dock = DockStyle.Bottom;
			this.mailTabControl.Font = new Font(StringDecoder.GetString(-704588220), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.mailTabControl.HotTrack = true;
			this.mailTabControl.Location = new Point(0, 141);
			this.mailTabControl.Multiline = true;
			this.mailTabControl.Name = StringDecoder.GetString(-704593533);
			this.mailTabControl.SelectedIndex = 0;
			this.mailTabControl.ShowToolTips = true;
			this.mailTabControl.Size = new Size(872, 365);
			this.mailTabControl.SizeMode = TabSizeMode.FillToRight;
			this.mailTabControl.TabIndex = 14;
			this.messageTabPage.Controls.Add(this.detailsPanel);
			this.messageTabPage.Controls.Add(this.bodyWebBrowser);
			this.messageTabPage.ImageIndex = 2;
			this.messageTabPage.Location = new Point(24, 4);
			this.messageTabPage.Name = StringDecoder.GetString(-704577627);
			this.messageTabPage.Padding = new Padding(3);
			this.messageTabPage.Size = new Size(844, 357);
			this.messageTabPage.TabIndex = 0;
			this.messageTabPage.Text = StringDecoder.GetString(-704577627);
			this.messageTabPage.UseVisualStyleBackColor = true;
			this.detailsPanel.BackColor = Color.WhiteSmoke;
			this.detailsPanel.BorderStyle = BorderStyle.FixedSingle;
			this.detailsPanel.Controls.Add(this.fromLabel);
			this.detailsPanel.Controls.Add(this.bccLabel);
			this.detailsPanel.Controls.Add(this.toLabel);
			this.detailsPanel.Controls.Add(this.ccLabel);
			this.detailsPanel.Location = new Point(80, 3);
			this.detailsPanel.Name = StringDecoder.GetString(-704593438);
			this.detailsPanel.Size = new Size(572, 90);
			this.detailsPanel.TabIndex = 5;
			this.detailsPanel.Visible = false;
			this.fromLabel.AutoSize = true;
			this.fromLabel.Location = new Point(7, 5);
			this.fromLabel.Name = StringDecoder.GetString(-704593454);
			this.fromLabel.Size = new Size(55, 15);
			this.fromLabel.TabIndex = 1;
			this.fromLabel.Text = StringDecoder.GetString(-704593470);
			this.bccLabel.AutoSize = true;
			this.bccLabel.Location = new Point(7, 67);
			this.bccLabel.Name = StringDecoder.GetString(-704590287);
			this.bccLabel.Size = new Size(36, 15);
			this.bccLabel.TabIndex = 1;
			this.bccLabel.Text = StringDecoder.GetString(-704589492);
			this.toLabel.AutoSize = true;
			this.toLabel.Location = new Point(7, 24);
			this.toLabel.Name = StringDecoder.GetString(-704590304);
			this.toLabel.Size = new Size(32, 15);
			this.toLabel.TabIndex = 1;
			this.toLabel.Text = StringDecoder.GetString(-704589484);
			this.ccLabel.AutoSize = true;
			this.ccLabel.Location = new Point(7, 45);
			this.ccLabel.Name = StringDecoder.GetString(-704590314);
			this.ccLabel.Size = new Size(30, 15);
			this.ccLabel.TabIndex = 1;
			this.ccLabel.Text = StringDecoder.GetString(-704589480);
			this.toolStrip.ImageScalingSize = new Size(25, 25);
			this.toolStrip.Items.AddRange(new ToolStripItem[]
			{
				this.migrateButton,
				this.toolStripSeparator,
				this.saveAllAttachmentsButton
			});
			this.toolStrip.Location = new Point(0, 0);
			this.toolStrip.Name = StringDecoder.GetString(-704591995);
			this.toolStrip.Size = new Size(872, 32);
			this.toolStrip.TabIndex = 16;
			this.toolStrip.Text = StringDecoder.GetString(-704591887);
			this.migrateButton.Image = ImageResources.GetImage091();
			this.migrateButton.ImageTransparentColor = Color.Magenta;
			this.migrateButton.Name = StringDecoder.GetString(-704577623);
			this.migrateButton.Size = new Size(109, 29);
			this.migrateButton.Text = StringDecoder.GetString(-704577658);
			this.migrateButton.Click += new EventHandler(this.MigrateButton_Click);
			this.toolStripSeparator.Name = StringDecoder.GetString(-704592830);
			this.toolStripSeparator.Size = new Size(6, 32);
			this.saveAllAttachmentsButton.Image = ImageResources.GetImage087();
			this.saveAllAttachmentsButton.ImageTransparentColor = Color.Magenta;
			this.saveAllAttachmentsButton.Name = StringDecoder.GetString(-704577551);
			this.saveAllAttachmentsButton.Size = new Size(148, 29);
			this.saveAllAttachmentsButton.Text = StringDecoder.GetString(-704577558);
			this.saveAllAttachmentsButton.Click += new EventHandler(this.SaveAllAttachmentsButton_Click);
			this.headerPanel.BackColor = Color.WhiteSmoke;
			this.headerPanel.Controls.Add(this.detailsLabel);
			this.headerPanel.Controls.Add(this.attachmentsLabel);
			this.headerPanel.Controls.Add(this.subjectLabel);
			this.headerPanel.Controls.Add(this.dateLabel);
			this.headerPanel.Controls.Add(this.pictureBox);
			this.headerPanel.Dock = DockStyle.Top;
			this.headerPanel.Font = new Font(StringDecoder.GetString(-704588220), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.headerPanel.Location = new Point(0, 32);
			this.headerPanel.Name = StringDecoder.GetString(-704593624);
			this.headerPanel.Size = new Size(872, 114);
			this.headerPanel.TabIndex = 17;
			this.detailsLabel.AutoSize = true;
			this.detailsLabel.ForeColor = Color.Blue;
			this.detailsLabel.Image = ImageResources.GetImage028();
			this.detailsLabel.ImageAlign = ContentAlignment.MiddleLeft;
			this.detailsLabel.Location = new Point(102, 93);
			this.detailsLabel.Name = StringDecoder.GetString(-704593559);
			this.detailsLabel.Size = new Size(72, 15);
			this.detailsLabel.TabIndex = 5;
			this.detailsLabel.Text = StringDecoder.GetString(-704593575);
			this.detailsLabel.TextAlign = ContentAlignment.MiddleRight;
			this.detailsLabel.Click += new EventHandler(this.DetailsLabel_Click);
			this.attachmentsLabel.AutoSize = true;
			this.attachmentsLabel.ForeColor = Color.Blue;
			this.attachmentsLabel.Image = ImageResources.GetImage007();
			this.attachmentsLabel.ImageAlign = ContentAlignment.MiddleLeft;
			this.attachmentsLabel.Location = new Point(769, 18);
			this.attachmentsLabel.Name = StringDecoder.GetString(-704593638);
			this.attachmentsLabel.Size = new Size(92, 15);
			this.attachmentsLabel.TabIndex = 4;
			this.attachmentsLabel.Text = StringDecoder.GetString(-704593551);
			this.attachmentsLabel.TextAlign = ContentAlignment.MiddleRight;
			this.attachmentsLabel.Click += new EventHandler(this.AttachmentsLabel_Click);
			this.subjectLabel.AutoSize = true;
			this.subjectLabel.Font = new Font(StringDecoder.GetString(-704588220), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.subjectLabel.Location = new Point(102, 59);
			this.subjectLabel.Name = StringDecoder.GetString(-704593488);
			this.subjectLabel.Size = new Size(70, 15);
			this.subjectLabel.TabIndex = 3;
			this.subjectLabel.Text = StringDecoder.GetString(-704589391);
			this.dateLabel.AutoSize = true;
			this.dateLabel.Location = new Point(102, 26);
			this.dateLabel.Name = StringDecoder.GetString(-704593501);
			this.dateLabel.Size = new Size(64, 15);
			this.dateLabel.TabIndex = 2;
			this.dateLabel.Text = StringDecoder.GetString(-704593517);
			this.pictureBox.Image = ImageResources.GetImage083();
			this.pictureBox.Location = new Point(14, 14);
			this.pictureBox.Name = StringDecoder.GetString(-704588182);
			this.pictureBox.Size = new Size(82, 82);
			this.pictureBox.TabIndex = 0;
			this.pictureBox.TabStop = false;
			this.websiteLinkLabel.ActiveLinkColor = Color.Transparent;
			this.websiteLinkLabel.AutoSize = true;
			this.websiteLinkLabel.Font = new Font(StringDecoder.GetString(-704588220), 20.25f);
			this.websiteLinkLabel.Image = (Image)componentResourceManager.GetObject(StringDecoder.GetString(-704590101));
			this.websiteLinkLabel.LinkColor = Color.WhiteSmoke;
			this.websiteLinkLabel.Location = new Point(716, 1);
			this.websiteLinkLabel.Name = StringDecoder.GetString(-704590136);
			this.websiteLinkLabel.Size = new Size(154, 31);
			this.websiteLinkLabel.TabIndex = 18;
			this.websiteLinkLabel.TabStop = true;
			this.websiteLinkLabel.Text = StringDecoder.GetString(-704590041);
			this.websiteLinkLabel.VisitedLinkColor = Color.Transparent;
			this.websiteLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.WebsiteLinkLabel_LinkClicked);
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(872, 506);
			base.Controls.Add(this.websiteLinkLabel);
			base.Controls.Add(this.headerPanel);
			base.Controls.Add(this.toolStrip);
			base.Controls.Add(this.headerListView);
			base.Controls.Add(this.mailTabControl);
			base.Icon = (Icon)componentResourceManager.GetObject(StringDecoder.GetString(-704588643));
			base.MaximizeBox = false;
			base.MaximumSize = new Size(888, 545);
			base.MinimizeBox = false;
			base.MinimumSize = new Size(888, 545);
			base.Name = StringDecoder.GetString(-704593409);
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = StringDecoder.GetString(-704593409);
			this.attachmentsTabPage.ResumeLayout(false);
			this.attachmentsContextMenu.ResumeLayout(false);
			this.mailTabControl.ResumeLayout(false);
			this.messageTabPage.ResumeLayout(false);
			this.detailsPanel.ResumeLayout(false);
			this.detailsPanel.PerformLayout();
			this.toolStrip.ResumeLayout(false);
			this.toolStrip.PerformLayout();
			this.headerPanel.ResumeLayout(false);
			this.headerPanel.PerformLayout();
			((ISupportInitialize)this.pictureBox).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
