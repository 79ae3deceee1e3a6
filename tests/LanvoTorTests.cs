/*
 * Exercises a custom tab control, the filter-column rule editor, an e-mail check, the license
 * class and the firewall wrapper, each in its own independent xUnit test. The UI tests call
 * protected or private handlers directly, through reflection or Ui.Call with a handler name,
 * instead of sending real input, so no form has to be shown.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using LanvoTor;
using LanvoTor.Functions;
using LanvoTor.LicenseManager;
using NetFwTypeLib;
using Xunit;

namespace Flexcrypt.Tests
{
    public class LanvoTorTests
    {
        [Fact]
        public void TabControlShowsTheClickedPageAndRaisesCurrentPageChanged()
        {
            var tabs = new LanvoTor.TabControl { Size = new Size(500, 400) };
            tabs.TabPages.AddRange(new[] { new LanvoTor.TabPage { Title = "One" }, new LanvoTor.TabPage { Title = "Two" }, new LanvoTor.TabPage { Title = "Three" } });
            // Each page added to TabPages also becomes a child control, so three pages give a
            // count of three.
            Assert.Equal(3, tabs.Controls.Count);
            int changes = 0;
            // Counts raises so the test can check that one click fires the event exactly once.
            tabs.CurrentPageChanged += () => changes++;

            // The third tab starts at Offset1 + 2 * (ItemSize.Width + BorderWidth + TitlePadding).
            int top = tabs.Offset1 + 2 * (tabs.ItemSize.Width + tabs.BorderWidth + tabs.TitlePadding);
            // Offset2 + 30 and top + 40 land inside the band of the third tab, so the hit test
            // reports its zero-based index 2.
            Point inThird = new Point(tabs.Offset2 + 30, top + 40);
            Assert.Equal(2, tabs.GetHitTest(inThird.X, inThird.Y));
            // OnMouseDown is protected on Control, so it is invoked through reflection; a left
            // click at that point selects the page, shows it and raises CurrentPageChanged.
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tabs, new object[] { new MouseEventArgs(MouseButtons.Left, 1, inThird.X, inThird.Y, 0) });
            Assert.Equal(2, tabs.CurrentPage);
            Assert.True(tabs.TabPages[2].Visible);
            Assert.Equal(1, changes);
            // A point near the top-right corner hits no tab and gives -1.
            Assert.Equal(-1, tabs.GetHitTest(tabs.Width - 5, 5));

            // Removing the selected last page moves the selection to the new last page, index 1,
            // and shows it.
            tabs.TabPages.Remove(tabs.TabPages[2]);
            Assert.Equal(1, tabs.CurrentPage);
            Assert.True(tabs.TabPages[1].Visible);

            // After adding Four and removing page 0, the selection follows its page: Two shifts
            // from index 1 to 0, and Four, now at index 1, stays hidden.
            tabs.TabPages.Add(new LanvoTor.TabPage { Title = "Four" });
            tabs.TabPages.Remove(tabs.TabPages[0]);
            Assert.Equal("Two", tabs.TabPages[tabs.CurrentPage].Title);
            Assert.False(tabs.TabPages[1].Visible);
        }

        [Fact]
        public void FilterColumnRulesSetTheirStatusAndTheDirtyFlag()
        {
            // A new column starts with the known-status rule at ASK and no unsaved change.
            var fc = new FilterColumn();
            Assert.Equal(FilterColumn.EncryptStatus.ASK, fc.encryptStatusKnown);
            Assert.False(fc.dirty);
            // Each Yes, No or Unset picture handler sets its rule and marks the column dirty; the
            // chosen picture also gets an image.
            Ui.Call(fc, "pictureBoxKnownYes_Click");
            Ui.Call(fc, "pictureBoxUnknownNo_Click");
            Assert.Equal(FilterColumn.EncryptStatus.ALWAYS, fc.encryptStatusKnown);
            Assert.Equal(FilterColumn.EncryptStatus.NEVER, fc.encryptStatusUnknown);
            Assert.True(fc.dirty);
            Assert.NotNull(fc.pictureBoxKnownYes.Image);

            // Unset returns the known-status rule to ASK.
            Ui.Call(fc, "pictureBoxKnownUnset_Click");
            Assert.Equal(FilterColumn.EncryptStatus.ASK, fc.encryptStatusKnown);
            Ui.Call(fc, "pictureBoxKnownInfoNo_Click");
            Ui.Call(fc, "pictureBoxUnknownInfoNo_Click");
            Assert.Equal(FilterColumn.InfoStatus.NEVER, fc.infoStatusKnown);
            Assert.Equal(FilterColumn.InfoStatus.NEVER, fc.infoStatusUnknown);
            // A later click on the same row overrides the earlier one, so Yes replaces No.
            Ui.Call(fc, "pictureBoxUnknownInfoYes_Click");
            Assert.Equal(FilterColumn.InfoStatus.ALWAYS, fc.infoStatusUnknown);

            // Clearing dirty first shows that toggling the bypass check box on its own also sets
            // it.
            fc.dirty = false;
            fc.checkBoxByPass.Checked = !fc.checkBoxByPass.Checked;
            Assert.True(fc.dirty);
        }

        /// <summary>
        /// Valid cases are a plain address and a dotted, tagged, multi-level one; invalid ones lack
        /// a dot after the @, lack the @, double it, or are empty or null.
        /// </summary>
        [Theory]
        [InlineData("ann@example.com", true)]
        [InlineData("first.last+tag@mail.example.co.uk", true)]
        [InlineData("ann@example", false)]
        [InlineData("ann.example.com", false)]
        [InlineData("ann@@example.com", false)]
        [InlineData("", false)]
        [InlineData(null, false)]
        public void IsValidEmailTellsGoodFromBadAddresses(string address, bool valid)
        {
            Assert.Equal(valid, StringHandling.IsValidEmail(address));
        }

        [Fact]
        public void LicenseRefusesEveryKeyAndReportsNoFeatures()
        {
            var license = new License(1, "Flexcrypt", 1, 0, "secret", "{00000000-0000-0000-0000-000000000000}");
            // For every candidate key the license must refuse it, leave validLicense false and
            // report zero features and zero days left.
            foreach (string key in new[] { "", "AAAA-BBBB-CCCC-DDDD", "YOUR_LICENSE_KEY" })
            {
                Assert.False(license.ValidateLicense(key));
                Assert.False(license.validLicense);
                Assert.Equal(0, license.GetFeatures());
                Assert.Equal(0, license.GetDaysLeft());
            }
        }

        [Fact]
        public void XPFirewallAuthorizesAnApplication()
        {
            // The authorized-applications collection is read once up front and checked after each
            // wrapper call to see what that call registered.
            var applications = new NetFwMgr().LocalPolicy.CurrentProfile.AuthorizedApplications;
            // Adding before Initialize throws, and the last assertion shows that this failed call
            // left no entry for its path; Item throws FileNotFoundException for a path with no
            // entry.
            Assert.ThrowsAny<Exception>(() => new XPFirewall().AddApplication("/opt/a.exe", "A"));

            var firewall = new XPFirewall();
            firewall.Initialize();
            // Initialize and SetExceptionNotAllowed(false) come before AddApplication, which then
            // registers the path, enabled, under the given name.
            firewall.SetExceptionNotAllowed(false);
            firewall.AddApplication("/opt/Flexcrypt.exe", "Flexcrypt");
            INetFwAuthorizedApplication app = applications.Item("/opt/Flexcrypt.exe");
            Assert.Equal("Flexcrypt", app.Name);
            Assert.True(app.Enabled);

            // AuthorizeApplication takes the name first and the path second, the reverse of
            // AddApplication, and works on a fresh instance without Initialize.
            new XPFirewall().AuthorizeApplication("Service", "/opt/TProxy.exe");
            Assert.Equal("Service", applications.Item("/opt/TProxy.exe").Name);
            Assert.Throws<System.IO.FileNotFoundException>(() => applications.Item("/opt/a.exe"));
        }
    }
}
