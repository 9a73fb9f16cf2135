using System.Windows.Forms;

namespace PSTConverterWizard
{
    public partial class MainWindow : Form
    {
        private void setLabelText(int value)
        {
            try
            {

                if (ca33b33dcc0ff199158564cbf5962f625.InvokeRequired)
                {
                    Invoke(new MethodInvoker(delegate { setLabelText(value); }));
                }
                else
                {
                    switch (value)
                    {
                        case 1:
                            this.ca33b33dcc0ff199158564cbf5962f625.TabPages[0].Text = StringResource.MigratingMail_GUIText;
                            this.ca33b33dcc0ff199158564cbf5962f625.TabPages.Remove(this.c99206758af37012de77f9bf5960a76af);
                            this.ca33b33dcc0ff199158564cbf5962f625.TabPages.Remove(this.c277a7352c926157ef9d7c6ce65280ba9);
                            this.c325947b76e9c93e25bbeaaec8531638c.Visible = true;
                            this.cea3805415f78844d16d1cc984d02fa1d.Visible = false;
                            this.c63e1edef719faf52471ad8a06ac2d58b.Visible = false;
                            this.c3b2980338e05470c51fcf34350baa74b.Visible = false;
                            this.cd669e9d21fa1270308f57aaff1ea9475.Visible = false;
                            this.c5bfbcec39473bc401b30709e74890c74.Visible = false;
                            this.c4a488f1041cac4d5aee2cf1edc8c84db.Visible = false;
                            this.c2a3af7f3107a3a2b0d846841bf7233e6.Visible = false;
                            this.c3763abeef054ef5ec40dbed57224a843.Visible = false;
                            this.c6c78402c420d470392480eece1ccf05f.Visible = false;
                            this.c0c8e2c56b3f38173d359ed5a9a1fdfe4.Visible = false;
                            this.c3193771698354aedce390e243365e5a6.Visible = false;
                            break;
                        case 2:
                            this.ca33b33dcc0ff199158564cbf5962f625.TabPages[0].Text = StringResource.Migrate_GUIText;
                            this.cea3805415f78844d16d1cc984d02fa1d.Visible = true;
                            this.c2a3af7f3107a3a2b0d846841bf7233e6.Visible = true;
                            this.c3b2980338e05470c51fcf34350baa74b.Visible = true;
                            this.cd669e9d21fa1270308f57aaff1ea9475.Visible = true;
                            this.c5bfbcec39473bc401b30709e74890c74.Visible = true;
                            this.c4a488f1041cac4d5aee2cf1edc8c84db.Visible = true;
                            this.c63e1edef719faf52471ad8a06ac2d58b.Visible = true;
                            this.c325947b76e9c93e25bbeaaec8531638c.Visible = false;
                            this.c3763abeef054ef5ec40dbed57224a843.Visible = false;
                            this.c6c78402c420d470392480eece1ccf05f.Visible = false;
                            this.c0c8e2c56b3f38173d359ed5a9a1fdfe4.Visible = false;
                            this.c3193771698354aedce390e243365e5a6.Visible = false;
                            this.ca33b33dcc0ff199158564cbf5962f625.TabPages.Remove(this.c99206758af37012de77f9bf5960a76af);
                            this.ca33b33dcc0ff199158564cbf5962f625.TabPages.Remove(this.c277a7352c926157ef9d7c6ce65280ba9);
                            break;
                        case 3:
                            this.ca33b33dcc0ff199158564cbf5962f625.TabPages[0].Text = StringResource.SelectMigratedData_GUIText;
                            this.c3763abeef054ef5ec40dbed57224a843.Visible = true;
                            this.cea3805415f78844d16d1cc984d02fa1d.Visible = true;
                            this.c2a3af7f3107a3a2b0d846841bf7233e6.Visible = true;
                            this.c3b2980338e05470c51fcf34350baa74b.Visible = false;
                            this.c5bfbcec39473bc401b30709e74890c74.Visible = false;
                            this.cd669e9d21fa1270308f57aaff1ea9475.Visible = false;
                            this.c4a488f1041cac4d5aee2cf1edc8c84db.Visible = false;
                            this.c325947b76e9c93e25bbeaaec8531638c.Visible = false;
                            this.c63e1edef719faf52471ad8a06ac2d58b.Visible = false;
                            this.c6c78402c420d470392480eece1ccf05f.Visible = false;
                            this.ca043ded36363f1f3172821b8d2a1aa63.Text = StringResource.Next;
                            this.ca33b33dcc0ff199158564cbf5962f625.TabPages.Remove(this.c99206758af37012de77f9bf5960a76af);
                            this.ca33b33dcc0ff199158564cbf5962f625.TabPages.Remove(this.c277a7352c926157ef9d7c6ce65280ba9);
                            break;
                        case 4:
                            this.ca33b33dcc0ff199158564cbf5962f625.TabPages[0].Text = StringResource.SelectDestination_GUIText;
                            this.c6c78402c420d470392480eece1ccf05f.Visible = true;
                            this.c3763abeef054ef5ec40dbed57224a843.Visible = false;
                            this.ca043ded36363f1f3172821b8d2a1aa63.Text = StringResource.Migrate;
                            if (this.c4ba8e5d54037d01876abd8d0f470f4a7 == 21 || this.c4ba8e5d54037d01876abd8d0f470f4a7 == 23)
                            {
                                if (this.c12148cb3b404e0cab7e513fb692a5c27.Checked)
                                {
                                    this.ca043ded36363f1f3172821b8d2a1aa63.Text = StringResource.TimeZoneWarning;
                                }
                            }
                            this.ca33b33dcc0ff199158564cbf5962f625.TabPages.Insert(1, this.c99206758af37012de77f9bf5960a76af);
                            this.loadTree();
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, c56c81c804346ca0949684bd83bd52006, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
