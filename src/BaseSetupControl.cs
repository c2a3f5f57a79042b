/*
 * A settings page for a setup wizard that collects connection settings for one of two CRM back
 * ends, plus a cache time in seconds. The constructor subscribes to the wizard's step validation,
 * so checks run only when the wizard validates the step showing this control. The checks cover
 * only the group whose radio button is checked and mark the first bad field through the error
 * provider. Test buttons call the chosen back end with the current values and report the outcome
 * in a message box. The public properties are how the setup reads and preloads values; string
 * getters return trimmed text.
 */
using System;
using System.Net;
using System.Windows.Forms;
using EPiServer.Install.UI;
using EPiServer.CRMConnector.Core.MSCRM;

namespace ConnectForCRM.Wizard
{
	/// <summary>
	/// Common user control for setting connection parameters. Used in all CRM connector setups.
	/// </summary>
	public class BaseSetupControl : UserControl
	{
		#region constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseSetupControl"/> class.
		/// </summary>
		public BaseSetupControl(WizardBase wizard)
		{
			InitializeComponent();
			// The wizard raises this event for every step, so the handler must filter by page
			// itself.
			wizard.ValidatingStep += Wizard_ValidatingStep;
		}

		#endregion constructors

		#region public

		/// <summary>
		/// Gets or sets selected CRM system type
		/// </summary>
		public int CrmType
		{
			// Anything other than the first radio button being checked reads as 2, including the
			// case where neither is checked.
			get { return RadioButtonMSCRM.Checked ? 1 : 2; }
			set {
				// A value other than 1 or 2 unchecks both buttons, and the getter then returns 2.
				RadioButtonMSCRM.Checked = value == 1;
				RadioButtonSalesForce.Checked = value == 2;
			}
		}
		/// <summary>
		/// Gets or sets MS CRM webservice url.
		/// </summary>
		public string MSCRMWebServiceUrl { get { return TextBoxMSCRMWebServiceUrl.Text.Trim(); } set { TextBoxMSCRMWebServiceUrl.Text = value; } }
		/// <summary>
		/// Gets or sets MS CRM metadata webservice url.
		/// </summary>
		public string MSCRMMetadataServiceUrl { get { return TextBoxMSCRMMetadataServiceUrl.Text.Trim(); } set { TextBoxMSCRMMetadataServiceUrl.Text = value; } }
		/// <summary>
		/// MS CRM user interface url.
		/// </summary>
		public string MSCRMInterfaceUrl { get { return TextBoxMSCRMInterfaceUrl.Text.Trim(); } set { TextBoxMSCRMInterfaceUrl.Text = value; } }
		/// <summary>
		/// Gets or sets MS CRM user name.
		/// </summary>
		public string MSCRMUserName { get { return TextBoxMSCRMUserName.Text.Trim(); } set { TextBoxMSCRMUserName.Text = value; } }
		/// <summary>
		/// Gets or sets MS CRM user domain.
		/// </summary>
		public string MSCRMDomain { get { return TextBoxMSCRMDomain.Text.Trim(); } set { TextBoxMSCRMDomain.Text = value; } }
		/// <summary>
		/// Gets or sets MS CRM user password.
		/// </summary>
		public string MSCRMPassword { get { return TextBoxMSCRMPassword.Text.Trim(); } set { TextBoxMSCRMPassword.Text = value; } }
		/// <summary>
		/// Gets or sets Sales Force user interface url.
		/// </summary>
		public string SalesForceInterfaceUrl { get { return TextBoxSalesForceInterfaceUrl.Text.Trim(); } set { TextBoxSalesForceInterfaceUrl.Text = value; } }
		/// <summary>
		/// Gets or sets Sales Force user name.
		/// </summary>
		public string SalesForceUserName { get { return TextBoxSalesForceUserName.Text.Trim(); } set { TextBoxSalesForceUserName.Text = value; } }
		/// <summary>
		/// Gets or sets Sales Force user password.
		/// </summary>
		public string SalesForcePassword { get { return TextBoxSalesForcePassword.Text.Trim(); } set { TextBoxSalesForcePassword.Text = value; } }
		/// <summary>
		/// Gets or sets Cache Time in seconds.
		/// </summary>
		public int CacheTime { get { return Convert.ToInt32(NumericUpDownCacheTime.Value); } set { NumericUpDownCacheTime.Value = value; } }
		#endregion public

