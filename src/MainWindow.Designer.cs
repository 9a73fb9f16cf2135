namespace PSTConverterWizard
{
    public partial class MainWindow
    {
        private System.ComponentModel.IContainer cb64847aae17ba1e9fdec800097a931cd;

        private void InitializeComponent()
        {
            this.cb64847aae17ba1e9fdec800097a931cd = new System.ComponentModel.Container();
            this.ca33b33dcc0ff199158564cbf5962f625 = new System.Windows.Forms.TabControl();
            this.tabPageWizard = new System.Windows.Forms.TabPage();
            this.c99206758af37012de77f9bf5960a76af = new System.Windows.Forms.TabPage();
            this.c277a7352c926157ef9d7c6ce65280ba9 = new System.Windows.Forms.TabPage();
            this.c2a3af7f3107a3a2b0d846841bf7233e6 = new System.Windows.Forms.Label();
            this.cea3805415f78844d16d1cc984d02fa1d = new System.Windows.Forms.Label();
            this.c4a488f1041cac4d5aee2cf1edc8c84db = new System.Windows.Forms.Label();
            this.c63e1edef719faf52471ad8a06ac2d58b = new System.Windows.Forms.Panel();
            this.caaa1054856862ecbd157da903c013e52 = new System.Windows.Forms.ComboBox();
            this.c5bfbcec39473bc401b30709e74890c74 = new System.Windows.Forms.Label();
            this.c3b2980338e05470c51fcf34350baa74b = new System.Windows.Forms.TextBox();
            this.cd669e9d21fa1270308f57aaff1ea9475 = new System.Windows.Forms.Button();
            this.c3763abeef054ef5ec40dbed57224a843 = new System.Windows.Forms.TreeView();
            this.c0c8e2c56b3f38173d359ed5a9a1fdfe4 = new System.Windows.Forms.Label();
            this.c3193771698354aedce390e243365e5a6 = new System.Windows.Forms.Label();
            this.c325947b76e9c93e25bbeaaec8531638c = new System.Windows.Forms.Panel();
            this.progressMigration = new System.Windows.Forms.ProgressBar();
            this.c6c78402c420d470392480eece1ccf05f = new System.Windows.Forms.Panel();
            this.detachedPSTLabel = new System.Windows.Forms.Label();
            this.cf3e037d4a9c786809e0d1428e98e61cf = new System.Windows.Forms.TextBox();
            this.c671cf3a8f3f33097de8d1e75fffbb0b1 = new System.Windows.Forms.Button();
            this.exchangeTargetLocation = new System.Windows.Forms.Label();
            this.archivepath = new System.Windows.Forms.Label();
            this.selectBtn = new System.Windows.Forms.Button();
            this.exchangePSTArea = new System.Windows.Forms.Panel();
            this.lblAccountName = new System.Windows.Forms.Label();
            this.c176e0f24c58dbba818dbef24f3d9d694 = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.c72918abdd38c93657c75cb4dc036a431 = new System.Windows.Forms.TextBox();
            this.lblServer = new System.Windows.Forms.Label();
            this.c66ad8e5a0a735227e2eda964d03ba4c2 = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.cd993666c3b2dd744839a0050545051f7 = new System.Windows.Forms.TextBox();
            this.ca683ecb804a47b72158aa5c087227c61 = new System.Windows.Forms.CheckBox();
            this.lblExportOption = new System.Windows.Forms.Label();
            this.ce6e4403292ee9e5cdeeed454e9dcc6ef = new System.Windows.Forms.ComboBox();
            this.c12148cb3b404e0cab7e513fb692a5c27 = new System.Windows.Forms.CheckBox();
            this.cboTimeZone = new System.Windows.Forms.ComboBox();
            this.extractionDecisionArea = new System.Windows.Forms.GroupBox();
            this.radButtonExtractBasic = new System.Windows.Forms.RadioButton();
            this.radButtonExtractFull = new System.Windows.Forms.RadioButton();
            this.LotusnotesWidget = new System.Windows.Forms.CheckBox();
            this.UnitedLayerWidget = new System.Windows.Forms.Label();
            this.DetachedOnlywidget = new System.Windows.Forms.CheckBox();
            this.ExchangePSTWidget = new System.Windows.Forms.CheckBox();
            this.GroupWiseToolWidget = new System.Windows.Forms.CheckBox();
            this.DominoWidget = new System.Windows.Forms.CheckBox();
            this.appendCheckBox = new System.Windows.Forms.CheckBox();
            this.chkAppendCSVData = new System.Windows.Forms.CheckBox();
            this.resetStatusLabel = new System.Windows.Forms.Label();
            this.exchangeSystemLabel = new System.Windows.Forms.Label();
            this.c540dd61019b0ddef77a224c5f385f728 = new System.Windows.Forms.CheckBox();
            this.raNonMultiple = new System.Windows.Forms.CheckBox();
            this.cbFilterItemTypes = new System.Windows.Forms.CheckBox();
            this.cbMails = new System.Windows.Forms.CheckBox();
            this.cbCalendars = new System.Windows.Forms.CheckBox();
            this.cbContacts = new System.Windows.Forms.CheckBox();
            this.cbLocalizedFolderNames = new System.Windows.Forms.CheckBox();
            this.cd09cd01a24d1c4fb6ff45d43fda05180 = new System.Windows.Forms.CheckBox();
            this.ccab31fa140ddc14c7d35ff411b949970 = new System.Windows.Forms.CheckBox();
            this.c8f7e4fdb409ffff3eaaea4f2963c0d0e = new System.Windows.Forms.CheckBox();
            this.c34785e5c660ce1f81af9857b4830e60e = new System.Windows.Forms.TextBox();
            this.c326b0cd66450b96570ca0314635be5a0 = new System.Windows.Forms.ComboBox();
            this.ca67e1d045e4334ab005675fa97df1fd8 = new System.Windows.Forms.Label();
            this.c037948262ecf1d70bf4ecc130c629123 = new System.Windows.Forms.ComboBox();
            this.cf837b19d2edb1c82317f7ea5284c8927 = new System.Windows.Forms.Label();
            this.linkVendorSite = new System.Windows.Forms.LinkLabel();
            this.linkHelp = new System.Windows.Forms.LinkLabel();
            this.c1979a70874b3279853fd65759a22c021 = new System.Windows.Forms.Button();
            this.c4c013573491bda221b4560974085d84a = new System.Windows.Forms.Button();
            this.ca043ded36363f1f3172821b8d2a1aa63 = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.c1f111a22c83dadd74563ddcd998ed725 = new System.Windows.Forms.SaveFileDialog();
            this.c1f554408cb832b2530e5a01c6e538d64 = new System.Windows.Forms.FolderBrowserDialog();
            this.bwMigration = new System.ComponentModel.BackgroundWorker();
            this.ca33b33dcc0ff199158564cbf5962f625.SuspendLayout();
            this.tabPageWizard.SuspendLayout();
            this.c6c78402c420d470392480eece1ccf05f.SuspendLayout();
            this.SuspendLayout();
            //
            // ca33b33dcc0ff199158564cbf5962f625 (the wizard's tabs)
            //
            this.ca33b33dcc0ff199158564cbf5962f625.Controls.Add(this.tabPageWizard);
            this.ca33b33dcc0ff199158564cbf5962f625.Controls.Add(this.c99206758af37012de77f9bf5960a76af);
            this.ca33b33dcc0ff199158564cbf5962f625.Controls.Add(this.c277a7352c926157ef9d7c6ce65280ba9);
            this.ca33b33dcc0ff199158564cbf5962f625.Location = new System.Drawing.Point(10, 10);
            this.ca33b33dcc0ff199158564cbf5962f625.Size = new System.Drawing.Size(740, 420);
            this.ca33b33dcc0ff199158564cbf5962f625.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            //
            // tabPageWizard (the wizard's page: its pages are states of this tab)
            //
            this.tabPageWizard.Controls.Add(this.c2a3af7f3107a3a2b0d846841bf7233e6);
            this.tabPageWizard.Controls.Add(this.cea3805415f78844d16d1cc984d02fa1d);
            this.tabPageWizard.Controls.Add(this.c4a488f1041cac4d5aee2cf1edc8c84db);
            this.tabPageWizard.Controls.Add(this.c63e1edef719faf52471ad8a06ac2d58b);
            this.tabPageWizard.Controls.Add(this.c5bfbcec39473bc401b30709e74890c74);
            this.tabPageWizard.Controls.Add(this.c3b2980338e05470c51fcf34350baa74b);
            this.tabPageWizard.Controls.Add(this.cd669e9d21fa1270308f57aaff1ea9475);
            this.tabPageWizard.Controls.Add(this.c3763abeef054ef5ec40dbed57224a843);
            this.tabPageWizard.Controls.Add(this.c0c8e2c56b3f38173d359ed5a9a1fdfe4);
            this.tabPageWizard.Controls.Add(this.c3193771698354aedce390e243365e5a6);
            this.tabPageWizard.Controls.Add(this.c325947b76e9c93e25bbeaaec8531638c);
            this.tabPageWizard.Controls.Add(this.c6c78402c420d470392480eece1ccf05f);
            this.tabPageWizard.Text = StringResource.Migrate_GUIText;
            this.tabPageWizard.Padding = new System.Windows.Forms.Padding(3);
            //
            // page 2: migration type and source folder
            //
            this.c2a3af7f3107a3a2b0d846841bf7233e6.Location = new System.Drawing.Point(10, 10);
            this.c2a3af7f3107a3a2b0d846841bf7233e6.Size = new System.Drawing.Size(700, 22);
            this.c2a3af7f3107a3a2b0d846841bf7233e6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.c2a3af7f3107a3a2b0d846841bf7233e6.Text = "PST Converter Wizard";
            this.cea3805415f78844d16d1cc984d02fa1d.Location = new System.Drawing.Point(10, 36);
            this.cea3805415f78844d16d1cc984d02fa1d.Size = new System.Drawing.Size(700, 20);
            this.cea3805415f78844d16d1cc984d02fa1d.Text = "Choose the migration type and the source folder, tick the folders to migrate, then choose the destination.";
            this.c4a488f1041cac4d5aee2cf1edc8c84db.Location = new System.Drawing.Point(10, 80);
            this.c4a488f1041cac4d5aee2cf1edc8c84db.Size = new System.Drawing.Size(110, 20);
            this.c4a488f1041cac4d5aee2cf1edc8c84db.Text = "Migration type:";
            this.c63e1edef719faf52471ad8a06ac2d58b.Controls.Add(this.caaa1054856862ecbd157da903c013e52);
            this.c63e1edef719faf52471ad8a06ac2d58b.Location = new System.Drawing.Point(125, 76);
            this.c63e1edef719faf52471ad8a06ac2d58b.Size = new System.Drawing.Size(480, 28);
            this.caaa1054856862ecbd157da903c013e52.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.caaa1054856862ecbd157da903c013e52.Location = new System.Drawing.Point(0, 2);
            this.caaa1054856862ecbd157da903c013e52.Size = new System.Drawing.Size(470, 21);
            this.caaa1054856862ecbd157da903c013e52.MaxDropDownItems = 16;
            this.caaa1054856862ecbd157da903c013e52.Items.AddRange(new object[] {
            "Mail folders to MBOX files (new folder on the desktop)",
            "Outlook PST folders to MBOX files",
            "Outlook OST folders to MBOX files",
            "Exchange EDB folders to MBOX files",
            "Lotus Notes NSF folders to MBOX files",
            "GroupWise folders to MBOX files",
            "Entourage folders to MBOX files",
            "Apple Mail folders to MBOX files",
            "Thunderbird folders to MBOX files",
            "Outlook Express DBX folders to MBOX files",
            "Eudora MBX folders to MBOX files",
            "EML folders to MBOX files",
            "MSG folders to MBOX files",
            "Maildir folders to MBOX files",
            "Zimbra folders to MBOX files",
            "Windows Live Mail folders to MBOX files",
            "Mail folders to MBOX files (output named in a file dialog)",
            "IncrediMail folders to MBOX files",
            "Opera Mail folders to MBOX files",
            "Mail folders into the Thunderbird profile (Local Folders)",
            "Postbox folders to MBOX files",
            "Mail folders to Office 365",
            "Mail folders to Office 365 (administrator account)",
            "Mail folders to Exchange Server",
            "Mail folders to Gmail (IMAP)",
            "Mail folders to Outlook.com (IMAP)",
            "Mail folders to Yahoo Mail (IMAP)",
            "Mail folders to an IMAP server"});
            this.caaa1054856862ecbd157da903c013e52.SelectedIndexChanged += new System.EventHandler(this.buttonReset_Click);
            this.c5bfbcec39473bc401b30709e74890c74.Location = new System.Drawing.Point(10, 120);
            this.c5bfbcec39473bc401b30709e74890c74.Size = new System.Drawing.Size(110, 20);
            this.c5bfbcec39473bc401b30709e74890c74.Text = "Source folder:";
            this.c3b2980338e05470c51fcf34350baa74b.Location = new System.Drawing.Point(125, 118);
            this.c3b2980338e05470c51fcf34350baa74b.Size = new System.Drawing.Size(470, 20);
            this.cd669e9d21fa1270308f57aaff1ea9475.Location = new System.Drawing.Point(605, 116);
            this.cd669e9d21fa1270308f57aaff1ea9475.Size = new System.Drawing.Size(90, 24);
            this.cd669e9d21fa1270308f57aaff1ea9475.Text = "Browse...";
            this.cd669e9d21fa1270308f57aaff1ea9475.Click += new System.EventHandler(this.sourceFolderBrowseButton_Click);
            //
            // page 3: the source folders to tick
            //
            this.c3763abeef054ef5ec40dbed57224a843.CheckBoxes = true;
            this.c3763abeef054ef5ec40dbed57224a843.Location = new System.Drawing.Point(10, 64);
            this.c3763abeef054ef5ec40dbed57224a843.Size = new System.Drawing.Size(710, 320);
            this.c3763abeef054ef5ec40dbed57224a843.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.c0c8e2c56b3f38173d359ed5a9a1fdfe4.Location = new System.Drawing.Point(10, 360);
            this.c0c8e2c56b3f38173d359ed5a9a1fdfe4.Size = new System.Drawing.Size(350, 20);
            this.c0c8e2c56b3f38173d359ed5a9a1fdfe4.Text = "Reading the source folders...";
            this.c0c8e2c56b3f38173d359ed5a9a1fdfe4.Visible = false;
            this.c3193771698354aedce390e243365e5a6.Location = new System.Drawing.Point(370, 360);
            this.c3193771698354aedce390e243365e5a6.Size = new System.Drawing.Size(350, 20);
            this.c3193771698354aedce390e243365e5a6.Text = "Tick a folder to migrate it with its items.";
            this.c3193771698354aedce390e243365e5a6.Visible = false;
            //
            // page 1: migrating
            //
            this.c325947b76e9c93e25bbeaaec8531638c.Controls.Add(this.progressMigration);
            this.c325947b76e9c93e25bbeaaec8531638c.Location = new System.Drawing.Point(10, 150);
            this.c325947b76e9c93e25bbeaaec8531638c.Size = new System.Drawing.Size(710, 60);
            this.c325947b76e9c93e25bbeaaec8531638c.Visible = false;
            this.progressMigration.Location = new System.Drawing.Point(10, 20);
            this.progressMigration.Size = new System.Drawing.Size(690, 22);
            this.progressMigration.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            //
            // page 4: destination
            //
            this.c6c78402c420d470392480eece1ccf05f.Controls.Add(this.detachedPSTLabel);
            this.c6c78402c420d470392480eece1ccf05f.Controls.Add(this.cf3e037d4a9c786809e0d1428e98e61cf);
            this.c6c78402c420d470392480eece1ccf05f.Controls.Add(this.c671cf3a8f3f33097de8d1e75fffbb0b1);
            this.c6c78402c420d470392480eece1ccf05f.Controls.Add(this.exchangeTargetLocation);
            this.c6c78402c420d470392480eece1ccf05f.Controls.Add(this.archivepath);
            this.c6c78402c420d470392480eece1ccf05f.Controls.Add(this.selectBtn);
            this.c6c78402c420d470392480eece1ccf05f.Controls.Add(this.exchangePSTArea);
            this.c6c78402c420d470392480eece1ccf05f.Controls.Add(this.ca683ecb804a47b72158aa5c087227c61);
            this.c6c78402c420d470392480eece1ccf05f.Controls.Add(this.lblExportOption);
            this.c6c78402c420d470392480eece1ccf05f.Controls.Add(this.ce6e4403292ee9e5cdeeed454e9dcc6ef);
            this.c6c78402c420d470392480eece1ccf05f.Controls.Add(this.c12148cb3b404e0cab7e513fb692a5c27);
            this.c6c78402c420d470392480eece1ccf05f.Controls.Add(this.cboTimeZone);
            this.c6c78402c420d470392480eece1ccf05f.Controls.Add(this.extractionDecisionArea);
            this.c6c78402c420d470392480eece1ccf05f.Controls.Add(this.LotusnotesWidget);
            this.c6c78402c420d470392480eece1ccf05f.Controls.Add(this.UnitedLayerWidget);
            this.c6c78402c420d470392480eece1ccf05f.Controls.Add(this.DetachedOnlywidget);
            this.c6c78402c420d470392480eece1ccf05f.Controls.Add(this.ExchangePSTWidget);
            this.c6c78402c420d470392480eece1ccf05f.Controls.Add(this.GroupWiseToolWidget);
            this.c6c78402c420d470392480eece1ccf05f.Controls.Add(this.DominoWidget);
            this.c6c78402c420d470392480eece1ccf05f.Controls.Add(this.appendCheckBox);
            this.c6c78402c420d470392480eece1ccf05f.Controls.Add(this.chkAppendCSVData);
            this.c6c78402c420d470392480eece1ccf05f.Controls.Add(this.resetStatusLabel);
            this.c6c78402c420d470392480eece1ccf05f.Location = new System.Drawing.Point(0, 60);
            this.c6c78402c420d470392480eece1ccf05f.Size = new System.Drawing.Size(730, 330);
            this.c6c78402c420d470392480eece1ccf05f.Visible = false;
            this.detachedPSTLabel.Location = new System.Drawing.Point(10, 8);
            this.detachedPSTLabel.Size = new System.Drawing.Size(110, 20);
            this.detachedPSTLabel.Text = "Output folder:";
            this.cf3e037d4a9c786809e0d1428e98e61cf.Location = new System.Drawing.Point(125, 6);
            this.cf3e037d4a9c786809e0d1428e98e61cf.Size = new System.Drawing.Size(470, 20);
            this.c671cf3a8f3f33097de8d1e75fffbb0b1.Location = new System.Drawing.Point(605, 4);
            this.c671cf3a8f3f33097de8d1e75fffbb0b1.Size = new System.Drawing.Size(90, 24);
            this.c671cf3a8f3f33097de8d1e75fffbb0b1.Text = "Browse...";
            this.c671cf3a8f3f33097de8d1e75fffbb0b1.Click += new System.EventHandler(this.outputFolderBrowseButton_Click);
            this.exchangeTargetLocation.Location = new System.Drawing.Point(10, 8);
            this.exchangeTargetLocation.Size = new System.Drawing.Size(300, 20);
            this.exchangeTargetLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.exchangeTargetLocation.Visible = false;
            this.archivepath.Location = new System.Drawing.Point(320, 8);
            this.archivepath.Size = new System.Drawing.Size(280, 20);
            this.archivepath.Text = "The root folder is named after the start time.";
            this.archivepath.Visible = false;
            this.selectBtn.Location = new System.Drawing.Point(605, 4);
            this.selectBtn.Size = new System.Drawing.Size(90, 24);
            this.selectBtn.Text = "Select...";
            this.selectBtn.Visible = false;
            this.selectBtn.Click += new System.EventHandler(this.NoActionHandler1);
            this.exchangePSTArea.Controls.Add(this.lblAccountName);
            this.exchangePSTArea.Controls.Add(this.c176e0f24c58dbba818dbef24f3d9d694);
            this.exchangePSTArea.Controls.Add(this.lblPassword);
            this.exchangePSTArea.Controls.Add(this.c72918abdd38c93657c75cb4dc036a431);
            this.exchangePSTArea.Controls.Add(this.lblServer);
            this.exchangePSTArea.Controls.Add(this.c66ad8e5a0a735227e2eda964d03ba4c2);
            this.exchangePSTArea.Controls.Add(this.lblPort);
            this.exchangePSTArea.Controls.Add(this.cd993666c3b2dd744839a0050545051f7);
            this.exchangePSTArea.Location = new System.Drawing.Point(0, 32);
            this.exchangePSTArea.Size = new System.Drawing.Size(720, 60);
            this.exchangePSTArea.Visible = false;
            this.lblAccountName.Location = new System.Drawing.Point(10, 6);
            this.lblAccountName.Size = new System.Drawing.Size(110, 20);
            this.lblAccountName.Text = "Account name:";
            this.c176e0f24c58dbba818dbef24f3d9d694.Location = new System.Drawing.Point(125, 4);
            this.c176e0f24c58dbba818dbef24f3d9d694.Size = new System.Drawing.Size(220, 20);
            this.lblPassword.Location = new System.Drawing.Point(360, 6);
            this.lblPassword.Size = new System.Drawing.Size(90, 20);
            this.lblPassword.Text = "Password:";
            this.c72918abdd38c93657c75cb4dc036a431.Location = new System.Drawing.Point(455, 4);
            this.c72918abdd38c93657c75cb4dc036a431.Size = new System.Drawing.Size(240, 20);
            this.c72918abdd38c93657c75cb4dc036a431.UseSystemPasswordChar = true;
            this.lblServer.Location = new System.Drawing.Point(10, 34);
            this.lblServer.Size = new System.Drawing.Size(110, 20);
            this.lblServer.Text = "Server:";
            this.c66ad8e5a0a735227e2eda964d03ba4c2.Location = new System.Drawing.Point(125, 32);
            this.c66ad8e5a0a735227e2eda964d03ba4c2.Size = new System.Drawing.Size(220, 20);
            this.lblPort.Location = new System.Drawing.Point(360, 34);
            this.lblPort.Size = new System.Drawing.Size(90, 20);
            this.lblPort.Text = "Port:";
            this.cd993666c3b2dd744839a0050545051f7.Location = new System.Drawing.Point(455, 32);
            this.cd993666c3b2dd744839a0050545051f7.Size = new System.Drawing.Size(80, 20);
            this.cd993666c3b2dd744839a0050545051f7.Text = "993";
            this.ca683ecb804a47b72158aa5c087227c61.Location = new System.Drawing.Point(10, 100);
            this.ca683ecb804a47b72158aa5c087227c61.Size = new System.Drawing.Size(220, 22);
            this.ca683ecb804a47b72158aa5c087227c61.Text = "Save in the source folder";
            this.ca683ecb804a47b72158aa5c087227c61.CheckedChanged += new System.EventHandler(this.SaveInSourceFolder_CheckedChanged);
            this.lblExportOption.Location = new System.Drawing.Point(250, 102);
            this.lblExportOption.Size = new System.Drawing.Size(95, 20);
            this.lblExportOption.Text = "Export option:";
            this.ce6e4403292ee9e5cdeeed454e9dcc6ef.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ce6e4403292ee9e5cdeeed454e9dcc6ef.Location = new System.Drawing.Point(350, 100);
            this.ce6e4403292ee9e5cdeeed454e9dcc6ef.Size = new System.Drawing.Size(345, 21);
            this.ce6e4403292ee9e5cdeeed454e9dcc6ef.Items.AddRange(new object[] { "One MBOX file per folder, in the folder tree" });
            this.ce6e4403292ee9e5cdeeed454e9dcc6ef.SelectedIndexChanged += new System.EventHandler(this.cboExportOption_SelectedIndexChanged);
            this.c12148cb3b404e0cab7e513fb692a5c27.Location = new System.Drawing.Point(10, 130);
            this.c12148cb3b404e0cab7e513fb692a5c27.Size = new System.Drawing.Size(220, 22);
            this.c12148cb3b404e0cab7e513fb692a5c27.Text = "Adjust the time zone of items";
            this.c12148cb3b404e0cab7e513fb692a5c27.CheckedChanged += delegate { this.ShowTimeZoneSelection(); };
            this.cboTimeZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTimeZone.Location = new System.Drawing.Point(250, 130);
            this.cboTimeZone.Size = new System.Drawing.Size(445, 21);
            this.cboTimeZone.Items.AddRange(System.Linq.Enumerable.ToArray(System.TimeZoneInfo.GetSystemTimeZones()));
            this.extractionDecisionArea.Controls.Add(this.radButtonExtractBasic);
            this.extractionDecisionArea.Controls.Add(this.radButtonExtractFull);
            this.extractionDecisionArea.Location = new System.Drawing.Point(10, 160);
            this.extractionDecisionArea.Size = new System.Drawing.Size(230, 50);
            this.extractionDecisionArea.Text = "Extraction";
            this.radButtonExtractBasic.Location = new System.Drawing.Point(10, 20);
            this.radButtonExtractBasic.Size = new System.Drawing.Size(100, 22);
            this.radButtonExtractBasic.Text = "Basic";
            this.radButtonExtractBasic.Checked = true;
            this.radButtonExtractFull.Location = new System.Drawing.Point(120, 20);
            this.radButtonExtractFull.Size = new System.Drawing.Size(100, 22);
            this.radButtonExtractFull.Text = "Full";
            this.LotusnotesWidget.Location = new System.Drawing.Point(250, 165);
            this.LotusnotesWidget.Size = new System.Drawing.Size(220, 22);
            this.LotusnotesWidget.Text = "Migrate into user mailboxes";
            this.LotusnotesWidget.Visible = false;
            this.UnitedLayerWidget.Location = new System.Drawing.Point(475, 167);
            this.UnitedLayerWidget.Size = new System.Drawing.Size(240, 40);
            this.UnitedLayerWidget.Visible = false;
            this.DetachedOnlywidget.Location = new System.Drawing.Point(10, 220);
            this.DetachedOnlywidget.Size = new System.Drawing.Size(170, 22);
            this.DetachedOnlywidget.Visible = false;
            this.ExchangePSTWidget.Location = new System.Drawing.Point(190, 220);
            this.ExchangePSTWidget.Size = new System.Drawing.Size(170, 22);
            this.ExchangePSTWidget.Text = "Include archives";
            this.ExchangePSTWidget.Visible = false;
            this.GroupWiseToolWidget.Location = new System.Drawing.Point(370, 220);
            this.GroupWiseToolWidget.Size = new System.Drawing.Size(170, 22);
            this.GroupWiseToolWidget.Text = "Include shared folders";
            this.GroupWiseToolWidget.Visible = false;
            this.DominoWidget.Location = new System.Drawing.Point(550, 220);
            this.DominoWidget.Size = new System.Drawing.Size(170, 22);
            this.DominoWidget.Text = "Include public folders";
            this.DominoWidget.Visible = false;
            this.appendCheckBox.Location = new System.Drawing.Point(10, 248);
            this.appendCheckBox.Size = new System.Drawing.Size(230, 22);
            this.appendCheckBox.Text = "Append to existing folders";
            this.appendCheckBox.Visible = false;
            this.chkAppendCSVData.Location = new System.Drawing.Point(250, 248);
            this.chkAppendCSVData.Size = new System.Drawing.Size(230, 22);
            this.chkAppendCSVData.Text = "Keep the messages' flags";
            this.chkAppendCSVData.Visible = false;
            this.resetStatusLabel.Location = new System.Drawing.Point(10, 280);
            this.resetStatusLabel.Size = new System.Drawing.Size(700, 40);
            //
            // c99206758af37012de77f9bf5960a76af (options)
            //
            this.c99206758af37012de77f9bf5960a76af.Controls.Add(this.exchangeSystemLabel);
            this.c99206758af37012de77f9bf5960a76af.Controls.Add(this.c540dd61019b0ddef77a224c5f385f728);
            this.c99206758af37012de77f9bf5960a76af.Controls.Add(this.raNonMultiple);
            this.c99206758af37012de77f9bf5960a76af.Controls.Add(this.cbFilterItemTypes);
            this.c99206758af37012de77f9bf5960a76af.Controls.Add(this.cbMails);
            this.c99206758af37012de77f9bf5960a76af.Controls.Add(this.cbCalendars);
            this.c99206758af37012de77f9bf5960a76af.Controls.Add(this.cbContacts);
            this.c99206758af37012de77f9bf5960a76af.Controls.Add(this.cbLocalizedFolderNames);
            this.c99206758af37012de77f9bf5960a76af.Controls.Add(this.cd09cd01a24d1c4fb6ff45d43fda05180);
            this.c99206758af37012de77f9bf5960a76af.Controls.Add(this.ccab31fa140ddc14c7d35ff411b949970);
            this.c99206758af37012de77f9bf5960a76af.Controls.Add(this.c8f7e4fdb409ffff3eaaea4f2963c0d0e);
            this.c99206758af37012de77f9bf5960a76af.Controls.Add(this.c34785e5c660ce1f81af9857b4830e60e);
            this.c99206758af37012de77f9bf5960a76af.Controls.Add(this.c326b0cd66450b96570ca0314635be5a0);
            this.c99206758af37012de77f9bf5960a76af.Controls.Add(this.ca67e1d045e4334ab005675fa97df1fd8);
            this.c99206758af37012de77f9bf5960a76af.Controls.Add(this.c037948262ecf1d70bf4ecc130c629123);
            this.c99206758af37012de77f9bf5960a76af.Text = "Options";
            this.exchangeSystemLabel.Location = new System.Drawing.Point(10, 10);
            this.exchangeSystemLabel.Size = new System.Drawing.Size(700, 20);
            this.exchangeSystemLabel.Text = "Target options";
            this.c540dd61019b0ddef77a224c5f385f728.Location = new System.Drawing.Point(10, 40);
            this.c540dd61019b0ddef77a224c5f385f728.Size = new System.Drawing.Size(450, 22);
            this.c540dd61019b0ddef77a224c5f385f728.Text = "No destination root folder: folders go straight into the mailbox";
            this.raNonMultiple.Location = new System.Drawing.Point(10, 66);
            this.raNonMultiple.Size = new System.Drawing.Size(450, 22);
            this.raNonMultiple.Text = "One mailbox per first-level source folder";
            this.cbFilterItemTypes.Location = new System.Drawing.Point(10, 92);
            this.cbFilterItemTypes.Size = new System.Drawing.Size(200, 22);
            this.cbFilterItemTypes.Text = "Migrate only these items:";
            this.cbMails.Location = new System.Drawing.Point(220, 92);
            this.cbMails.Size = new System.Drawing.Size(80, 22);
            this.cbMails.Text = "Mails";
            this.cbMails.Checked = true;
            this.cbCalendars.Location = new System.Drawing.Point(310, 92);
            this.cbCalendars.Size = new System.Drawing.Size(90, 22);
            this.cbCalendars.Text = "Calendars";
            this.cbCalendars.Checked = true;
            this.cbContacts.Location = new System.Drawing.Point(410, 92);
            this.cbContacts.Size = new System.Drawing.Size(90, 22);
            this.cbContacts.Text = "Contacts";
            this.cbContacts.Checked = true;
            this.cbLocalizedFolderNames.Location = new System.Drawing.Point(10, 118);
            this.cbLocalizedFolderNames.Size = new System.Drawing.Size(450, 22);
            this.cbLocalizedFolderNames.Text = "Use the mailbox's own (localized) folder names";
            this.cd09cd01a24d1c4fb6ff45d43fda05180.Location = new System.Drawing.Point(10, 144);
            this.cd09cd01a24d1c4fb6ff45d43fda05180.Size = new System.Drawing.Size(450, 22);
            this.cd09cd01a24d1c4fb6ff45d43fda05180.Text = "Use the Chilkat IMAP component";
            this.ccab31fa140ddc14c7d35ff411b949970.Location = new System.Drawing.Point(10, 170);
            this.ccab31fa140ddc14c7d35ff411b949970.Size = new System.Drawing.Size(200, 22);
            this.ccab31fa140ddc14c7d35ff411b949970.Text = "Name the output";
            this.c8f7e4fdb409ffff3eaaea4f2963c0d0e.Location = new System.Drawing.Point(220, 170);
            this.c8f7e4fdb409ffff3eaaea4f2963c0d0e.Size = new System.Drawing.Size(150, 22);
            this.c8f7e4fdb409ffff3eaaea4f2963c0d0e.Text = "with this name:";
            this.c34785e5c660ce1f81af9857b4830e60e.Location = new System.Drawing.Point(380, 170);
            this.c34785e5c660ce1f81af9857b4830e60e.Size = new System.Drawing.Size(200, 20);
            this.c326b0cd66450b96570ca0314635be5a0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.c326b0cd66450b96570ca0314635be5a0.Location = new System.Drawing.Point(10, 200);
            this.c326b0cd66450b96570ca0314635be5a0.Size = new System.Drawing.Size(300, 21);
            this.c326b0cd66450b96570ca0314635be5a0.Items.AddRange(new object[] { "All items" });
            this.c326b0cd66450b96570ca0314635be5a0.SelectedIndexChanged += new System.EventHandler(this.NoActionHandler3);
            this.ca67e1d045e4334ab005675fa97df1fd8.Location = new System.Drawing.Point(10, 230);
            this.ca67e1d045e4334ab005675fa97df1fd8.Size = new System.Drawing.Size(110, 20);
            this.ca67e1d045e4334ab005675fa97df1fd8.Text = "Profile:";
            this.c037948262ecf1d70bf4ecc130c629123.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.c037948262ecf1d70bf4ecc130c629123.Location = new System.Drawing.Point(125, 228);
            this.c037948262ecf1d70bf4ecc130c629123.Size = new System.Drawing.Size(300, 21);
            this.c037948262ecf1d70bf4ecc130c629123.Items.AddRange(new object[] { "Default" });
            this.c277a7352c926157ef9d7c6ce65280ba9.Text = "Report";
            //
            // the bar below the tabs
            //
            this.cf837b19d2edb1c82317f7ea5284c8927.Location = new System.Drawing.Point(10, 470);
            this.cf837b19d2edb1c82317f7ea5284c8927.Size = new System.Drawing.Size(740, 20);
            this.cf837b19d2edb1c82317f7ea5284c8927.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.linkVendorSite.Location = new System.Drawing.Point(10, 444);
            this.linkVendorSite.Size = new System.Drawing.Size(120, 20);
            this.linkVendorSite.Text = "www.vendor.example";
            this.linkVendorSite.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.linkVendorSite.Click += new System.EventHandler(this.LinkOpenBrowser);
            this.linkHelp.Location = new System.Drawing.Point(140, 444);
            this.linkHelp.Size = new System.Drawing.Size(60, 20);
            this.linkHelp.Text = "Help";
            this.linkHelp.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.linkHelp.Click += new System.EventHandler(this.OpenLink_Click);
            this.c1979a70874b3279853fd65759a22c021.Location = new System.Drawing.Point(360, 440);
            this.c1979a70874b3279853fd65759a22c021.Size = new System.Drawing.Size(100, 26);
            this.c1979a70874b3279853fd65759a22c021.Text = "Launch tool";
            this.c1979a70874b3279853fd65759a22c021.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.c1979a70874b3279853fd65759a22c021.Click += new System.EventHandler(this.LaunchTool_Click);
            this.c4c013573491bda221b4560974085d84a.Location = new System.Drawing.Point(470, 440);
            this.c4c013573491bda221b4560974085d84a.Size = new System.Drawing.Size(90, 26);
            this.c4c013573491bda221b4560974085d84a.Text = "Back";
            this.c4c013573491bda221b4560974085d84a.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.c4c013573491bda221b4560974085d84a.Click += new System.EventHandler(this.NoActionHandler2);
            this.ca043ded36363f1f3172821b8d2a1aa63.Location = new System.Drawing.Point(565, 440);
            this.ca043ded36363f1f3172821b8d2a1aa63.Size = new System.Drawing.Size(90, 26);
            this.ca043ded36363f1f3172821b8d2a1aa63.Text = StringResource.Next;
            this.ca043ded36363f1f3172821b8d2a1aa63.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.ca043ded36363f1f3172821b8d2a1aa63.Click += new System.EventHandler(this.nextButton_Click);
            this.closeButton.Location = new System.Drawing.Point(660, 440);
            this.closeButton.Size = new System.Drawing.Size(90, 26);
            this.closeButton.Text = "Close";
            this.closeButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.closeButton.Click += new System.EventHandler(this.CloseButton_Click);
            this.c1f111a22c83dadd74563ddcd998ed725.DefaultExt = "pst";
            this.bwMigration.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwMigration_DoWork);
            //
            // MainWindow
            //
            this.ClientSize = new System.Drawing.Size(760, 495);
            this.Controls.Add(this.ca33b33dcc0ff199158564cbf5962f625);
            this.Controls.Add(this.cf837b19d2edb1c82317f7ea5284c8927);
            this.Controls.Add(this.linkVendorSite);
            this.Controls.Add(this.linkHelp);
            this.Controls.Add(this.c1979a70874b3279853fd65759a22c021);
            this.Controls.Add(this.c4c013573491bda221b4560974085d84a);
            this.Controls.Add(this.ca043ded36363f1f3172821b8d2a1aa63);
            this.Controls.Add(this.closeButton);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PST Converter Wizard";
            this.Load += new System.EventHandler(this.MoveLoader);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);
            this.c6c78402c420d470392480eece1ccf05f.ResumeLayout(false);
            this.tabPageWizard.ResumeLayout(false);
            this.ca33b33dcc0ff199158564cbf5962f625.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl ca33b33dcc0ff199158564cbf5962f625;
        private System.Windows.Forms.TabPage tabPageWizard;
        private System.Windows.Forms.TabPage c99206758af37012de77f9bf5960a76af;
        private System.Windows.Forms.TabPage c277a7352c926157ef9d7c6ce65280ba9;
        private System.Windows.Forms.Label c2a3af7f3107a3a2b0d846841bf7233e6;
        private System.Windows.Forms.Label cea3805415f78844d16d1cc984d02fa1d;
        private System.Windows.Forms.Label c4a488f1041cac4d5aee2cf1edc8c84db;
        private System.Windows.Forms.Panel c63e1edef719faf52471ad8a06ac2d58b;
        private System.Windows.Forms.ComboBox caaa1054856862ecbd157da903c013e52;
        private System.Windows.Forms.Label c5bfbcec39473bc401b30709e74890c74;
        private System.Windows.Forms.TextBox c3b2980338e05470c51fcf34350baa74b;
        private System.Windows.Forms.Button cd669e9d21fa1270308f57aaff1ea9475;
        private System.Windows.Forms.TreeView c3763abeef054ef5ec40dbed57224a843;
        private System.Windows.Forms.Label c0c8e2c56b3f38173d359ed5a9a1fdfe4;
        private System.Windows.Forms.Label c3193771698354aedce390e243365e5a6;
        private System.Windows.Forms.Panel c325947b76e9c93e25bbeaaec8531638c;
        private System.Windows.Forms.ProgressBar progressMigration;
        private System.Windows.Forms.Panel c6c78402c420d470392480eece1ccf05f;
        private System.Windows.Forms.Label detachedPSTLabel;
        private System.Windows.Forms.TextBox cf3e037d4a9c786809e0d1428e98e61cf;
        private System.Windows.Forms.Button c671cf3a8f3f33097de8d1e75fffbb0b1;
        private System.Windows.Forms.Label exchangeTargetLocation;
        private System.Windows.Forms.Label archivepath;
        private System.Windows.Forms.Button selectBtn;
        private System.Windows.Forms.Panel exchangePSTArea;
        private System.Windows.Forms.Label lblAccountName;
        private System.Windows.Forms.TextBox c176e0f24c58dbba818dbef24f3d9d694;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox c72918abdd38c93657c75cb4dc036a431;
        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.TextBox c66ad8e5a0a735227e2eda964d03ba4c2;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.TextBox cd993666c3b2dd744839a0050545051f7;
        private System.Windows.Forms.CheckBox ca683ecb804a47b72158aa5c087227c61;
        private System.Windows.Forms.Label lblExportOption;
        private System.Windows.Forms.ComboBox ce6e4403292ee9e5cdeeed454e9dcc6ef;
        private System.Windows.Forms.CheckBox c12148cb3b404e0cab7e513fb692a5c27;
        private System.Windows.Forms.ComboBox cboTimeZone;
        private System.Windows.Forms.GroupBox extractionDecisionArea;
        private System.Windows.Forms.RadioButton radButtonExtractBasic;
        private System.Windows.Forms.RadioButton radButtonExtractFull;
        private System.Windows.Forms.CheckBox LotusnotesWidget;
        private System.Windows.Forms.Label UnitedLayerWidget;
        private System.Windows.Forms.CheckBox DetachedOnlywidget;
        private System.Windows.Forms.CheckBox ExchangePSTWidget;
        private System.Windows.Forms.CheckBox GroupWiseToolWidget;
        private System.Windows.Forms.CheckBox DominoWidget;
        private System.Windows.Forms.CheckBox appendCheckBox;
        private System.Windows.Forms.CheckBox chkAppendCSVData;
        private System.Windows.Forms.Label resetStatusLabel;
        private System.Windows.Forms.Label exchangeSystemLabel;
        private System.Windows.Forms.CheckBox c540dd61019b0ddef77a224c5f385f728;
        private System.Windows.Forms.CheckBox raNonMultiple;
        private System.Windows.Forms.CheckBox cbFilterItemTypes;
        private System.Windows.Forms.CheckBox cbMails;
        private System.Windows.Forms.CheckBox cbCalendars;
        private System.Windows.Forms.CheckBox cbContacts;
        private System.Windows.Forms.CheckBox cbLocalizedFolderNames;
        private System.Windows.Forms.CheckBox cd09cd01a24d1c4fb6ff45d43fda05180;
        private System.Windows.Forms.CheckBox ccab31fa140ddc14c7d35ff411b949970;
        private System.Windows.Forms.CheckBox c8f7e4fdb409ffff3eaaea4f2963c0d0e;
        private System.Windows.Forms.TextBox c34785e5c660ce1f81af9857b4830e60e;
        private System.Windows.Forms.ComboBox c326b0cd66450b96570ca0314635be5a0;
        private System.Windows.Forms.Label ca67e1d045e4334ab005675fa97df1fd8;
        private System.Windows.Forms.ComboBox c037948262ecf1d70bf4ecc130c629123;
        private System.Windows.Forms.Label cf837b19d2edb1c82317f7ea5284c8927;
        private System.Windows.Forms.LinkLabel linkVendorSite;
        private System.Windows.Forms.LinkLabel linkHelp;
        private System.Windows.Forms.Button c1979a70874b3279853fd65759a22c021;
        private System.Windows.Forms.Button c4c013573491bda221b4560974085d84a;
        private System.Windows.Forms.Button ca043ded36363f1f3172821b8d2a1aa63;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.SaveFileDialog c1f111a22c83dadd74563ddcd998ed725;
        private System.Windows.Forms.FolderBrowserDialog c1f554408cb832b2530e5a01c6e538d64;
        private System.ComponentModel.BackgroundWorker bwMigration;
    }
}
