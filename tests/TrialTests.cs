/*
 * Tests trial expiry and the upgrade purchase path against shared static state: the registry
 * install date, Purchase.State and CheckInitAuto.affiliate. Each test saves the values it changes
 * and puts them back in a finally block, so that a failing assertion does not leave the next test
 * paid, expired or tagged with another affiliate.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using AbBilling;
using Microsoft.Win32;
using Obrotia.PluginsFramework;
using Obrotia.WashAndGo.BuyForms;
using Xunit;

namespace WashAndGo.Tests
{
    public class TrialTests
    {
        /// <summary>
        /// Reports every product id as bought.
        /// </summary>
        private class PaidPurchaseState : IPurchaseState
        {
            public bool IsBought(string productId)
            {
                return true;
            }
        }

        public TrialTests()
        {
            TestSetup.Init();
        }

        [Fact]
        public void Trial_ExpiresAfterTheTrialDays_UnlessTheFullVersionIsBought()
        {
            IPurchaseState unpaid = Purchase.State;
            try
            {
                ProgramManager.SetRegistryInstallDate();
                Assert.False(ProgramManager.TestExpired());
                Assert.False(ProgramManager.InitAutoCheck());

                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Obrotia\WashAndGo"))
                {
                    // Backdates the install date one day past the trial. If TrialDays were 30,
                    // this writes a date 31 days ago in round-trip format.
                    key.SetValue("InstallDate", DateTime.Now.AddDays(-ProgramManager.TrialDays - 1).ToString("o", CultureInfo.InvariantCulture));
                }
                Assert.True(ProgramManager.TestExpired());

                Purchase.State = new PaidPurchaseState();
                // Once the purchase is reported, the backdated date no longer counts as expired.
                Assert.True(ProgramManager.InitAutoCheck());
                Assert.False(ProgramManager.TestExpired());
            }
            finally
            {
                Purchase.State = unpaid;
                ProgramManager.SetRegistryInstallDate();
            }
        }

        [Fact]
        public void Upgrade_BuyOpensTheShopWithTheAffiliate()
        {
            string opened = TestSetup.FakeCommand("xdg-open");
            string affiliate = CheckInitAuto.affiliate;
            CheckInitAuto.affiliate = "partner 7";
            try
            {
                using (var form = new UpgradeForm(true))
                {
                    form.Show();
                    TestSetup.Find<Button>(form, "buttonBuy").PerformClick();
                }
                // The affiliate's space is expected to be escaped as %20 when it is appended to
                // the shop address.
                Assert.Equal(UpgradeForm.ShopAddress + "partner%207", TestSetup.ReadWhenWritten(opened));
            }
            finally
            {
                CheckInitAuto.affiliate = affiliate;
            }
        }
    }
}
