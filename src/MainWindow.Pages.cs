/*
 * Switches the wizard's first tab between four page states, set by an integer from 1 to 4. Each
 * state renames that tab, shows or hides the designer's controls and adds or removes the Options
 * and Report tabs. Page 4 also sets the Next button's caption and calls CollectCheckedFolders.
 * Calls from a non-UI thread are re-run on the UI thread, and any exception ends in an error
 * message box, so a failed switch never reaches the caller.
 */
using System.Windows.Forms;

namespace PSTConverterWizard
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Any value other than 1 to 4 matches no case and changes nothing. Each case sets only
        /// some controls, so controls it leaves alone keep whatever state the previous page gave
        /// them.
        /// </summary>
        private void ShowPage(int value)
        {
            try
            {

                if (tabWizard.InvokeRequired)
                {
                    // Invoke blocks until the UI thread has run ShowPage again with the same
                    // value; that second call takes the else branch.
                    Invoke(new MethodInvoker(delegate { ShowPage(value); }));
                }
                else
                {
                    switch (value)
                    {
                        // The progress state hides every input control and the Options and Report
                        // tabs, leaving only the progress panel and its marquee bar.
                        case 1:
                            this.tabWizard.TabPages[0].Text = StringResource.MigratingMail_GUIText;
                            this.tabWizard.TabPages.Remove(this.tabPageOptions);
                            this.tabWizard.TabPages.Remove(this.tabPageReport);
                            this.panelProgress.Visible = true;
                            this.lblDescription.Visible = false;
                            this.panelMigrationType.Visible = false;
                            this.txtSourceFolder.Visible = false;
                            this.sourceFolderBrowseButton.Visible = false;
                            this.lblSourceFolder.Visible = false;
                            this.lblMigrationType.Visible = false;
                            this.lblTitle.Visible = false;
                            this.treeSourceFolders.Visible = false;
                            this.panelDestination.Visible = false;
                            this.lblReadingFolders.Visible = false;
                            this.lblTickFolders.Visible = false;
                            break;
                        // The first input page shows the title, the migration-type panel and the
                        // source-folder row, and hides the tree, the destination panel and both
                        // tree labels.
                        case 2:
                            this.tabWizard.TabPages[0].Text = StringResource.Migrate_GUIText;
                            this.lblDescription.Visible = true;
                            this.lblTitle.Visible = true;
                            this.txtSourceFolder.Visible = true;
                            this.sourceFolderBrowseButton.Visible = true;
                            this.lblSourceFolder.Visible = true;
                            this.lblMigrationType.Visible = true;
                            this.panelMigrationType.Visible = true;
                            this.panelProgress.Visible = false;
                            this.treeSourceFolders.Visible = false;
                            this.panelDestination.Visible = false;
                            this.lblReadingFolders.Visible = false;
                            this.lblTickFolders.Visible = false;
                            this.tabWizard.TabPages.Remove(this.tabPageOptions);
                            this.tabWizard.TabPages.Remove(this.tabPageReport);
                            break;
                        // The folder tree page hides the source row and the type panel. It also
                        // puts back the Next caption, since page 4 changes it.
                        case 3:
                            this.tabWizard.TabPages[0].Text = StringResource.SelectMigratedData_GUIText;
                            this.treeSourceFolders.Visible = true;
                            this.lblDescription.Visible = true;
                            this.lblTitle.Visible = true;
                            this.txtSourceFolder.Visible = false;
                            this.lblSourceFolder.Visible = false;
                            this.sourceFolderBrowseButton.Visible = false;
                            this.lblMigrationType.Visible = false;
                            this.panelProgress.Visible = false;
                            this.panelMigrationType.Visible = false;
                            this.panelDestination.Visible = false;
                            this.nextButton.Text = StringResource.Next;
                            this.tabWizard.TabPages.Remove(this.tabPageOptions);
                            this.tabWizard.TabPages.Remove(this.tabPageReport);
                            break;
                        case 4:
                            this.tabWizard.TabPages[0].Text = StringResource.SelectDestination_GUIText;
                            this.panelDestination.Visible = true;
                            this.treeSourceFolders.Visible = false;
                            this.nextButton.Text = StringResource.Migrate;
                            // For migration types 21 and 23 with time-zone adjustment ticked, the
                            // button shows the warning text instead of Migrate.
                            if (this.intMigrationType == 21 || this.intMigrationType == 23)
                            {
                                if (this.chkAdjustTimeZone.Checked)
                                {
                                    this.nextButton.Text = StringResource.TimeZoneWarning;
                                }
                            }
                            // Only this page puts Options back, as the second tab; pages 1 to 3
                            // remove it.
                            this.tabWizard.TabPages.Insert(1, this.tabPageOptions);
                            // The ticked folders are read each time page 4 is shown, so going back
                            // and changing the ticks is picked up on the next visit.
                            this.CollectCheckedFolders();
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, strApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