		#region private

		/// <summary>
		/// Validating wizard setup step check.
		/// </summary>
		private void Wizard_ValidatingStep(object sender, StepValidationEventArgs e)
		{
			// Other pages are left alone, and their errors are not cleared.
			if (this != e.CurrentPage)
				return;

			// Clears icons from the previous attempt so only the current failures show.
			ErrorProvider.Clear();

			if (RadioButtonMSCRM.Checked)
				e.Error |= !ValidateMSCRMParameters();
			if (RadioButtonSalesForce.Checked)
				e.Error |= !ValidateSalesForceParameters();
		}
		/// <summary>
		/// Check url textbox is a correct Uri and set error if not.
		/// </summary>
		private bool CheckURLTextBox(Control control, string message)
		{
			// A relative path, an empty string or other malformed text makes the Uri constructor
			// throw, and that counts as a failure.
			try
			{
				new Uri(control.Text.Trim());
				return true;
			}
			catch (Exception)
			{
				ErrorProvider.SetError(control, message);
				return false;
			}
		}
		/// <summary>
		/// Check text box is not empty and set error if yes.
		/// </summary>
		private bool CheckEmptyTextBox(Control control, string message)
		{
			// The text is tested untrimmed, so only a box with no characters at all fails.
			if (String.IsNullOrEmpty(control.Text))
			{
				ErrorProvider.SetError(control, message);
				return false;
			}

			return true;
		}
		/// <summary>
		/// Validate MS CRM parameters.
		/// </summary>
		private bool ValidateMSCRMParameters()
		{
			// The && chain stops at the first failure, so only one box gets an error icon per
			// attempt. For example, a bad metadata URL leaves the interface URL unchecked.
			return CheckURLTextBox(TextBoxMSCRMWebServiceUrl, "Content web service URL is incorrect") &&
				CheckURLTextBox(TextBoxMSCRMMetadataServiceUrl, "Content metadata service URL is incorrect") &&
				CheckURLTextBox(TextBoxMSCRMInterfaceUrl, "User interface URL is incorrect");
		}
		/// <summary>
		/// Validate Sales Force parameters.
		/// </summary>
		private bool ValidateSalesForceParameters()
		{
			// The interface URL is checked here even though the test button below does not use it.
			return CheckURLTextBox(TextBoxSalesForceInterfaceUrl, "User interface URL is incorrect") &&
				CheckEmptyTextBox(TextBoxSalesForceUserName, "User name could not be empty") &&
				CheckEmptyTextBox(TextBoxSalesForcePassword, "Password could not be empty");
		}
		/// <summary>
		/// Radio button group click selection event.
		/// </summary>
		private void RadioButtonMSCRM_CheckedChanged(object sender, EventArgs e)
		{
			// This handler is wired to both radio buttons and to Load, so the enabled state of
			// each group always follows its button, starting from the designer's defaults.
			GroupBoxMSCRM.Enabled = RadioButtonMSCRM.Checked;
			GroupBoxSalesForce.Enabled = RadioButtonSalesForce.Checked;
		}
		/// <summary>
		/// MS CRM test connection button click.
		/// </summary>
		private void ButtonMSCRMTest_Click(object sender, EventArgs e)
		{
			string message = String.Empty;
			// One credential object serves both service calls, and the domain is passed along with
			// the user name and password.
			NetworkCredential credentials = new NetworkCredential(MSCRMUserName, MSCRMPassword, MSCRMDomain);

			// Each service is tried separately, so a failure of the first does not skip the
			// second.
			try
			{
				CrmService service = new CrmService();
				service.Url = MSCRMWebServiceUrl;
				// The timeout is 30000 milliseconds, that is 30 seconds per call.
				service.Timeout = 30000;
				service.Credentials = credentials;

				// Any response counts as success; the result is not inspected.
				service.Execute(new RetrieveLicenseCountRequest());
			}
			catch (Exception)
			{
				// Messages accumulate with newlines, so if both calls fail the box shows two
				// lines.
				message += "Content web service test failed\n";
			}

			try
			{
				MetadataService metadataService = new MetadataService();
				metadataService.Url = MSCRMMetadataServiceUrl;
				metadataService.Timeout = 30000;
				metadataService.Credentials = credentials;

				// Asks only for entity metadata, as a light call that still proves the URL and
				// credentials work.
				metadataService.RetrieveMetadata(MetadataFlags.EntityOnly);
			}
			catch (Exception)
			{
				message += "Metadata web service test failed\n";
			}

			// An empty message means neither catch ran.
			if (String.IsNullOrEmpty(message))
				MessageBox.Show("Test connection succeeded", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
			else
				MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		/// <summary>
		/// Sales Force test connection button click.
		/// </summary>
		private void ButtonSalesForceTest_Click(object sender, EventArgs e)
		{
			try
			{
				SforceService service = new SforceService();
				// Login goes to the service's default endpoint, before the timeout below is set,
				// and returns the server URL and session for later calls.
				LoginResult loginResult = service.login(SalesForceUserName, SalesForcePassword);
				service.Url = loginResult.serverUrl;
				service.Timeout = 30000;
				// Later calls are authenticated by this session header rather than by credentials.
				service.SessionHeaderValue = new SessionHeader { sessionId = loginResult.sessionId };

				// A call that succeeds only with a valid session, so reaching the next line means
				// the login holds.
				service.getUserInfo();
				MessageBox.Show("Test connection succeeded", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception)
			{
				// Login, URL and session failures all end here with the same message.
				MessageBox.Show("Test connection failed", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		#endregion private

		#region InitializeComponent
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// The components container owns the ErrorProvider, so disposing it releases that
			// provider too.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.LabelCrmType = new System.Windows.Forms.Label();
			this.RadioButtonMSCRM = new System.Windows.Forms.RadioButton();
			this.RadioButtonSalesForce = new System.Windows.Forms.RadioButton();
			this.LabelMSCRMWebServiceUrl = new System.Windows.Forms.Label();
			this.TextBoxMSCRMWebServiceUrl = new System.Windows.Forms.TextBox();
			this.TextBoxMSCRMMetadataServiceUrl = new System.Windows.Forms.TextBox();
			this.TextBoxMSCRMUserName = new System.Windows.Forms.TextBox();
			this.TextBoxMSCRMDomain = new System.Windows.Forms.TextBox();
			this.TextBoxMSCRMInterfaceUrl = new System.Windows.Forms.TextBox();
			this.TextBoxMSCRMPassword = new System.Windows.Forms.TextBox();
			this.LabelMSCRMMetadataServiceUrl = new System.Windows.Forms.Label();
			this.LabelMSCRMInterfaceUrl = new System.Windows.Forms.Label();
			this.LabelMSCRMUserName = new System.Windows.Forms.Label();
			this.LabelMSCRMPassword = new System.Windows.Forms.Label();
			this.LabelMSCRMDomain = new System.Windows.Forms.Label();
			this.LabelSalesForceUserName = new System.Windows.Forms.Label();
			this.LabelSalesForcePassword = new System.Windows.Forms.Label();
			this.TextBoxSalesForcePassword = new System.Windows.Forms.TextBox();
			this.TextBoxSalesForceUserName = new System.Windows.Forms.TextBox();
			this.TextBoxSalesForceInterfaceUrl = new System.Windows.Forms.TextBox();
			this.LabelSalesForceInterfaceUrl = new System.Windows.Forms.Label();
			this.GroupBoxMSCRM = new System.Windows.Forms.GroupBox();
			this.ButtonMSCRMTest = new System.Windows.Forms.Button();
			this.GroupBoxSalesForce = new System.Windows.Forms.GroupBox();
			this.ButtonSalesForceTest = new System.Windows.Forms.Button();
			this.NumericUpDownCacheTime = new System.Windows.Forms.NumericUpDown();
			this.LabelCacheTime = new System.Windows.Forms.Label();
			this.ErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.GroupBoxMSCRM.SuspendLayout();
			this.GroupBoxSalesForce.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NumericUpDownCacheTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// LabelCrmType
			// 
			this.LabelCrmType.AutoSize = true;
			this.LabelCrmType.Location = new System.Drawing.Point(4, 4);
			this.LabelCrmType.Name = "LabelCrmType";
			this.LabelCrmType.Size = new System.Drawing.Size(159, 13);
			this.LabelCrmType.TabIndex = 0;
			this.LabelCrmType.Text = "Choose CRM system to connect";
			// 
			// RadioButtonMSCRM
			// 
			this.RadioButtonMSCRM.AutoSize = true;
			this.RadioButtonMSCRM.Checked = true;
			this.RadioButtonMSCRM.Location = new System.Drawing.Point(7, 20);
			this.RadioButtonMSCRM.Name = "RadioButtonMSCRM";
			this.RadioButtonMSCRM.Size = new System.Drawing.Size(144, 17);
			this.RadioButtonMSCRM.TabIndex = 0;
			this.RadioButtonMSCRM.TabStop = true;
			this.RadioButtonMSCRM.Text = "Microsoft Dynamics CRM";
			this.RadioButtonMSCRM.UseVisualStyleBackColor = true;
			this.RadioButtonMSCRM.CheckedChanged += new System.EventHandler(this.RadioButtonMSCRM_CheckedChanged);
			// 
			// RadioButtonSalesForce
			// 
			this.RadioButtonSalesForce.AutoSize = true;
			this.RadioButtonSalesForce.Location = new System.Drawing.Point(7, 259);
			this.RadioButtonSalesForce.Name = "RadioButtonSalesForce";
			this.RadioButtonSalesForce.Size = new System.Drawing.Size(105, 17);
			this.RadioButtonSalesForce.TabIndex = 9;
			this.RadioButtonSalesForce.TabStop = true;
			this.RadioButtonSalesForce.Text = "SalesForce CRM";
			this.RadioButtonSalesForce.UseVisualStyleBackColor = true;
			this.RadioButtonSalesForce.CheckedChanged += new System.EventHandler(this.RadioButtonMSCRM_CheckedChanged);
			// 
			// LabelMSCRMWebServiceUrl
			// 
			this.LabelMSCRMWebServiceUrl.AutoSize = true;
			this.LabelMSCRMWebServiceUrl.Location = new System.Drawing.Point(6, 22);
			this.LabelMSCRMWebServiceUrl.Name = "LabelMSCRMWebServiceUrl";
			this.LabelMSCRMWebServiceUrl.Size = new System.Drawing.Size(129, 13);
			this.LabelMSCRMWebServiceUrl.TabIndex = 3;
			this.LabelMSCRMWebServiceUrl.Text = "Content web service URL";
			// 
			// TextBoxMSCRMWebServiceUrl
			// 
			this.TextBoxMSCRMWebServiceUrl.Location = new System.Drawing.Point(149, 19);
			this.TextBoxMSCRMWebServiceUrl.Name = "TextBoxMSCRMWebServiceUrl";
			this.TextBoxMSCRMWebServiceUrl.Size = new System.Drawing.Size(400, 20);
			this.TextBoxMSCRMWebServiceUrl.TabIndex = 2;
			// 
			// TextBoxMSCRMMetadataServiceUrl
			// 
			this.TextBoxMSCRMMetadataServiceUrl.Location = new System.Drawing.Point(149, 45);
			this.TextBoxMSCRMMetadataServiceUrl.Name = "TextBoxMSCRMMetadataServiceUrl";
			this.TextBoxMSCRMMetadataServiceUrl.Size = new System.Drawing.Size(400, 20);
			this.TextBoxMSCRMMetadataServiceUrl.TabIndex = 3;
			// 
			// TextBoxMSCRMUserName
			// 
			this.TextBoxMSCRMUserName.Location = new System.Drawing.Point(149, 97);
			this.TextBoxMSCRMUserName.Name = "TextBoxMSCRMUserName";
			this.TextBoxMSCRMUserName.Size = new System.Drawing.Size(400, 20);
			this.TextBoxMSCRMUserName.TabIndex = 5;
			// 
			// TextBoxMSCRMDomain
			// 
			this.TextBoxMSCRMDomain.Location = new System.Drawing.Point(149, 123);
			this.TextBoxMSCRMDomain.Name = "TextBoxMSCRMDomain";
			this.TextBoxMSCRMDomain.Size = new System.Drawing.Size(400, 20);
			this.TextBoxMSCRMDomain.TabIndex = 6;
			// 
			// TextBoxMSCRMInterfaceUrl
			// 
			this.TextBoxMSCRMInterfaceUrl.Location = new System.Drawing.Point(149, 71);
			this.TextBoxMSCRMInterfaceUrl.Name = "TextBoxMSCRMInterfaceUrl";
			this.TextBoxMSCRMInterfaceUrl.Size = new System.Drawing.Size(400, 20);
			this.TextBoxMSCRMInterfaceUrl.TabIndex = 4;
			// 
			// TextBoxMSCRMPassword
			// 
			this.TextBoxMSCRMPassword.Location = new System.Drawing.Point(149, 149);
			this.TextBoxMSCRMPassword.Name = "TextBoxMSCRMPassword";
			this.TextBoxMSCRMPassword.Size = new System.Drawing.Size(400, 20);
			this.TextBoxMSCRMPassword.TabIndex = 7;
			this.TextBoxMSCRMPassword.UseSystemPasswordChar = true;
			// 
			// LabelMSCRMMetadataServiceUrl
			// 
			this.LabelMSCRMMetadataServiceUrl.AutoSize = true;
			this.LabelMSCRMMetadataServiceUrl.Location = new System.Drawing.Point(6, 48);
			this.LabelMSCRMMetadataServiceUrl.Name = "LabelMSCRMMetadataServiceUrl";
			this.LabelMSCRMMetadataServiceUrl.Size = new System.Drawing.Size(137, 13);
			this.LabelMSCRMMetadataServiceUrl.TabIndex = 10;
			this.LabelMSCRMMetadataServiceUrl.Text = "Metadata web service URL";
			// 
			// LabelMSCRMInterfaceUrl
			// 
			this.LabelMSCRMInterfaceUrl.AutoSize = true;
			this.LabelMSCRMInterfaceUrl.Location = new System.Drawing.Point(6, 74);
			this.LabelMSCRMInterfaceUrl.Name = "LabelMSCRMInterfaceUrl";
			this.LabelMSCRMInterfaceUrl.Size = new System.Drawing.Size(95, 13);
			this.LabelMSCRMInterfaceUrl.TabIndex = 11;
			this.LabelMSCRMInterfaceUrl.Text = "User interace URL";
			// 
			// LabelMSCRMUserName
			// 
			this.LabelMSCRMUserName.AutoSize = true;
			this.LabelMSCRMUserName.Location = new System.Drawing.Point(6, 100);
			this.LabelMSCRMUserName.Name = "LabelMSCRMUserName";
			this.LabelMSCRMUserName.Size = new System.Drawing.Size(58, 13);
			this.LabelMSCRMUserName.TabIndex = 12;
			this.LabelMSCRMUserName.Text = "User name";
			// 
			// LabelMSCRMPassword
			// 
			this.LabelMSCRMPassword.AutoSize = true;
			this.LabelMSCRMPassword.Location = new System.Drawing.Point(6, 152);
			this.LabelMSCRMPassword.Name = "LabelMSCRMPassword";
			this.LabelMSCRMPassword.Size = new System.Drawing.Size(53, 13);
			this.LabelMSCRMPassword.TabIndex = 13;
			this.LabelMSCRMPassword.Text = "Password";
			// 
			// LabelMSCRMDomain
			// 
			this.LabelMSCRMDomain.AutoSize = true;
			this.LabelMSCRMDomain.Location = new System.Drawing.Point(6, 126);
			this.LabelMSCRMDomain.Name = "LabelMSCRMDomain";
			this.LabelMSCRMDomain.Size = new System.Drawing.Size(43, 13);
			this.LabelMSCRMDomain.TabIndex = 14;
			this.LabelMSCRMDomain.Text = "Domain";
			// 
			// LabelSalesForceUserName
			// 
			this.LabelSalesForceUserName.AutoSize = true;
			this.LabelSalesForceUserName.Location = new System.Drawing.Point(6, 48);
			this.LabelSalesForceUserName.Name = "LabelSalesForceUserName";
			this.LabelSalesForceUserName.Size = new System.Drawing.Size(58, 13);
			this.LabelSalesForceUserName.TabIndex = 16;
			this.LabelSalesForceUserName.Text = "User name";
			// 
			// LabelSalesForcePassword
			// 
			this.LabelSalesForcePassword.AutoSize = true;
			this.LabelSalesForcePassword.Location = new System.Drawing.Point(6, 74);
			this.LabelSalesForcePassword.Name = "LabelSalesForcePassword";
			this.LabelSalesForcePassword.Size = new System.Drawing.Size(53, 13);
			this.LabelSalesForcePassword.TabIndex = 17;
			this.LabelSalesForcePassword.Text = "Password";
			// 
			// TextBoxSalesForcePassword
			// 
			this.TextBoxSalesForcePassword.Location = new System.Drawing.Point(149, 71);
			this.TextBoxSalesForcePassword.Name = "TextBoxSalesForcePassword";
			this.TextBoxSalesForcePassword.Size = new System.Drawing.Size(400, 20);
			this.TextBoxSalesForcePassword.TabIndex = 13;
			this.TextBoxSalesForcePassword.UseSystemPasswordChar = true;
			// 
			// TextBoxSalesForceUserName
			// 
			this.TextBoxSalesForceUserName.Location = new System.Drawing.Point(149, 45);
			this.TextBoxSalesForceUserName.Name = "TextBoxSalesForceUserName";
			this.TextBoxSalesForceUserName.Size = new System.Drawing.Size(400, 20);
			this.TextBoxSalesForceUserName.TabIndex = 12;
			// 
			// TextBoxSalesForceInterfaceUrl
			// 
			this.TextBoxSalesForceInterfaceUrl.Location = new System.Drawing.Point(149, 19);
			this.TextBoxSalesForceInterfaceUrl.Name = "TextBoxSalesForceInterfaceUrl";
			this.TextBoxSalesForceInterfaceUrl.Size = new System.Drawing.Size(400, 20);
			this.TextBoxSalesForceInterfaceUrl.TabIndex = 11;
			// 
			// LabelSalesForceInterfaceUrl
			// 
			this.LabelSalesForceInterfaceUrl.AutoSize = true;
			this.LabelSalesForceInterfaceUrl.Location = new System.Drawing.Point(6, 22);
			this.LabelSalesForceInterfaceUrl.Name = "LabelSalesForceInterfaceUrl";
			this.LabelSalesForceInterfaceUrl.Size = new System.Drawing.Size(95, 13);
			this.LabelSalesForceInterfaceUrl.TabIndex = 12;
			this.LabelSalesForceInterfaceUrl.Text = "User interace URL";
			// 
			// GroupBoxMSCRM
			// 
			this.GroupBoxMSCRM.Controls.Add(this.ButtonMSCRMTest);
			this.GroupBoxMSCRM.Controls.Add(this.LabelMSCRMDomain);
			this.GroupBoxMSCRM.Controls.Add(this.LabelMSCRMPassword);
			this.GroupBoxMSCRM.Controls.Add(this.LabelMSCRMUserName);
			this.GroupBoxMSCRM.Controls.Add(this.LabelMSCRMMetadataServiceUrl);
			this.GroupBoxMSCRM.Controls.Add(this.LabelMSCRMInterfaceUrl);
			this.GroupBoxMSCRM.Controls.Add(this.TextBoxMSCRMPassword);
			this.GroupBoxMSCRM.Controls.Add(this.TextBoxMSCRMInterfaceUrl);
			this.GroupBoxMSCRM.Controls.Add(this.TextBoxMSCRMDomain);
			this.GroupBoxMSCRM.Controls.Add(this.TextBoxMSCRMUserName);
			this.GroupBoxMSCRM.Controls.Add(this.TextBoxMSCRMMetadataServiceUrl);
			this.GroupBoxMSCRM.Controls.Add(this.TextBoxMSCRMWebServiceUrl);
			this.GroupBoxMSCRM.Controls.Add(this.LabelMSCRMWebServiceUrl);
			this.GroupBoxMSCRM.Location = new System.Drawing.Point(7, 43);
			this.GroupBoxMSCRM.Name = "GroupBoxMSCRM";
			this.GroupBoxMSCRM.Size = new System.Drawing.Size(587, 210);
			this.GroupBoxMSCRM.TabIndex = 1;
			this.GroupBoxMSCRM.TabStop = false;
			this.GroupBoxMSCRM.Text = "Connection settings";
			// 
			// ButtonMSCRMTest
			// 
			this.ButtonMSCRMTest.Location = new System.Drawing.Point(9, 176);
			this.ButtonMSCRMTest.Name = "ButtonMSCRMTest";
			this.ButtonMSCRMTest.Size = new System.Drawing.Size(200, 23);
			this.ButtonMSCRMTest.TabIndex = 8;
			this.ButtonMSCRMTest.Text = "Test Connection";
			this.ButtonMSCRMTest.UseVisualStyleBackColor = true;
			this.ButtonMSCRMTest.Click += new System.EventHandler(this.ButtonMSCRMTest_Click);
			// 
			// GroupBoxSalesForce
			// 
			this.GroupBoxSalesForce.Controls.Add(this.ButtonSalesForceTest);
			this.GroupBoxSalesForce.Controls.Add(this.LabelSalesForceUserName);
			this.GroupBoxSalesForce.Controls.Add(this.LabelSalesForcePassword);
			this.GroupBoxSalesForce.Controls.Add(this.TextBoxSalesForcePassword);
			this.GroupBoxSalesForce.Controls.Add(this.TextBoxSalesForceUserName);
			this.GroupBoxSalesForce.Controls.Add(this.TextBoxSalesForceInterfaceUrl);
			this.GroupBoxSalesForce.Controls.Add(this.LabelSalesForceInterfaceUrl);
			this.GroupBoxSalesForce.Enabled = false;
			this.GroupBoxSalesForce.Location = new System.Drawing.Point(7, 282);
			this.GroupBoxSalesForce.Name = "GroupBoxSalesForce";
			this.GroupBoxSalesForce.Size = new System.Drawing.Size(587, 130);
			this.GroupBoxSalesForce.TabIndex = 10;
			this.GroupBoxSalesForce.TabStop = false;
			this.GroupBoxSalesForce.Text = "Connection settings";
			// 
			// ButtonSalesForceTest
			// 
			this.ButtonSalesForceTest.Location = new System.Drawing.Point(9, 97);
			this.ButtonSalesForceTest.Name = "ButtonSalesForceTest";
			this.ButtonSalesForceTest.Size = new System.Drawing.Size(200, 23);
			this.ButtonSalesForceTest.TabIndex = 14;
			this.ButtonSalesForceTest.Text = "Test Connection";
			this.ButtonSalesForceTest.UseVisualStyleBackColor = true;
			this.ButtonSalesForceTest.Click += new System.EventHandler(this.ButtonSalesForceTest_Click);
			// 
			// NumericUpDownCacheTime
			// 
			this.NumericUpDownCacheTime.Location = new System.Drawing.Point(156, 418);
			this.NumericUpDownCacheTime.Maximum = new decimal(new int[] {
            86400,
            0,
            0,
            0});
			this.NumericUpDownCacheTime.Name = "NumericUpDownCacheTime";
			this.NumericUpDownCacheTime.Size = new System.Drawing.Size(400, 20);
			this.NumericUpDownCacheTime.TabIndex = 11;
			// 
			// LabelCacheTime
			// 
			this.LabelCacheTime.AutoSize = true;
			this.LabelCacheTime.Location = new System.Drawing.Point(13, 420);
			this.LabelCacheTime.Name = "LabelCacheTime";
			this.LabelCacheTime.Size = new System.Drawing.Size(117, 13);
			this.LabelCacheTime.TabIndex = 12;
			this.LabelCacheTime.Text = "Caching time (seconds)";
			// 
			// ErrorProvider
			// 
			this.ErrorProvider.ContainerControl = this;
			// 
			// BaseSetupControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.LabelCacheTime);
			this.Controls.Add(this.NumericUpDownCacheTime);
			this.Controls.Add(this.GroupBoxSalesForce);
			this.Controls.Add(this.GroupBoxMSCRM);
			this.Controls.Add(this.LabelCrmType);
			this.Controls.Add(this.RadioButtonMSCRM);
			this.Controls.Add(this.RadioButtonSalesForce);
			this.Name = "BaseSetupControl";
			this.Size = new System.Drawing.Size(600, 445);
			this.Load += new System.EventHandler(this.RadioButtonMSCRM_CheckedChanged);
			this.GroupBoxMSCRM.ResumeLayout(false);
			this.GroupBoxMSCRM.PerformLayout();
			this.GroupBoxSalesForce.ResumeLayout(false);
			this.GroupBoxSalesForce.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.NumericUpDownCacheTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion Windows Form Designer generated code
		#region designer private declaration

		/// <summary>
		/// Created in InitializeComponent as the owner of non-visual components, and released in
		/// Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Label LabelCrmType;
		private TextBox TextBoxMSCRMWebServiceUrl;
		private Label LabelMSCRMWebServiceUrl;
		private RadioButton RadioButtonMSCRM;
		private RadioButton RadioButtonSalesForce;
		private TextBox TextBoxMSCRMPassword;
		private TextBox TextBoxMSCRMInterfaceUrl;
		private TextBox TextBoxMSCRMDomain;
		private TextBox TextBoxMSCRMUserName;
		private TextBox TextBoxMSCRMMetadataServiceUrl;
		private Label LabelMSCRMDomain;
		private Label LabelMSCRMPassword;
		private Label LabelMSCRMUserName;
		private Label LabelMSCRMInterfaceUrl;
		private Label LabelMSCRMMetadataServiceUrl;
		private Label LabelSalesForceUserName;
		private Label LabelSalesForcePassword;
		private TextBox TextBoxSalesForcePassword;
		private TextBox TextBoxSalesForceUserName;
		private TextBox TextBoxSalesForceInterfaceUrl;
		private Label LabelSalesForceInterfaceUrl;
		private GroupBox GroupBoxMSCRM;
		private GroupBox GroupBoxSalesForce;
		private Button ButtonMSCRMTest;
		private Button ButtonSalesForceTest;
		private Label LabelCacheTime;
		/// <summary>
		/// The designer caps this at 86400 seconds, one day, and the setter of CacheTime passes
		/// values straight to it.
		/// </summary>
		private NumericUpDown NumericUpDownCacheTime;
		/// <summary>
		/// Attached to this control as its container, so the validation icons appear next to the
		/// boxes on this page.
		/// </summary>
		private ErrorProvider ErrorProvider;
		#endregion designer private declaration
		#endregion InitializeComponent
	}
}
