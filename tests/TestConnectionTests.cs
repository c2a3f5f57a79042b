/*
 * Starts a CrmServer on its own port for each test and sets one account on the server and on a new
 * BaseSetupWizard. The test presses a "Test Connection" button on the CRM page and reads the
 * message box that follows. The second step finds the box as the topmost window and closes it. The
 * steps then run out and the wizard is cancelled, so Run's result is not checked.
 */
using System;
using System.Reflection;
using ConnectForCRM.Wizard;
using CrmServer;
using Xunit;
using static Tests.Driver;

namespace Tests
{
    /// <summary>
    /// The "Test Connection" buttons against stubs/CrmServer, on the port of App.config's
    /// SforceServiceUrl.
    /// </summary>
    public class TestConnectionTests
    {
        const int Port = 8766;
        static readonly string Crm = "http://127.0.0.1:" + Port + "/";

        /// <summary>
        /// Presses the button on the CRM settings page and returns the message box's caption and text.
        /// </summary>
        static string Press(BaseSetupWizard wizard, string button)
        {
            string box = null;
            // Presetting folder and license leaves only the CRM page, so the first step's click
            // lands on it.
            wizard.DestinationFolder = "/srv/site";
            wizard.LicensePath = "license";
            Run(wizard, form => Click(form, button), form =>
            {
                // msgbox_text is a private field of the message box window, read by reflection to
                // get the shown text.
                box = form.Text + ": " + form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                form.Close();
            });
            return box;
        }

        [Fact]
        public void MSCRMTestConnectionCallsBothServicesWithTheAccount()
        {
            using (new Server("CORP", "alice", "secret", Port))
            {
                Func<string, string, string> press = (metadata, password) => Press(new BaseSetupWizard
                {
                    MSCRMWebServiceUrl = Crm + "CrmService.asmx", MSCRMMetadataServiceUrl = Crm + metadata,
                    MSCRMDomain = "CORP", MSCRMUserName = "alice", MSCRMPassword = password
                }, "ButtonMSCRMTest");

                Assert.Equal("Success: Test connection succeeded", press("MetadataService.asmx", "secret"));
                // With a wrong password, the server refuses Basic credentials on both services, so
                // both failure lines appear.
                Assert.Equal("Error: Content web service test failed\nMetadata web service test failed\n", press("MetadataService.asmx", "wrong"));
                // RetrieveMetadata sent to the CrmService.asmx path gets a 404 from the server, so
                // only the metadata line fails.
                Assert.Equal("Error: Metadata web service test failed\n", press("CrmService.asmx", "secret"));
            }
        }

        [Fact]
        public void SalesForceTestConnectionLogsInAndUsesTheSession()
        {
            using (new Server("CORP", "bob", "pw", Port))
            {
                Func<string, string> press = password => Press(new BaseSetupWizard
                {
                    CrmType = 2, SalesForceUserName = "bob", SalesForcePassword = password
                }, "ButtonSalesForceTest");

                // Login gives a session id that the server remembers. getUserInfo then succeeds
                // only when it sends that id back in its header.
                Assert.Equal("Success: Test connection succeeded", press("pw"));
                // A wrong password makes login return a SOAP fault, which the page reports as a
                // failed test.
                Assert.Equal("Error: Test connection failed", press("wrong"));
            }
        }
    }
}
