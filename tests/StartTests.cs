/*
 * Checks the window's state as soon as it opens: the first page is shown, the type list is filled,
 * and only the source box is visible.
 */
using System.Windows.Forms;
using Xunit;

namespace PSTConverterWizard.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheWindowOpensOnTheTypeAndSourcePageWithAllTypes()
        {
            using (Wizard wizard = new Wizard())
            {
                Assert.Equal(Wizard.FirstPage, wizard.Page);
                // The full type list is expected to be there at start, before any page change.
                Assert.Equal(28, wizard.Get<ComboBox>(Wizard.TypeList).Items.Count);
                Assert.True(wizard.Get<TextBox>(Wizard.SourceBox).Visible);
                Assert.False(wizard.Get<TreeView>(Wizard.Tree).Visible);
                Assert.False(wizard.Get<Panel>("panelDestination").Visible);
            }
        }
    }
}
