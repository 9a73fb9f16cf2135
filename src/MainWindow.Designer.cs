namespace PSTConverterWizard
{
    public partial class MainWindow
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabWizard = new System.Windows.Forms.TabControl();
            this.tabPageWizard = new System.Windows.Forms.TabPage();
            this.tabPageOptions = new System.Windows.Forms.TabPage();
            this.tabPageReport = new System.Windows.Forms.TabPage();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblMigrationType = new System.Windows.Forms.Label();
            this.panelMigrationType = new System.Windows.Forms.Panel();
            this.cboMigrationType = new System.Windows.Forms.ComboBox();
            this.lblSourceFolder = new System.Windows.Forms.Label();
            this.txtSourceFolder = new System.Windows.Forms.TextBox();
            this.sourceFolderBrowseButton = new System.Windows.Forms.Button();
            this.treeSourceFolders = new System.Windows.Forms.TreeView();
            this.lblReadingFolders = new System.Windows.Forms.Label();
            this.lblTickFolders = new System.Windows.Forms.Label();
            this.panelProgress = new System.Windows.Forms.Panel();
            this.progressMigration = new System.Windows.Forms.ProgressBar();
            this.panelDestination = new System.Windows.Forms.Panel();
            this.detachedPSTLabel = new System.Windows.Forms.Label();
            this.txtDestinationPath = new System.Windows.Forms.TextBox();
            this.outputFolderBrowseButton = new System.Windows.Forms.Button();
            this.exchangeTargetLocation = new System.Windows.Forms.Label();
            this.archivepath = new System.Windows.Forms.Label();
            this.selectBtn = new System.Windows.Forms.Button();
            this.exchangePSTArea = new System.Windows.Forms.Panel();
            this.lblAccountName = new System.Windows.Forms.Label();
            this.txtAccountName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblServer = new System.Windows.Forms.Label();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.chkSaveInSourceFolder = new System.Windows.Forms.CheckBox();
            this.lblExportOption = new System.Windows.Forms.Label();
            this.cboExportOption = new System.Windows.Forms.ComboBox();
            this.chkAdjustTimeZone = new System.Windows.Forms.CheckBox();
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
            this.cbNoDestinationFolder = new System.Windows.Forms.CheckBox();
            this.cbMailboxPerSourceFolder = new System.Windows.Forms.CheckBox();
            this.cbFilterItemTypes = new System.Windows.Forms.CheckBox();
            this.cbMails = new System.Windows.Forms.CheckBox();
            this.cbCalendars = new System.Windows.Forms.CheckBox();
            this.cbContacts = new System.Windows.Forms.CheckBox();
            this.cbLocalizedFolderNames = new System.Windows.Forms.CheckBox();
            this.cbUseChilkat = new System.Windows.Forms.CheckBox();
            this.cbCustomName = new System.Windows.Forms.CheckBox();
            this.cbUseProjectName = new System.Windows.Forms.CheckBox();
            this.txtProjectName = new System.Windows.Forms.TextBox();
            this.cboItemFilter = new System.Windows.Forms.ComboBox();
            this.lblProfile = new System.Windows.Forms.Label();
            this.cboProfile = new System.Windows.Forms.ComboBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.linkVendorSite = new System.Windows.Forms.LinkLabel();
            this.linkHelp = new System.Windows.Forms.LinkLabel();
            this.launchToolButton = new System.Windows.Forms.Button();
            this.backButton = new System.Windows.Forms.Button();
            this.nextButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.outputFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.bwMigration = new System.ComponentModel.BackgroundWorker();
            this.tabWizard.SuspendLayout();
            this.tabPageWizard.SuspendLayout();
            this.panelDestination.SuspendLayout();
            this.SuspendLayout();
            //
            // tabWizard (the wizard's tabs)
            //
            this.tabWizard.Controls.Add(this.tabPageWizard);
            this.tabWizard.Controls.Add(this.tabPageOptions);
            this.tabWizard.Controls.Add(this.tabPageReport);
            this.tabWizard.Location = new System.Drawing.Point(10, 10);
            this.tabWizard.Size = new System.Drawing.Size(740, 420);
            this.tabWizard.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            //
            // tabPageWizard (the wizard's page: its pages are states of this tab)
            //
            this.tabPageWizard.Controls.Add(this.lblTitle);
            this.tabPageWizard.Controls.Add(this.lblDescription);
            this.tabPageWizard.Controls.Add(this.lblMigrationType);
            this.tabPageWizard.Controls.Add(this.panelMigrationType);
            this.tabPageWizard.Controls.Add(this.lblSourceFolder);
            this.tabPageWizard.Controls.Add(this.txtSourceFolder);
            this.tabPageWizard.Controls.Add(this.sourceFolderBrowseButton);
            this.tabPageWizard.Controls.Add(this.treeSourceFolders);
            this.tabPageWizard.Controls.Add(this.lblReadingFolders);
            this.tabPageWizard.Controls.Add(this.lblTickFolders);
            this.tabPageWizard.Controls.Add(this.panelProgress);
            this.tabPageWizard.Controls.Add(this.panelDestination);
            this.tabPageWizard.Text = StringResource.Migrate_GUIText;
            this.tabPageWizard.Padding = new System.Windows.Forms.Padding(3);
            //
            // page 2: migration type and source folder
            //
            this.lblTitle.Location = new System.Drawing.Point(10, 10);
            this.lblTitle.Size = new System.Drawing.Size(700, 22);
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.lblTitle.Text = "PST Converter Wizard";
            this.lblDescription.Location = new System.Drawing.Point(10, 36);
            this.lblDescription.Size = new System.Drawing.Size(700, 20);
            this.lblDescription.Text = "Choose the migration type and the source folder, tick the folders to migrate, then choose the destination.";
            this.lblMigrationType.Location = new System.Drawing.Point(10, 80);
            this.lblMigrationType.Size = new System.Drawing.Size(110, 20);
            this.lblMigrationType.Text = "Migration type:";
            this.panelMigrationType.Controls.Add(this.cboMigrationType);
            this.panelMigrationType.Location = new System.Drawing.Point(125, 76);
            this.panelMigrationType.Size = new System.Drawing.Size(480, 28);
            this.cboMigrationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMigrationType.Location = new System.Drawing.Point(0, 2);
            this.cboMigrationType.Size = new System.Drawing.Size(470, 21);
            this.cboMigrationType.MaxDropDownItems = 16;
            this.cboMigrationType.Items.AddRange(new object[] {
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
            this.cboMigrationType.SelectedIndexChanged += new System.EventHandler(this.cboMigrationType_SelectedIndexChanged);
            this.lblSourceFolder.Location = new System.Drawing.Point(10, 120);
            this.lblSourceFolder.Size = new System.Drawing.Size(110, 20);
            this.lblSourceFolder.Text = "Source folder:";
            this.txtSourceFolder.Location = new System.Drawing.Point(125, 118);
            this.txtSourceFolder.Size = new System.Drawing.Size(470, 20);
            this.sourceFolderBrowseButton.Location = new System.Drawing.Point(605, 116);
            this.sourceFolderBrowseButton.Size = new System.Drawing.Size(90, 24);
            this.sourceFolderBrowseButton.Text = "Browse...";
            this.sourceFolderBrowseButton.Click += new System.EventHandler(this.sourceFolderBrowseButton_Click);
            //
            // page 3: the source folders to tick
            //
            this.treeSourceFolders.CheckBoxes = true;
            this.treeSourceFolders.Location = new System.Drawing.Point(10, 64);
            this.treeSourceFolders.Size = new System.Drawing.Size(710, 320);
            this.treeSourceFolders.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeSourceFolders_AfterSelect);
            this.lblReadingFolders.Location = new System.Drawing.Point(10, 360);
            this.lblReadingFolders.Size = new System.Drawing.Size(350, 20);
            this.lblReadingFolders.Text = "Reading the source folders...";
            this.lblReadingFolders.Visible = false;
            this.lblTickFolders.Location = new System.Drawing.Point(370, 360);
            this.lblTickFolders.Size = new System.Drawing.Size(350, 20);
            this.lblTickFolders.Text = "Tick a folder to migrate it with its items.";
            this.lblTickFolders.Visible = false;
            //
            // page 1: migrating
            //
            this.panelProgress.Controls.Add(this.progressMigration);
            this.panelProgress.Location = new System.Drawing.Point(10, 150);
            this.panelProgress.Size = new System.Drawing.Size(710, 60);
            this.panelProgress.Visible = false;
            this.progressMigration.Location = new System.Drawing.Point(10, 20);
            this.progressMigration.Size = new System.Drawing.Size(690, 22);
            this.progressMigration.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            //
            // page 4: destination
            //
            this.panelDestination.Controls.Add(this.detachedPSTLabel);
            this.panelDestination.Controls.Add(this.txtDestinationPath);
            this.panelDestination.Controls.Add(this.outputFolderBrowseButton);
            this.panelDestination.Controls.Add(this.exchangeTargetLocation);
            this.panelDestination.Controls.Add(this.archivepath);
            this.panelDestination.Controls.Add(this.selectBtn);
            this.panelDestination.Controls.Add(this.exchangePSTArea);
            this.panelDestination.Controls.Add(this.chkSaveInSourceFolder);
            this.panelDestination.Controls.Add(this.lblExportOption);
            this.panelDestination.Controls.Add(this.cboExportOption);
            this.panelDestination.Controls.Add(this.chkAdjustTimeZone);
            this.panelDestination.Controls.Add(this.cboTimeZone);
            this.panelDestination.Controls.Add(this.extractionDecisionArea);
            this.panelDestination.Controls.Add(this.LotusnotesWidget);
            this.panelDestination.Controls.Add(this.UnitedLayerWidget);
            this.panelDestination.Controls.Add(this.DetachedOnlywidget);
            this.panelDestination.Controls.Add(this.ExchangePSTWidget);
            this.panelDestination.Controls.Add(this.GroupWiseToolWidget);
            this.panelDestination.Controls.Add(this.DominoWidget);
            this.panelDestination.Controls.Add(this.appendCheckBox);
            this.panelDestination.Controls.Add(this.chkAppendCSVData);
            this.panelDestination.Controls.Add(this.resetStatusLabel);
            this.panelDestination.Location = new System.Drawing.Point(0, 60);
            this.panelDestination.Size = new System.Drawing.Size(730, 330);
            this.panelDestination.Visible = false;
            this.detachedPSTLabel.Location = new System.Drawing.Point(10, 8);
            this.detachedPSTLabel.Size = new System.Drawing.Size(110, 20);
            this.detachedPSTLabel.Text = "Output folder:";
            this.txtDestinationPath.Location = new System.Drawing.Point(125, 6);
            this.txtDestinationPath.Size = new System.Drawing.Size(470, 20);
            this.outputFolderBrowseButton.Location = new System.Drawing.Point(605, 4);
            this.outputFolderBrowseButton.Size = new System.Drawing.Size(90, 24);
            this.outputFolderBrowseButton.Text = "Browse...";
            this.outputFolderBrowseButton.Click += new System.EventHandler(this.outputFolderBrowseButton_Click);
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
            this.selectBtn.Click += new System.EventHandler(this.selectBtn_Click);
            this.exchangePSTArea.Controls.Add(this.lblAccountName);
            this.exchangePSTArea.Controls.Add(this.txtAccountName);
            this.exchangePSTArea.Controls.Add(this.lblPassword);
            this.exchangePSTArea.Controls.Add(this.txtPassword);
            this.exchangePSTArea.Controls.Add(this.lblServer);
            this.exchangePSTArea.Controls.Add(this.txtServer);
            this.exchangePSTArea.Controls.Add(this.lblPort);
            this.exchangePSTArea.Controls.Add(this.txtPort);
            this.exchangePSTArea.Location = new System.Drawing.Point(0, 32);
            this.exchangePSTArea.Size = new System.Drawing.Size(720, 60);
            this.exchangePSTArea.Visible = false;
            this.lblAccountName.Location = new System.Drawing.Point(10, 6);
            this.lblAccountName.Size = new System.Drawing.Size(110, 20);
            this.lblAccountName.Text = "Account name:";
            this.txtAccountName.Location = new System.Drawing.Point(125, 4);
            this.txtAccountName.Size = new System.Drawing.Size(220, 20);
            this.lblPassword.Location = new System.Drawing.Point(360, 6);
            this.lblPassword.Size = new System.Drawing.Size(90, 20);
            this.lblPassword.Text = "Password:";
            this.txtPassword.Location = new System.Drawing.Point(455, 4);
            this.txtPassword.Size = new System.Drawing.Size(240, 20);
            this.txtPassword.UseSystemPasswordChar = true;
            this.lblServer.Location = new System.Drawing.Point(10, 34);
            this.lblServer.Size = new System.Drawing.Size(110, 20);
            this.lblServer.Text = "Server:";
            this.txtServer.Location = new System.Drawing.Point(125, 32);
            this.txtServer.Size = new System.Drawing.Size(220, 20);
            this.lblPort.Location = new System.Drawing.Point(360, 34);
            this.lblPort.Size = new System.Drawing.Size(90, 20);
            this.lblPort.Text = "Port:";
            this.txtPort.Location = new System.Drawing.Point(455, 32);
            this.txtPort.Size = new System.Drawing.Size(80, 20);
            this.txtPort.Text = "993";
            this.chkSaveInSourceFolder.Location = new System.Drawing.Point(10, 100);
            this.chkSaveInSourceFolder.Size = new System.Drawing.Size(220, 22);
            this.chkSaveInSourceFolder.Text = "Save in the source folder";
            this.chkSaveInSourceFolder.CheckedChanged += new System.EventHandler(this.SaveInSourceFolder_CheckedChanged);
            this.lblExportOption.Location = new System.Drawing.Point(250, 102);
            this.lblExportOption.Size = new System.Drawing.Size(95, 20);
            this.lblExportOption.Text = "Export option:";
            this.cboExportOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExportOption.Location = new System.Drawing.Point(350, 100);
            this.cboExportOption.Size = new System.Drawing.Size(345, 21);
            this.cboExportOption.Items.AddRange(new object[] { "One MBOX file per folder, in the folder tree" });
            this.cboExportOption.SelectedIndexChanged += new System.EventHandler(this.cboExportOption_SelectedIndexChanged);
            this.chkAdjustTimeZone.Location = new System.Drawing.Point(10, 130);
            this.chkAdjustTimeZone.Size = new System.Drawing.Size(220, 22);
            this.chkAdjustTimeZone.Text = "Adjust the time zone of items";
            this.chkAdjustTimeZone.CheckedChanged += delegate { this.ShowTimeZoneSelection(); };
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
            // tabPageOptions (options)
            //
            this.tabPageOptions.Controls.Add(this.exchangeSystemLabel);
            this.tabPageOptions.Controls.Add(this.cbNoDestinationFolder);
            this.tabPageOptions.Controls.Add(this.cbMailboxPerSourceFolder);
            this.tabPageOptions.Controls.Add(this.cbFilterItemTypes);
            this.tabPageOptions.Controls.Add(this.cbMails);
            this.tabPageOptions.Controls.Add(this.cbCalendars);
            this.tabPageOptions.Controls.Add(this.cbContacts);
            this.tabPageOptions.Controls.Add(this.cbLocalizedFolderNames);
            this.tabPageOptions.Controls.Add(this.cbUseChilkat);
            this.tabPageOptions.Controls.Add(this.cbCustomName);
            this.tabPageOptions.Controls.Add(this.cbUseProjectName);
            this.tabPageOptions.Controls.Add(this.txtProjectName);
            this.tabPageOptions.Controls.Add(this.cboItemFilter);
            this.tabPageOptions.Controls.Add(this.lblProfile);
            this.tabPageOptions.Controls.Add(this.cboProfile);
            this.tabPageOptions.Text = "Options";
            this.exchangeSystemLabel.Location = new System.Drawing.Point(10, 10);
            this.exchangeSystemLabel.Size = new System.Drawing.Size(700, 20);
            this.exchangeSystemLabel.Text = "Target options";
            this.cbNoDestinationFolder.Location = new System.Drawing.Point(10, 40);
            this.cbNoDestinationFolder.Size = new System.Drawing.Size(450, 22);
            this.cbNoDestinationFolder.Text = "No destination root folder: folders go straight into the mailbox";
            this.cbMailboxPerSourceFolder.Location = new System.Drawing.Point(10, 66);
            this.cbMailboxPerSourceFolder.Size = new System.Drawing.Size(450, 22);
            this.cbMailboxPerSourceFolder.Text = "One mailbox per first-level source folder";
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
            this.cbUseChilkat.Location = new System.Drawing.Point(10, 144);
            this.cbUseChilkat.Size = new System.Drawing.Size(450, 22);
            this.cbUseChilkat.Text = "Use the Chilkat IMAP component";
            this.cbCustomName.Location = new System.Drawing.Point(10, 170);
            this.cbCustomName.Size = new System.Drawing.Size(200, 22);
            this.cbCustomName.Text = "Name the output";
            this.cbUseProjectName.Location = new System.Drawing.Point(220, 170);
            this.cbUseProjectName.Size = new System.Drawing.Size(150, 22);
            this.cbUseProjectName.Text = "with this name:";
            this.txtProjectName.Location = new System.Drawing.Point(380, 170);
            this.txtProjectName.Size = new System.Drawing.Size(200, 20);
            this.cboItemFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboItemFilter.Location = new System.Drawing.Point(10, 200);
            this.cboItemFilter.Size = new System.Drawing.Size(300, 21);
            this.cboItemFilter.Items.AddRange(new object[] { "All items" });
            this.cboItemFilter.SelectedIndexChanged += new System.EventHandler(this.cboItemFilter_SelectedIndexChanged);
            this.lblProfile.Location = new System.Drawing.Point(10, 230);
            this.lblProfile.Size = new System.Drawing.Size(110, 20);
            this.lblProfile.Text = "Profile:";
            this.cboProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboProfile.Location = new System.Drawing.Point(125, 228);
            this.cboProfile.Size = new System.Drawing.Size(300, 21);
            this.cboProfile.Items.AddRange(new object[] { "Default" });
            this.tabPageReport.Text = "Report";
            //
            // the bar below the tabs
            //
            this.lblStatus.Location = new System.Drawing.Point(10, 470);
            this.lblStatus.Size = new System.Drawing.Size(740, 20);
            this.lblStatus.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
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
            this.launchToolButton.Location = new System.Drawing.Point(360, 440);
            this.launchToolButton.Size = new System.Drawing.Size(100, 26);
            this.launchToolButton.Text = "Launch tool";
            this.launchToolButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.launchToolButton.Click += new System.EventHandler(this.LaunchTool_Click);
            this.backButton.Location = new System.Drawing.Point(470, 440);
            this.backButton.Size = new System.Drawing.Size(90, 26);
            this.backButton.Text = "Back";
            this.backButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            this.nextButton.Location = new System.Drawing.Point(565, 440);
            this.nextButton.Size = new System.Drawing.Size(90, 26);
            this.nextButton.Text = StringResource.Next;
            this.nextButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            this.closeButton.Location = new System.Drawing.Point(660, 440);
            this.closeButton.Size = new System.Drawing.Size(90, 26);
            this.closeButton.Text = "Close";
            this.closeButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.closeButton.Click += new System.EventHandler(this.CloseButton_Click);
            this.outputFileDialog.DefaultExt = "pst";
            this.bwMigration.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwMigration_DoWork);
            //
            // MainWindow
            //
            this.ClientSize = new System.Drawing.Size(760, 495);
            this.Controls.Add(this.tabWizard);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.linkVendorSite);
            this.Controls.Add(this.linkHelp);
            this.Controls.Add(this.launchToolButton);
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.nextButton);
            this.Controls.Add(this.closeButton);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PST Converter Wizard";
            this.Load += new System.EventHandler(this.MainWindow_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWindow_FormClosing);
            this.panelDestination.ResumeLayout(false);
            this.tabPageWizard.ResumeLayout(false);
            this.tabWizard.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabWizard;
        private System.Windows.Forms.TabPage tabPageWizard;
        private System.Windows.Forms.TabPage tabPageOptions;
        private System.Windows.Forms.TabPage tabPageReport;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblMigrationType;
        private System.Windows.Forms.Panel panelMigrationType;
        private System.Windows.Forms.ComboBox cboMigrationType;
        private System.Windows.Forms.Label lblSourceFolder;
        private System.Windows.Forms.TextBox txtSourceFolder;
        private System.Windows.Forms.Button sourceFolderBrowseButton;
        private System.Windows.Forms.TreeView treeSourceFolders;
        private System.Windows.Forms.Label lblReadingFolders;
        private System.Windows.Forms.Label lblTickFolders;
        private System.Windows.Forms.Panel panelProgress;
        private System.Windows.Forms.ProgressBar progressMigration;
        private System.Windows.Forms.Panel panelDestination;
        private System.Windows.Forms.Label detachedPSTLabel;
        private System.Windows.Forms.TextBox txtDestinationPath;
        private System.Windows.Forms.Button outputFolderBrowseButton;
        private System.Windows.Forms.Label exchangeTargetLocation;
        private System.Windows.Forms.Label archivepath;
        private System.Windows.Forms.Button selectBtn;
        private System.Windows.Forms.Panel exchangePSTArea;
        private System.Windows.Forms.Label lblAccountName;
        private System.Windows.Forms.TextBox txtAccountName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.TextBox txtServer;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.CheckBox chkSaveInSourceFolder;
        private System.Windows.Forms.Label lblExportOption;
        private System.Windows.Forms.ComboBox cboExportOption;
        private System.Windows.Forms.CheckBox chkAdjustTimeZone;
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
        private System.Windows.Forms.CheckBox cbNoDestinationFolder;
        private System.Windows.Forms.CheckBox cbMailboxPerSourceFolder;
        private System.Windows.Forms.CheckBox cbFilterItemTypes;
        private System.Windows.Forms.CheckBox cbMails;
        private System.Windows.Forms.CheckBox cbCalendars;
        private System.Windows.Forms.CheckBox cbContacts;
        private System.Windows.Forms.CheckBox cbLocalizedFolderNames;
        private System.Windows.Forms.CheckBox cbUseChilkat;
        private System.Windows.Forms.CheckBox cbCustomName;
        private System.Windows.Forms.CheckBox cbUseProjectName;
        private System.Windows.Forms.TextBox txtProjectName;
        private System.Windows.Forms.ComboBox cboItemFilter;
        private System.Windows.Forms.Label lblProfile;
        private System.Windows.Forms.ComboBox cboProfile;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.LinkLabel linkVendorSite;
        private System.Windows.Forms.LinkLabel linkHelp;
        private System.Windows.Forms.Button launchToolButton;
        private System.Windows.Forms.Button backButton;
        private System.Windows.Forms.Button nextButton;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.SaveFileDialog outputFileDialog;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.ComponentModel.BackgroundWorker bwMigration;
    }
}
