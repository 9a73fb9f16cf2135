/*
 * Reconfigures the wizard's destination and option controls whenever the migration type combo box
 * changes. The handler first resets the shared widgets, destination text, checkboxes and options
 * tab, records the selected index in intMigrationType, then branches on it: index 0 and 16 build a
 * timestamped desktop folder path, 21 to 27 hide the path box and show a target-location area, 19
 * searches application data for a profile folder, and other indexes get a timestamped desktop path
 * with export options for some types. Each branch also sets strPathSeparator. Two helpers show the
 * time-zone controls and an optional widget pair, and a second handler stores the chosen export
 * option.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace PSTConverterWizard
{
    public partial class MainWindow : System.Windows.Forms.Form
    {
        private void cboMigrationType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every branch below starts from this reset state, so controls shown for a previously
            // selected type do not stay visible when the user switches types.
            resetStatusLabel.Text = Constants.waitingForAction;

            // widgets
            DetachedOnlywidget.Visible = false;
            ExchangePSTWidget.Visible = false;
            GroupWiseToolWidget.Visible = false;
            DominoWidget.Visible = false;
            UnitedLayerWidget.Visible = false;
            LotusnotesWidget.Visible = false;

            // textbox
            txtDestinationPath.Text = "";

            // button
            outputFolderBrowseButton.Enabled = true;

            // checkbox
            chkSaveInSourceFolder.Checked = false;
            // Display to Choose to append CSV data
            appendCheckBox.Visible = false;
            chkAppendCSVData.Visible = false;
            // remove tabpage if it exist
            tabWizard.TabPages.Remove(tabPageOptions);

            // The index is kept in a field rather than a local, and every decision in this handler
            // compares against its raw numeric value, so reordering the combo box items changes
            // which branch runs.
            intMigrationType = cboMigrationType.SelectedIndex;

            // Index 0 is handled completely here and returns early; without the return, the hide
            // block after this branch would disable the extraction radio buttons and time-zone
            // controls it just turned on.
            if (intMigrationType == 0)
            {
                // we show ...
                detachedPSTLabel.Visible = true;
                txtDestinationPath.Visible = true;
                outputFolderBrowseButton.Visible = true;

                // we hide the following
                exchangeTargetLocation.Visible = false;
                exchangePSTArea.Visible = false;
                archivepath.Visible = false;
                selectBtn.Visible = false;
                DetachedOnlywidget.Visible = false;
                GroupWiseToolWidget.Visible = false;
                ExchangePSTWidget.Visible = false;
                DominoWidget.Visible = false;

                extractionDecisionArea.Visible = true;
                ShowTimeZoneSelection();

                chkSaveInSourceFolder.Visible = false;
                cboExportOption.Enabled = false;
                cboExportOption.Visible = false;
                lblExportOption.Visible = false;

                // The path is built in two steps: first the desktop folder, which also becomes the
                // dialog's starting directory, then the project folder name is appended.
                txtDestinationPath.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                outputFileDialog.InitialDirectory = txtDestinationPath.Text;

                strPathSeparator = Constants.emptySeparator;
                outputFileDialog.Filter = Constants.foldersFilter;

                // The yyyyMMddHHmmss format gives a 14-digit stamp, so repeated runs get distinct
                // names that sort in time order, such as strProjectName "Proj" giving "Proj_"
                // followed by the 14 digits.
                string dt = DateTime.Now.ToString("yyyyMMddHHmmss");
                string strTempArchive = strProjectName + "_" + dt;
                outputFileDialog.FileName = strTempArchive;

                // Unlike the other desktop paths in this handler, this one ends with a trailing
                // backslash, giving Desktop\Proj_<stamp>\ as a folder path.
                txtDestinationPath.Text = txtDestinationPath.Text + "\\" + strTempArchive + "\\";

                extractionDecisionArea.Enabled = true;
                radButtonExtractBasic.Enabled = true;
                radButtonExtractFull.Enabled = true;
                LotusnotesWidget.Enabled = false;
                return;
            }

            // we hide the following
            extractionDecisionArea.Visible = false;
            chkAdjustTimeZone.Visible = false;
            cboTimeZone.Visible = false;
            chkAdjustTimeZone.Enabled = false;
            cboTimeZone.Enabled = false;
            LotusnotesWidget.Enabled = true;
            extractionDecisionArea.Enabled = false;
            radButtonExtractBasic.Enabled = false;
            radButtonExtractFull.Enabled = false;

            // Indexes 21 through 27 share one layout in which the destination text box is hidden
            // and the target-location area is shown; the inner chain only changes captions and
            // which extra options appear.
            if (intMigrationType >= 21 && intMigrationType <= 27)
            {
                if (intMigrationType == 21)
                {
                    // Types 21 and 23 set the same tab and system labels and both pass a caption
                    // to the option helper; they differ only in the target text and the caption
                    // string.
                    tabPageOptions.Text = StringTable.Get(17745);
                    exchangeSystemLabel.Text = StringTable.Get(17776);
                    exchangeTargetLocation.Text = StringTable.Get(17825);
                    appendCheckBox.Visible = true;
                    ShowTimeZoneSelection();
                    ShowLotusNotesOption(StringTable.Get(17870));
                }
                else if (intMigrationType == 22)
                {
                    // Type 22 is the one index in this range that does not call
                    // ShowTimeZoneSelection, so the time-zone controls stay hidden and disabled
                    // from the reset above.
                    exchangeTargetLocation.Text = StringTable.Get(11522);
                }
                else if (intMigrationType == 23)
                {
                    tabPageOptions.Text = StringTable.Get(17745);
                    exchangeSystemLabel.Text = StringTable.Get(17776);
                    exchangeTargetLocation.Text = StringTable.Get(18004);
                    appendCheckBox.Visible = true;
                    ShowTimeZoneSelection();
                    ShowLotusNotesOption(StringTable.Get(9430));
                }
                else if (intMigrationType == 24)
                {
                    exchangeTargetLocation.Text = StringTable.Get(18041);
                    appendCheckBox.Visible = true;
                    ShowTimeZoneSelection();
                }
                else if (intMigrationType == 25)
                {
                    exchangeTargetLocation.Text = StringTable.Get(18090);
                    appendCheckBox.Visible = true;
                    ShowTimeZoneSelection();
                }
                else if (intMigrationType == 26)
                {
                    exchangeTargetLocation.Text = StringTable.Get(18143);
                    appendCheckBox.Visible = true;
                    ShowTimeZoneSelection();
                }
                else if (intMigrationType == 27)
                {
                    exchangeTargetLocation.Text = StringTable.Get(18188);
                    appendCheckBox.Visible = true;
                    ShowTimeZoneSelection();
                }

                strPathSeparator = StringTable.Get(8331);
                chkSaveInSourceFolder.Visible = false;
                cboExportOption.Enabled = false;
                cboExportOption.Visible = false;
                lblExportOption.Visible = false;

                // The append-CSV checkbox is offered only for 24 through 27; for 21, 22 and 23 it
                // stays hidden even though appendCheckBox may be visible.
                if (intMigrationType == 21 || intMigrationType == 22 || intMigrationType == 23)
                    chkAppendCSVData.Visible = false;
                else
                    chkAppendCSVData.Visible = true;

                detachedPSTLabel.Visible = false;
                txtDestinationPath.Visible = false;
                outputFolderBrowseButton.Visible = false;

                // we show ...
                exchangeTargetLocation.Visible = true;
                exchangePSTArea.Visible = true;
                archivepath.Visible = true;
                selectBtn.Visible = true;

                string projectTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                // The hidden destination box holds only the timestamp here, not a folder path,
                // since the target location is chosen through the area shown above.
                txtDestinationPath.Text = projectTime;

                // This overrides the enable done in the shared hide block, so the widget ends up
                // enabled only for types 21 and 23.
                LotusnotesWidget.Enabled = false;
                if (intMigrationType == 21)
                {
                    LotusnotesWidget.Enabled = true;
                }
                else if (intMigrationType == 23)
                {
                    // For 23 and 27 the DetachedOnlywidget caption comes from the string table and
                    // differs between the two; 27 additionally shows GroupWiseToolWidget and
                    // DominoWidget, while 23 keeps them hidden.
                    DetachedOnlywidget.Visible = true;
                    DetachedOnlywidget.Text = StringTable.Get(18231);
                    ExchangePSTWidget.Visible = true;
                    GroupWiseToolWidget.Visible = false;
                    DominoWidget.Visible = false;
                    LotusnotesWidget.Enabled = true;
                }
                else if (intMigrationType == 27)
                {
                    DetachedOnlywidget.Visible = true;
                    DetachedOnlywidget.Text = StringTable.Get(18258);
                    GroupWiseToolWidget.Visible = true;
                    ExchangePSTWidget.Visible = true;
                    DominoWidget.Visible = true;
                }
                else
                {
                    DetachedOnlywidget.Visible = false;
                    GroupWiseToolWidget.Visible = false;
                    ExchangePSTWidget.Visible = false;
                    DominoWidget.Visible = false;
                }
            }
            else if (intMigrationType == 16)
            {
                // we show ...
                detachedPSTLabel.Visible = true;
                // Type 16 uses the same desktop-folder layout as index 0 but does not return, has
                // no extraction controls, takes its dialog filter from the string table, and
                // appends a string-table suffix instead of a trailing backslash.
                txtDestinationPath.Visible = true;
                outputFolderBrowseButton.Visible = true;

                // we hide the following
                exchangeTargetLocation.Visible = false;
                exchangePSTArea.Visible = false;
                archivepath.Visible = false;
                selectBtn.Visible = false;
                DetachedOnlywidget.Visible = false;
                GroupWiseToolWidget.Visible = false;
                ExchangePSTWidget.Visible = false;
                DominoWidget.Visible = false;
                chkSaveInSourceFolder.Visible = false;
                cboExportOption.Enabled = false;
                cboExportOption.Visible = false;
                lblExportOption.Visible = false;

                txtDestinationPath.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                outputFileDialog.InitialDirectory = txtDestinationPath.Text;
                strPathSeparator = Constants.emptySeparator;

                string dt = DateTime.Now.ToString("yyyyMMddHHmmss");
                string strTempArchive = strProjectName + "_" + dt;
                outputFileDialog.FileName = strTempArchive;
                outputFileDialog.Filter = StringTable.Get(18289);

                txtDestinationPath.Text = txtDestinationPath.Text + "\\" + strTempArchive + StringTable.Get(18320);
                LotusnotesWidget.Enabled = false;
            }
            else
            {
                // Export options are shown by default for every remaining type, then switched off
                // again for 19 and for types outside the list below.
                cboExportOption.Enabled = true;
                cboExportOption.Visible = true;
                lblExportOption.Visible = true;

                // we show ...
                detachedPSTLabel.Visible = true;
                txtDestinationPath.Visible = true;
                outputFolderBrowseButton.Visible = true;

                // we hide the following
                exchangeTargetLocation.Visible = false;
                exchangePSTArea.Visible = false;
                archivepath.Visible = false;
                selectBtn.Visible = false;
                DetachedOnlywidget.Visible = false;
                GroupWiseToolWidget.Visible = false;
                ExchangePSTWidget.Visible = false;
                DominoWidget.Visible = false;

                if (intMigrationType == 19)
                {
                    LotusnotesWidget.Enabled = false;
                    chkSaveInSourceFolder.Visible = false;
                    // bProfileFound starts false and becomes true only when a profile directory is
                    // located further down.
                    bProfileFound = false;
                    cboExportOption.Enabled = false;
                    cboExportOption.Visible = false;
                    lblExportOption.Visible = false;

                    string profileRoot = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                    profileRoot += StringTable.Get(18329);
                    // If the profile root is missing, the handler stops after the warning, leaving
                    // the destination text empty from the reset and bProfileFound false.
                    if (!Directory.Exists(profileRoot))
                    {
                        MessageBox.Show(StringTable.Get(18372), strApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    string profileName = string.Empty;
                    // The second line of a file under application data names the preferred profile
                    // after a string-table token is removed; the first line is read and discarded.
                    // Any exception, including a file with fewer than two lines, is swallowed and
                    // leaves profileName empty or null, which the check below treats as no
                    // preference.
                    try
                    {
                        string profileFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                        profileFile += StringTable.Get(18512);
                        using (StreamReader reader = new StreamReader(profileFile))
                        {
                            reader.ReadLine();
                            profileName = reader.ReadLine();
                            profileName = profileName.Replace(StringTable.Get(18563), "");
                        }
                    }
                    catch
                    {
                    }

                    strPathSeparator = StringTable.Get(8331);
                    DirectoryInfo profileRootInfo = new DirectoryInfo(profileRoot);
                    string profilePath = string.Empty;

                    // A named profile is used only when its folder actually exists under the root;
                    // otherwise the first subdirectory whose name ends with a string-table suffix
                    // is taken, in whatever order the file system enumerates them.
                    if (!string.IsNullOrEmpty(profileName) && Directory.Exists(profileRoot + "\\" + profileName))
                    {
                        profilePath = profileRoot + "\\" + profileName;
                    }
                    else
                    {
                        foreach (DirectoryInfo directory in profileRootInfo.EnumerateDirectories())
                        {
                            if (directory.Name.EndsWith(StringTable.Get(18598)))
                            {
                                profilePath = directory.FullName;
                                break;
                            }
                        }
                    }

                    // An empty profilePath means neither lookup matched; only then is the warning
                    // shown and the destination left unchanged.
                    if (profilePath.Length > 0)
                    {
                        bProfileFound = true;
                        // The suffix is appended before storing, so strProfileDirectory and the
                        // destination box hold the full profile subfolder path, not just the
                        // profile directory.
                        profilePath += StringTable.Get(18615);
                        strProfileDirectory = profilePath;
                        txtDestinationPath.Text = strProfileDirectory;
                    }
                    else
                    {
                        MessageBox.Show(StringTable.Get(18654), strApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                else
                {
                    // Only these six types offer the export option combo box and the
                    // save-in-source-folder checkbox.
                    if (intMigrationType == 5 || intMigrationType == 12 || intMigrationType == 13 ||
                        intMigrationType == 14 || intMigrationType == 17 || intMigrationType == 20)
                    {
                        cboExportOption.Enabled = true;
                        cboExportOption.Visible = true;
                        lblExportOption.Visible = true;
                        chkSaveInSourceFolder.Visible = true;
                    }
                    else
                    {
                        cboExportOption.Enabled = false;
                        cboExportOption.Visible = false;
                        lblExportOption.Visible = false;
                        chkSaveInSourceFolder.Visible = false;
                    }

                    if (intMigrationType == 18)
                        chkSaveInSourceFolder.Visible = false;

                    // When saving beside the source, the destination is the parent of
                    // strSourceDirectory: "C:\Data\Mail" gives "C:\Data", while a value with no
                    // backslash is used whole. The browse button is disabled because the path is
                    // fixed by the source.
                    if (chkSaveInSourceFolder.Checked)
                    {
                        int lastSeparator = strSourceDirectory.LastIndexOf('\\');
                        if (lastSeparator != -1)
                            txtDestinationPath.Text = strSourceDirectory.Substring(0, lastSeparator);
                        else
                            txtDestinationPath.Text = strSourceDirectory;
                        strPathSeparator = StringTable.Get(8331);
                        outputFolderBrowseButton.Enabled = false;
                    }
                    else
                    {
                        // Otherwise the destination is Desktop\Proj_<stamp> for strProjectName
                        // "Proj", without the trailing backslash that index 0 adds.
                        string dt = DateTime.Now.ToString("yyyyMMddHHmmss");
                        string strTempDetachedLocation = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                        strTempDetachedLocation += string.Concat("\\", strProjectName, "_", dt);
                        txtDestinationPath.Text = strTempDetachedLocation;
                        strPathSeparator = StringTable.Get(8331);
                    }
                }
            }
        }

        /// <summary>
        /// The combo box follows the checkbox state, so showing the controls never leaves a time
        /// zone selectable while adjustment is unchecked.
        /// </summary>
        private void ShowTimeZoneSelection()
        {
            chkAdjustTimeZone.Visible = true;
            cboTimeZone.Visible = true;
            chkAdjustTimeZone.Enabled = true;
            if (chkAdjustTimeZone.Checked)
                cboTimeZone.Enabled = true;
            else
                cboTimeZone.Enabled = false;
        }

        /// <summary>
        /// When bShowLotusNotesOption is false the widgets stay hidden and the checkbox is cleared,
        /// so a check left from an earlier selection cannot carry into this one. When true, the
        /// status label changes only if the widget is already checked.
        /// </summary>
        private void ShowLotusNotesOption(string optionText)
        {
            if (bShowLotusNotesOption)
            {
                LotusnotesWidget.Visible = true;
                UnitedLayerWidget.Visible = true;
                UnitedLayerWidget.Text = optionText;
                if (LotusnotesWidget.Checked)
                    resetStatusLabel.Text = StringTable.Get(6022);
            }
            else
            {
                LotusnotesWidget.Checked = false;
            }
        }

        private void cboExportOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The raw index is stored as the selected export option; WinForms reports -1 when no
            // item is selected.
            intSelectedExportOption = cboExportOption.SelectedIndex;
        }
    }
}
