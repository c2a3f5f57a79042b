/*
 * Collects CRM connection settings for an install wizard. The constructor seeds defaults, PreShow
 * builds the pages and copies the wizard's current values into the settings control, and PostShow
 * copies the edited values back into the public properties after the pages are shown. The
 * site-selection and license pages are added only when the destination folder or the license path
 * has no preset value, so a caller that presets them skips those pages. PreShow must run before
 * PostShow, because PostShow reads SetupControl without a null check.
 */
using EPiServer.Install.UI;
using EPiServer.Install.UI.Controls;
using EPiServer.Install.UI.Wizards;

namespace ConnectForCRM.Wizard
{
    public class BaseSetupWizard : InstallModuleWizard
    {
        /// <summary>
        /// These defaults hold until a caller, or PostShow, overwrites them. Each URL field starts
        /// with only a scheme so the settings page opens with that prefix already in place: http
        /// for the three MSCRM services and https for SalesForce.
        /// </summary>
        public BaseSetupWizard()
        {
            CrmType = 1;
            CacheTime = 0;
            MSCRMWebServiceUrl = "http://";
            MSCRMMetadataServiceUrl = "http://";
            MSCRMInterfaceUrl = "http://";
            SalesForceInterfaceUrl = "https://";
        }

        #region Properties

        /// <summary>
        /// These page controls are created in PreShow and read back in PostShow. SelectControl and
        /// LicenseControl stay null when their page was not added.
        /// </summary>
        SelectSiteControl SelectControl { get; set; }
        BaseSetupControl SetupControl { get; set; }
        LicenseSetupControl LicenseControl { get; set; }

        [WizardSummaryItem(DescriptionResourceId = "CacheTime", CategoryResourceId = "CRMConfiguration")]
        public int CacheTime { get; set; }
        [WizardSummaryItem(DescriptionResourceId = "DestinationFolder", CategoryResourceId = "CRMConfiguration")]
        public string DestinationFolder { get; set; }
        [WizardSummaryItem(DescriptionResourceId = "EPiServerVersionToDisplay", CategoryResourceId = "CRMConfiguration")]
        public EPiServer.Install.Common.VersionRange EPiServerVersionToDisplay { get; set; }
        [WizardSummaryItem(DescriptionResourceId = "CrmType", CategoryResourceId = "CRMConfiguration")]
        public int CrmType { get; set; }
        [WizardSummaryItem(DescriptionResourceId = "MSCRMWebServiceUrl", CategoryResourceId = "CRMConfiguration")]
        public string MSCRMWebServiceUrl { get; set; }
        [WizardSummaryItem(DescriptionResourceId = "MSCRMMetadataServiceUrl", CategoryResourceId = "CRMConfiguration")]
        public string MSCRMMetadataServiceUrl { get; set; }
        [WizardSummaryItem(DescriptionResourceId = "MSCRMInterfaceUrl", CategoryResourceId = "CRMConfiguration")]
        public string MSCRMInterfaceUrl { get; set; }
        [WizardSummaryItem(DescriptionResourceId = "MSCRMUserName", CategoryResourceId = "CRMConfiguration")]
        public string MSCRMUserName { get; set; }
        [WizardSummaryItem(DescriptionResourceId = "MSCRMPassword", CategoryResourceId = "CRMConfiguration")]
        public string MSCRMPassword { get; set; }
        [WizardSummaryItem(DescriptionResourceId = "MSCRMDomain", CategoryResourceId = "CRMConfiguration")]
        public string MSCRMDomain { get; set; }
        [WizardSummaryItem(DescriptionResourceId = "SalesForceIntefaceUrl", CategoryResourceId = "CRMConfiguration")]
        public string SalesForceInterfaceUrl { get; set; }
        [WizardSummaryItem(DescriptionResourceId = "SalesForceUserName", CategoryResourceId = "CRMConfiguration")]
        public string SalesForceUserName { get; set; }
        [WizardSummaryItem(DescriptionResourceId = "SalesForcePassword", CategoryResourceId = "CRMConfiguration")]
        public string SalesForcePassword { get; set; }
        [WizardSummaryItem(DescriptionResourceId = "LicensePath", CategoryResourceId = "CRMConfiguration")]
        public string LicensePath { get; set; }
        #endregion

        #region Overriden methods

        /// <summary>
        /// Pages are shown in the order they are added: site selection, then CRM settings, then
        /// license. A null or empty DestinationFolder adds the site page, with its database
        /// connection check turned off.
        /// </summary>
        protected override void PreShow()
        {
            if (string.IsNullOrEmpty(DestinationFolder))
            {
                SelectControl = new SelectSiteControl(this) { ValidateDatabaseConnection = false };
                Pages.Add(SelectControl);
            }

            // Every CRM setting and CacheTime is pushed into the control here, so values preset on
            // the wizard appear as the page's starting values. A field added to the page needs a
            // line here and a matching line in PostShow.
            SetupControl = new BaseSetupControl(this) { CrmType = CrmType,
                MSCRMWebServiceUrl = MSCRMWebServiceUrl, MSCRMMetadataServiceUrl = MSCRMMetadataServiceUrl,
                MSCRMInterfaceUrl = MSCRMInterfaceUrl, MSCRMUserName = MSCRMUserName, MSCRMPassword = MSCRMPassword,
                MSCRMDomain = MSCRMDomain, SalesForceInterfaceUrl = SalesForceInterfaceUrl, SalesForceUserName = SalesForceUserName,
                SalesForcePassword = SalesForcePassword, CacheTime = CacheTime };
            Pages.Add(SetupControl);

            // An empty LicensePath adds the license page. A preset path skips the page, and
            // PostShow keeps that path unchanged.
            if (string.IsNullOrEmpty(LicensePath))
            {
                LicenseControl = new LicenseSetupControl(this);
                Pages.Add(LicenseControl);
            }
        }

        protected override void PostShow()
        {
            // SelectControl is null when PreShow did not add the site page, so it is checked
            // before use, and the preset folder stays.
            DestinationFolder = SelectControl != null ? SelectControl.SelectedApplication.PhysicalPath : DestinationFolder;

            // These copies are unconditional, so the properties end up holding whatever the
            // settings page holds when the pages are done, including defaults the user left
            // unchanged.
            CrmType = SetupControl.CrmType;
            MSCRMWebServiceUrl = SetupControl.MSCRMWebServiceUrl;
            MSCRMMetadataServiceUrl = SetupControl.MSCRMMetadataServiceUrl;
            MSCRMInterfaceUrl = SetupControl.MSCRMInterfaceUrl;
            MSCRMUserName = SetupControl.MSCRMUserName;
            MSCRMPassword = SetupControl.MSCRMPassword;
            MSCRMDomain = SetupControl.MSCRMDomain;
            SalesForceInterfaceUrl = SetupControl.SalesForceInterfaceUrl;
            SalesForceUserName = SetupControl.SalesForceUserName;
            SalesForcePassword = SetupControl.SalesForcePassword;
            CacheTime = SetupControl.CacheTime;

            // LicenseControl is null when PreShow skipped the license page, and the preset path
            // stays.
            LicensePath = LicenseControl != null ? LicenseControl.LicensePath : LicensePath;
        }

        #endregion
    }
}
