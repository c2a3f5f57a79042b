/*
 * Drives BaseSetupWizard through Driver.Run and checks what the wizard's properties hold after
 * Finish. Each lambda acts on the window that is showing when its timer tick comes. When the steps
 * run out, the wizard is cancelled, so a true result means the last step pressed Finish. The tests
 * expect four things: typed text comes back trimmed, preset properties drop their pages, the CRM
 * radio buttons switch which group box is enabled, and a bad field keeps Next on its page. The bad
 * field is read through the page's ErrorProvider, and only the first one is marked.
 */
using System.IO;
using System.Windows.Forms;
using ConnectForCRM.Wizard;
using Xunit;
using static Tests.Driver;

namespace Tests
{
    public class BaseSetupWizardTests
    {
        /// <summary>
        /// Fills the three MS CRM URLs with absolute addresses, which the CRM page needs before
        /// Next lets it go. The spaces around the first one check that the wizard trims it, since
        /// the first test expects it back without them.
        /// </summary>
        static void FillMSCRM(BaseSetupControl page)
        {
            page.MSCRMWebServiceUrl = " http://crm.local/CrmService.asmx ";
            page.MSCRMMetadataServiceUrl = "http://crm.local/MetadataService.asmx";
            page.MSCRMInterfaceUrl = "http://crm.local/";
        }

        [Fact]
        public void FinishReturnsWhatWasTypedOnEachPage()
        {
            var wizard = new BaseSetupWizard();
            // GetTempFileName creates a real empty file, because the license page refuses a path
            // to a file that does not exist. The file is deleted once the asserts pass.
            string license = Path.GetTempFileName();
            string defaults = null;
            // Three steps for three pages, in order: site folder, CRM settings, license. Next on
            // the license page is Finish, so Run returns true.
            Assert.True(Run(wizard,
                form => { Find<TextBox>(form, "TextBoxPhysicalPath").Text = " /srv/site "; Next(form); },
                form =>
                {
                    var page = (BaseSetupControl)Current(wizard);
                    // Reads the page's starting values before anything is typed, joined with
                    // spaces for the assert below.
                    defaults = string.Join(" ", page.CrmType, page.MSCRMWebServiceUrl, page.SalesForceInterfaceUrl, page.CacheTime);
                    FillMSCRM(page);
                    page.MSCRMUserName = " alice ";
                    page.MSCRMPassword = "secret";
                    page.MSCRMDomain = "CORP";
                    page.CacheTime = 300;
                    Next(form);
                },
                form => { ((LicenseSetupControl)Current(wizard)).LicensePath = " " + license + " "; Next(form); }));

            // The page starts with MS CRM chosen (1), the URL fields holding only a scheme, and a
            // cache time of zero.
            Assert.Equal("1 http:// https:// 0", defaults);
            Assert.Equal("/srv/site", wizard.DestinationFolder);
            Assert.Equal(1, wizard.CrmType);
            Assert.Equal("http://crm.local/CrmService.asmx", wizard.MSCRMWebServiceUrl);
            Assert.Equal("http://crm.local/MetadataService.asmx", wizard.MSCRMMetadataServiceUrl);
            Assert.Equal("http://crm.local/", wizard.MSCRMInterfaceUrl);
            Assert.Equal("alice", wizard.MSCRMUserName);
            Assert.Equal("secret", wizard.MSCRMPassword);
            Assert.Equal("CORP", wizard.MSCRMDomain);
            // The Salesforce URL keeps its default, because only the MS CRM fields were filled.
            Assert.Equal("https://", wizard.SalesForceInterfaceUrl);
            Assert.Equal(300, wizard.CacheTime);
            Assert.Equal(license, wizard.LicensePath);
            File.Delete(license);
        }

        [Fact]
        public void PresetsSkipTheirPagesAndStayAfterFinish()
        {
            // With the folder and license preset, the site and license pages are left out. The one
            // step therefore presses Finish on the CRM page, which passes because its three URLs
            // are preset as absolute addresses.
            var wizard = new BaseSetupWizard { DestinationFolder = "/srv/site", LicensePath = "/srv/license.config",
                MSCRMWebServiceUrl = "http://crm/a", MSCRMMetadataServiceUrl = "http://crm/b", MSCRMInterfaceUrl = "http://crm/c" };
            Assert.True(Run(wizard, form => Next(form)));
            // Assert.Single also fails if the wizard holds more or fewer than one page.
            Assert.IsType<BaseSetupControl>(Assert.Single(wizard.Pages));
            Assert.Equal("/srv/site", wizard.DestinationFolder);
            Assert.Equal("/srv/license.config", wizard.LicensePath);

            // A true result after one Next shows that a preset folder leaves TemplateSetupWizard
            // with one page. The three mail presets let that page pass.
            var template = new TemplateSetupWizard { DestinationFolder = "/srv/site",
                ConfirmationEmailFrom = "a@b.com", NotificationEmailFrom = "a@b.com", NotificationEmailTo = "a@b.com" };
            Assert.True(Run(template, form => Next(form)));
            Assert.Equal("/srv/site", template.DestinationFolder);
        }

