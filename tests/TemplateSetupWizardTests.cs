/*
 * Drives TemplateSetupWizard through Driver.Run, first with no presets (site page, then the
 * template page) and then with the folder preset. After Finish it checks that every text field
 * comes back trimmed. It also checks that the three mail fields keep Next on the page until each
 * holds a valid list of addresses, with only the first failing field marked.
 */
using System.Windows.Forms;
using ConnectForCRM.Wizard;
using Xunit;
using static Tests.Driver;

namespace Tests
{
    public class TemplateSetupWizardTests
    {
        [Fact]
        public void FinishReturnsWhatWasTypedOnEachPage()
        {
            // With no presets there are two steps. Next on the template page is Finish.
            var wizard = new TemplateSetupWizard();
            Assert.True(Run(wizard,
                form => { Find<TextBox>(form, "TextBoxPhysicalPath").Text = "/srv/site "; Next(form); },
                form =>
                {
                    var page = (TemplateSetupControl)Current(wizard);
                    page.BlackListDomains = " spam.example ";
                    page.ConfirmationEmailFrom = "a@b.com";
                    page.NotificationEmailFrom = "c@d.org";
                    page.NotificationEmailTo = "e@f.net";
                    // LogEnabled is set through the page and read back from the wizard after
                    // Finish.
                    page.LogEnabled = true;
                    page.LogName = " registrations ";
                    page.DefaultRolesCRMConnector = " CrmUsers ";
                    page.DefaultRolesEPiServer = "WebEditors ";
                    Next(form);
                }));

            Assert.Equal("/srv/site", wizard.DestinationFolder);
            Assert.Equal("spam.example", wizard.BlackListDomains);
            Assert.Equal("a@b.com", wizard.ConfirmationEmailFrom);
            Assert.Equal("c@d.org", wizard.NotificationEmailFrom);
            Assert.Equal("e@f.net", wizard.NotificationEmailTo);
            Assert.True(wizard.LogEnabled);
            Assert.Equal("registrations", wizard.LogName);
            Assert.Equal("CrmUsers", wizard.DefaultRolesCRMConnector);
            Assert.Equal("WebEditors", wizard.DefaultRolesEPiServer);
        }

        [Fact]
        public void NextStaysUntilTheMailFieldsHoldAddresses()
        {
            // The preset folder leaves only the template page. The first Next, with all mail
            // fields empty, stays and marks the confirmation field.
            var wizard = new TemplateSetupWizard { DestinationFolder = "/srv/site" };
            string errors = null;
            Assert.True(Run(wizard,
                form => Next(form),
                form =>
                {
                    errors = Errors(Current(wizard));
                    var page = (TemplateSetupControl)Current(wizard);
                    // A list mixing ";" and "," with spaces around it is accepted, as are a dot
                    // before the at sign and a hyphen in the domain. Run returning true shows that
                    // Finish got through.
                    page.ConfirmationEmailFrom = " a@b.com; c@d.org, e.f@g-h.net ";
                    page.NotificationEmailFrom = "c@d.org";
                    page.NotificationEmailTo = "e@f.net";
                    Next(form);
                }));

            Assert.Equal("TextBoxConfirmationEmailFrom: Confirmation senders must have a value", errors);
        }

        /// <summary>
        /// Fields are checked in screen order, each for a value then for its addresses, and only
        /// the first bad one is marked.
        /// </summary>
        [Theory]
        [InlineData("a@b.com,c@d.org;nobody", "", "", "TextBoxConfirmationEmailFrom: Confirmation senders are in wrong format")]
        [InlineData("a@b.com", "", "bad", "TextBoxNotificationEmailFrom: Notification senders must have a value")]
        [InlineData("a@b.com", "c@d", "", "TextBoxNotificationEmailFrom: Notification senders are in wrong format")]
        [InlineData("a@b.com", "c@d.org", "", "TextBoxNotificationEmailTo: Notification recepients must have a value")]
        [InlineData("a@b.com", "c@d.org", "e@f.net;g@h", "TextBoxNotificationEmailTo: Notification recepients are in wrong format")]
        public void MailFieldsMarkTheFirstBadField(string confirmationFrom, string notificationFrom, string notificationTo, string expected)
        {
            // The folder is preset, so ErrorsOnNext's single Next lands on the template page.
            var wizard = new TemplateSetupWizard { DestinationFolder = "/srv/site",
                ConfirmationEmailFrom = confirmationFrom, NotificationEmailFrom = notificationFrom, NotificationEmailTo = notificationTo };
            Assert.Equal(expected, ErrorsOnNext(wizard));
        }
    }
}
