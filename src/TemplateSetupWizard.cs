/*
 * Collects the registration template settings through an install wizard, with the page's fields
 * mirrored as public properties. PreShow adds a site-selection page only when no destination
 * folder is preset, then always adds the settings page, seeded from the current property values.
 * PostShow copies the page's values back after the pages are shown. PreShow must run first, since
 * PostShow reads SetupControl without a null check.
 */
using EPiServer.Install.UI;
using EPiServer.Install.UI.Controls;
using EPiServer.Install.UI.Wizards;

namespace ConnectForCRM.Wizard
{
    public class TemplateSetupWizard : InstallModuleWizard
    {
        /// <summary>
        /// LogEnabled starts false here, and PreShow copies it into the page. The page's check box
        /// is checked in its own designer code, so it still opens unchecked unless a caller sets
        /// this to true first.
        /// </summary>
        public TemplateSetupWizard()
        {
            LogEnabled = false;
        }

        #region Properties

        /// <summary>
        /// These page controls are kept from PreShow to PostShow. SelectControl stays null when the
        /// site page is skipped.
        /// </summary>
        SelectSiteControl SelectControl { get; set; }
        TemplateSetupControl SetupControl { get; set; }

        [WizardSummaryItem(DescriptionResourceId = "DestinationFolder", CategoryResourceId = "CRMConfiguration")]
        public string DestinationFolder { get; set; }
        [WizardSummaryItem(DescriptionResourceId = "EPiServerVersionToDisplay", CategoryResourceId = "CRMConfiguration")]
        public EPiServer.Install.Common.VersionRange EPiServerVersionToDisplay { get; set; }
        [WizardSummaryItem(DescriptionResourceId = "BlackListDomains", CategoryResourceId = "CRMConfiguration")]
        public string BlackListDomains { get; set; }
        [WizardSummaryItem(DescriptionResourceId = "ConfirmationEmailFrom", CategoryResourceId = "CRMConfiguration")]
        public string ConfirmationEmailFrom { get; set; }
        [WizardSummaryItem(DescriptionResourceId = "NotificationEmailFrom", CategoryResourceId = "CRMConfiguration")]
        public string NotificationEmailFrom { get; set; }
        [WizardSummaryItem(DescriptionResourceId = "NotificationEmailTo", CategoryResourceId = "CRMConfiguration")]
        public string NotificationEmailTo { get; set; }
        [WizardSummaryItem(DescriptionResourceId = "LogEnabled", CategoryResourceId = "CRMConfiguration")]
        public bool LogEnabled { get; set; }
        [WizardSummaryItem(DescriptionResourceId = "LogName", CategoryResourceId = "CRMConfiguration")]
        public string LogName { get; set; }
        [WizardSummaryItem(DescriptionResourceId = "DefaultRolesCRMConnector", CategoryResourceId = "CRMConfiguration")]
        public string DefaultRolesCRMConnector { get; set; }
        [WizardSummaryItem(DescriptionResourceId = "DefaultRolesEPiServer", CategoryResourceId = "CRMConfiguration")]
        public string DefaultRolesEPiServer { get; set; }

        #endregion

        #region Overriden methods

        protected override void PreShow()
        {
            // A null or empty DestinationFolder adds the site page, with its database connection
            // check turned off.
            if (string.IsNullOrEmpty(DestinationFolder))
            {
                SelectControl = new SelectSiteControl(this) { ValidateDatabaseConnection = false };
                Pages.Add(SelectControl);
            }

            // Each property is copied into the page so that preset values show as the starting
            // text. A field added here also needs a copy-back line in PostShow.
            SetupControl = new TemplateSetupControl(this) { 
                BlackListDomains = BlackListDomains, ConfirmationEmailFrom = ConfirmationEmailFrom,
                NotificationEmailFrom = NotificationEmailFrom, NotificationEmailTo = NotificationEmailTo,
                LogEnabled = LogEnabled, LogName = LogName, DefaultRolesCRMConnector = DefaultRolesCRMConnector,
                DefaultRolesEPiServer = DefaultRolesEPiServer
            };
            Pages.Add(SetupControl);
        }

        protected override void PostShow()
        {
            // SelectControl is null when PreShow did not add the site page, so it is checked
            // before use, and the preset folder stays.
            DestinationFolder = SelectControl != null ? SelectControl.SelectedApplication.PhysicalPath : DestinationFolder;
            // Values come back through the page's getters, trimmed for text and as the check box
            // state for LogEnabled, and they overwrite whatever was preset.
            BlackListDomains = SetupControl.BlackListDomains;
            ConfirmationEmailFrom = SetupControl.ConfirmationEmailFrom;
            NotificationEmailFrom = SetupControl.NotificationEmailFrom;
            NotificationEmailTo = SetupControl.NotificationEmailTo;
            LogEnabled = SetupControl.LogEnabled;
            LogName = SetupControl.LogName;
            DefaultRolesCRMConnector = SetupControl.DefaultRolesCRMConnector;
            DefaultRolesEPiServer = SetupControl.DefaultRolesEPiServer;
        }
        #endregion
    }
}