        [Fact]
        public void CrmChoiceEnablesOnlyTheChosenGroup()
        {
            // CrmType 2 presets Salesforce, so the first reading is expected to be "False True".
            var wizard = new BaseSetupWizard { DestinationFolder = "/srv/site", LicensePath = "license", CrmType = 2 };
            string groups = "";
            Assert.True(Run(wizard, form =>
            {
                groups += Find<GroupBox>(form, "GroupBoxMSCRM").Enabled + " " + Find<GroupBox>(form, "GroupBoxSalesForce").Enabled;
                // Clicking the MS CRM radio button enables its group and disables the Salesforce
                // one. After Finish it also sets CrmType to 1.
                Find<RadioButton>(form, "RadioButtonMSCRM").PerformClick();
                groups += ", " + Find<GroupBox>(form, "GroupBoxMSCRM").Enabled + " " + Find<GroupBox>(form, "GroupBoxSalesForce").Enabled;
                FillMSCRM((BaseSetupControl)Current(wizard));
                Next(form);
            }));

            Assert.Equal("False True, True False", groups);
            Assert.Equal(1, wizard.CrmType);
        }

        [Fact]
        public void NextStaysOnTheCrmPageUntilTheUrlsAreAbsolute()
        {
            var wizard = new BaseSetupWizard { DestinationFolder = "/srv/site" };
            string errors = null;
            Assert.True(Run(wizard,
                form => Next(form),
                form =>
                {
                    errors = Errors(Current(wizard));
                    FillMSCRM((BaseSetupControl)Current(wizard));
                    Next(form);
                },
                form => Next(form)));

            Assert.Equal("TextBoxMSCRMWebServiceUrl: Content web service URL is incorrect", errors);
        }

        /// <summary>
        /// Only the first bad field of the chosen system is marked, and the page stays.
        /// </summary>
        [Theory]
        [InlineData(1, "http://crm/a", "crm/b", "", "", "", "", "TextBoxMSCRMMetadataServiceUrl: Content metadata service URL is incorrect")]
        [InlineData(1, "http://crm/a", "http://crm/b", "/c", "", "", "", "TextBoxMSCRMInterfaceUrl: User interface URL is incorrect")]
        [InlineData(2, "", "", "", "sf.local", "", "", "TextBoxSalesForceInterfaceUrl: User interface URL is incorrect")]
        [InlineData(2, "", "", "", "https://sf.local", "", "", "TextBoxSalesForceUserName: User name could not be empty")]
        [InlineData(2, "", "", "", "https://sf.local", "bob", "", "TextBoxSalesForcePassword: Password could not be empty")]
        public void CrmSettingsMarkTheFirstBadField(int crmType, string webService, string metadata, string ui, string salesForceUrl, string user, string password, string expected)
        {
            // ErrorsOnNext presses Next once on the CRM page and expects the window to stay.
            // Fields of the system that is not chosen are left empty and are not marked. For
            // example, with CrmType 2, "sf.local" is refused as a URL before the empty user name
            // is checked.
            var wizard = new BaseSetupWizard { DestinationFolder = "/srv/site", CrmType = crmType,
                MSCRMWebServiceUrl = webService, MSCRMMetadataServiceUrl = metadata, MSCRMInterfaceUrl = ui,
                SalesForceInterfaceUrl = salesForceUrl, SalesForceUserName = user, SalesForcePassword = password };
            Assert.Equal(expected, ErrorsOnNext(wizard));
        }

        [Fact]
        public void LicensePageRefusesAMissingFileAndPassesAnEmptyPath()
        {
            // Valid Salesforce presets let the first Next pass to the license page. There a path
            // to a missing file keeps the page, and a blank path then lets Finish through.
            var wizard = new BaseSetupWizard { DestinationFolder = "/srv/site", CrmType = 2,
                SalesForceInterfaceUrl = "https://sf.local", SalesForceUserName = "bob", SalesForcePassword = "pw" };
            string errors = null;
            Assert.True(Run(wizard,
                form => Next(form),
                form => { ((LicenseSetupControl)Current(wizard)).LicensePath = "/no/such/ConnectForCrmLicense.config"; Next(form); },
                form =>
                {
                    errors = Errors(Current(wizard));
                    ((LicenseSetupControl)Current(wizard)).LicensePath = " ";
                    Next(form);
                }));

            Assert.Equal("ButtonLicensePath: License file does not exist", errors);
            // CrmType stays 2, since no step touched the CRM choice.
            Assert.Equal(2, wizard.CrmType);
            // The blank " " is trimmed to "" and accepted, unlike a path to a missing file.
            Assert.Equal("", wizard.LicensePath);
        }
    }
}
