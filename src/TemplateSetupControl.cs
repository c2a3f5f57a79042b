/*
 * A wizard page for the registration template settings, whose properties map to its text boxes and
 * check box, with text values trimmed on read. When the wizard validates a step and this page is
 * current, the three mail boxes are checked in turn. Each box must first have a value and then
 * hold a comma- or semicolon-separated list in which every address matches one pattern. The first
 * failure marks its box and blocks the step. The black list, log name and role boxes are not
 * validated.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EPiServer.Install.UI;
using EPiServer.Install.UI.Controls;
using EPiServer.Install.UI.Wizards;

namespace ConnectForCRM.Wizard
{
    public class TemplateSetupControl : UserControl
    {
        #region Constructors and destructors

        /// <summary>
        /// Validation happens only through this constructor, since it is what subscribes to the
        /// wizard's ValidatingStep event.
        /// </summary>
        public TemplateSetupControl(WizardBase wizard)
        {
            InitializeComponent();
            wizard.ValidatingStep += Wizard_ValidatingStep;
        }
        #endregion

        #region Properties

        public string BlackListDomains
        {
            get { return TextBoxBlackListDomains.Text.Trim(); }
            set { TextBoxBlackListDomains.Text = value; }
        }

        public string ConfirmationEmailFrom
        {
            get { return TextBoxConfirmationEmailFrom.Text.Trim(); }
            set { TextBoxConfirmationEmailFrom.Text = value; }
        }

        public string NotificationEmailFrom
        {
            get { return TextBoxNotificationEmailFrom.Text.Trim(); }
            set { TextBoxNotificationEmailFrom.Text = value; }
        }

        public string NotificationEmailTo
        {
            get { return TextBoxNotificationEmailTo.Text.Trim(); }
            set { TextBoxNotificationEmailTo.Text = value; }
        }

        public bool LogEnabled
        {
            get { return CheckBoxLogEnable.Checked; }
            set { CheckBoxLogEnable.Checked = value; }
        }

        public string LogName
        {
            get { return TextBoxLogName.Text.Trim(); }
            set { TextBoxLogName.Text = value; }
        }

        public string DefaultRolesCRMConnector
        {
            get { return TextBoxDefaultRolesCRMConnector.Text.Trim(); }
            set { TextBoxDefaultRolesCRMConnector.Text = value; }
        }

        public string DefaultRolesEPiServer
        {
            get { return TextBoxDefaultRolesEPiServer.Text.Trim(); }
            set { TextBoxDefaultRolesEPiServer.Text = value; } 
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Returns unless this page is current. It then clears old marks and ORs the result into
        /// e.Error, so errors set by other handlers stay set.
        /// </summary>
        private void Wizard_ValidatingStep(object sender, StepValidationEventArgs e)
        {
            if (this != e.CurrentPage)
                return;

            ErrorProvider.Clear();
            e.Error |= !ValidateParameters();
        }
        #endregion

        const string regexEmailAddress = @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
        const string errorConfirmationEmailFromEmpty = "Confirmation senders must have a value";
        const string errorConfirmationEmailFromRegex = "Confirmation senders are in wrong format";
        const string errorNotificationEmailFromEmpty = "Notification senders must have a value";
        const string errorNotificationEmailFromRegex = "Notification senders are in wrong format";
        const string errorNotificationEmailToEmpty = "Notification recepients must have a value";
        const string errorNotificationEmailToRegex = "Notification recepients are in wrong format";

        /// <summary>
        /// The &amp;&amp; chain stops at the first failing check, so at most one box is marked per
        /// attempt. Each box is checked for emptiness before format, so an empty box gets the "must
        /// have a value" message rather than the format message.
        /// </summary>
        bool ValidateParameters()
        {
            return CheckEmptyTextBox(TextBoxConfirmationEmailFrom, errorConfirmationEmailFromEmpty) &&
                CheckEmailTextBox(TextBoxConfirmationEmailFrom, errorConfirmationEmailFromRegex) &&
                CheckEmptyTextBox(TextBoxNotificationEmailFrom, errorNotificationEmailFromEmpty) &&
                CheckEmailTextBox(TextBoxNotificationEmailFrom, errorNotificationEmailFromRegex) &&
                CheckEmptyTextBox(TextBoxNotificationEmailTo, errorNotificationEmailToEmpty) &&
                CheckEmailTextBox(TextBoxNotificationEmailTo, errorNotificationEmailToRegex);
        }

        /// <summary>
        /// This tests the raw, untrimmed Text, so a box holding only spaces passes here. The format
        /// check then rejects it, because the trimmed entry is empty.
        /// </summary>
        bool CheckEmptyTextBox(Control control, string message)
        {
            if (string.IsNullOrEmpty(control.Text))
            {
                ErrorProvider.SetError(control, message);
                return false;
            }
            return true;
        }

        bool CheckEmailTextBox(Control control, string message)
        {
            var emailaddrs = control.Text.Split(new[] { ',', ';' });
            var result = emailaddrs.All(address => Regex.IsMatch(address.Trim(), regexEmailAddress));
            if (!result)
            {
                ErrorProvider.SetError(control, message);
            }
            return result;
        }
        #region Container

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
      

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.LabelBlackListDomains = new System.Windows.Forms.Label();
            this.TextBoxBlackListDomains = new System.Windows.Forms.TextBox();
            this.TextBoxConfirmationEmailFrom = new System.Windows.Forms.TextBox();
            this.TextBoxNotificationEmailFrom = new System.Windows.Forms.TextBox();
            this.TextBoxNotificationEmailTo = new System.Windows.Forms.TextBox();
            this.LabelNotificationEmailFrom = new System.Windows.Forms.Label();
            this.LabelConfirmationEmailFrom = new System.Windows.Forms.Label();
            this.LabelNotificationEmailTo = new System.Windows.Forms.Label();
            this.CheckBoxLogEnable = new System.Windows.Forms.CheckBox();
            this.LabelLogName = new System.Windows.Forms.Label();
            this.TextBoxLogName = new System.Windows.Forms.TextBox();
            this.ErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.TextBoxDefaultRolesCRMConnector = new System.Windows.Forms.TextBox();
            this.LabelDefaultRolesCRMConnector = new System.Windows.Forms.Label();
            this.TextBoxDefaultRolesEPiServer = new System.Windows.Forms.TextBox();
            this.LabelDefaultRolesEPiServer = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // LabelBlackListDomains
            // 
            this.LabelBlackListDomains.AutoSize = true;
            this.LabelBlackListDomains.Location = new System.Drawing.Point(3, 6);
            this.LabelBlackListDomains.Name = "LabelBlackListDomains";
            this.LabelBlackListDomains.Size = new System.Drawing.Size(103, 13);
            this.LabelBlackListDomains.TabIndex = 0;
            this.LabelBlackListDomains.Text = "Black list of domains";
            // 
            // TextBoxBlackListDomains
            // 
            this.TextBoxBlackListDomains.Location = new System.Drawing.Point(142, 3);
            this.TextBoxBlackListDomains.Name = "TextBoxBlackListDomains";
            this.TextBoxBlackListDomains.Size = new System.Drawing.Size(400, 20);
            this.TextBoxBlackListDomains.TabIndex = 1;
            // 
            // TextBoxConfirmationEmailFrom
            // 
            this.TextBoxConfirmationEmailFrom.Location = new System.Drawing.Point(142, 29);
            this.TextBoxConfirmationEmailFrom.Name = "TextBoxConfirmationEmailFrom";
            this.TextBoxConfirmationEmailFrom.Size = new System.Drawing.Size(400, 20);
            this.TextBoxConfirmationEmailFrom.TabIndex = 2;
            // 
            // TextBoxNotificationEmailFrom
            // 
            this.TextBoxNotificationEmailFrom.Location = new System.Drawing.Point(142, 55);
            this.TextBoxNotificationEmailFrom.Name = "TextBoxNotificationEmailFrom";
            this.TextBoxNotificationEmailFrom.Size = new System.Drawing.Size(400, 20);
            this.TextBoxNotificationEmailFrom.TabIndex = 3;
            // 
            // TextBoxNotificationEmailTo
            // 
            this.TextBoxNotificationEmailTo.Location = new System.Drawing.Point(142, 81);
            this.TextBoxNotificationEmailTo.Name = "TextBoxNotificationEmailTo";
            this.TextBoxNotificationEmailTo.Size = new System.Drawing.Size(400, 20);
            this.TextBoxNotificationEmailTo.TabIndex = 4;
            // 
            // LabelNotificationEmailFrom
            // 
            this.LabelNotificationEmailFrom.AutoSize = true;
            this.LabelNotificationEmailFrom.Location = new System.Drawing.Point(3, 58);
            this.LabelNotificationEmailFrom.Name = "LabelNotificationEmailFrom";
            this.LabelNotificationEmailFrom.Size = new System.Drawing.Size(121, 13);
            this.LabelNotificationEmailFrom.TabIndex = 5;
            this.LabelNotificationEmailFrom.Text = "Notification mail senders";
            // 
            // LabelConfirmationEmailFrom
            // 
            this.LabelConfirmationEmailFrom.AutoSize = true;
            this.LabelConfirmationEmailFrom.Location = new System.Drawing.Point(3, 32);
            this.LabelConfirmationEmailFrom.Name = "LabelConfirmationEmailFrom";
            this.LabelConfirmationEmailFrom.Size = new System.Drawing.Size(126, 13);
            this.LabelConfirmationEmailFrom.TabIndex = 6;
            this.LabelConfirmationEmailFrom.Text = "Confirmation mail senders";
            // 
            // LabelNotificationEmailTo
            // 
            this.LabelNotificationEmailTo.AutoSize = true;
            this.LabelNotificationEmailTo.Location = new System.Drawing.Point(3, 84);
            this.LabelNotificationEmailTo.Name = "LabelNotificationEmailTo";
            this.LabelNotificationEmailTo.Size = new System.Drawing.Size(133, 13);
            this.LabelNotificationEmailTo.TabIndex = 7;
            this.LabelNotificationEmailTo.Text = "Notification mail recepients";
            // 
            // CheckBoxLogEnable
            // 
            this.CheckBoxLogEnable.AutoSize = true;
            this.CheckBoxLogEnable.Checked = true;
            this.CheckBoxLogEnable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBoxLogEnable.Location = new System.Drawing.Point(6, 107);
            this.CheckBoxLogEnable.Name = "CheckBoxLogEnable";
            this.CheckBoxLogEnable.Size = new System.Drawing.Size(150, 17);
            this.CheckBoxLogEnable.TabIndex = 8;
            this.CheckBoxLogEnable.Text = "Enable registration logging";
            this.CheckBoxLogEnable.UseVisualStyleBackColor = true;
            // 
            // LabelLogName
            // 
            this.LabelLogName.AutoSize = true;
            this.LabelLogName.Location = new System.Drawing.Point(3, 134);
            this.LabelLogName.Name = "LabelLogName";
            this.LabelLogName.Size = new System.Drawing.Size(54, 13);
            this.LabelLogName.TabIndex = 9;
            this.LabelLogName.Text = "Log name";
            // 
            // TextBoxLogName
            // 
            this.TextBoxLogName.Location = new System.Drawing.Point(142, 131);
            this.TextBoxLogName.Name = "TextBoxLogName";
            this.TextBoxLogName.Size = new System.Drawing.Size(400, 20);
            this.TextBoxLogName.TabIndex = 10;
            // 
            // ErrorProvider
            // 
            this.ErrorProvider.ContainerControl = this;
            // 
            // TextBoxDefaultRolesCRMConnector
            // 
            this.TextBoxDefaultRolesCRMConnector.Location = new System.Drawing.Point(142, 157);
            this.TextBoxDefaultRolesCRMConnector.Name = "TextBoxDefaultRolesCRMConnector";
            this.TextBoxDefaultRolesCRMConnector.Size = new System.Drawing.Size(400, 20);
            this.TextBoxDefaultRolesCRMConnector.TabIndex = 12;
            // 
            // LabelDefaultRolesCRMConnector
            // 
            this.LabelDefaultRolesCRMConnector.AutoSize = true;
            this.LabelDefaultRolesCRMConnector.Location = new System.Drawing.Point(3, 160);
            this.LabelDefaultRolesCRMConnector.Name = "LabelDefaultRolesCRMConnector";
            this.LabelDefaultRolesCRMConnector.Size = new System.Drawing.Size(93, 13);
            this.LabelDefaultRolesCRMConnector.TabIndex = 11;
            this.LabelDefaultRolesCRMConnector.Text = "Default CRM roles";
            // 
            // TextBoxDefaultRolesEPiServer
            // 
            this.TextBoxDefaultRolesEPiServer.Location = new System.Drawing.Point(142, 183);
            this.TextBoxDefaultRolesEPiServer.Name = "TextBoxDefaultRolesEPiServer";
            this.TextBoxDefaultRolesEPiServer.Size = new System.Drawing.Size(400, 20);
            this.TextBoxDefaultRolesEPiServer.TabIndex = 14;
            // 
            // LabelDefaultRolesEPiServer
            // 
            this.LabelDefaultRolesEPiServer.AutoSize = true;
            this.LabelDefaultRolesEPiServer.Location = new System.Drawing.Point(3, 186);
            this.LabelDefaultRolesEPiServer.Name = "LabelDefaultRolesEPiServer";
            this.LabelDefaultRolesEPiServer.Size = new System.Drawing.Size(116, 13);
            this.LabelDefaultRolesEPiServer.TabIndex = 13;
            this.LabelDefaultRolesEPiServer.Text = "Default EPiServer roles";
            // 
            // TemplateSetupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.TextBoxDefaultRolesEPiServer);
            this.Controls.Add(this.LabelDefaultRolesEPiServer);
            this.Controls.Add(this.TextBoxDefaultRolesCRMConnector);
            this.Controls.Add(this.LabelDefaultRolesCRMConnector);
            this.Controls.Add(this.TextBoxLogName);
            this.Controls.Add(this.LabelLogName);
            this.Controls.Add(this.CheckBoxLogEnable);
            this.Controls.Add(this.LabelNotificationEmailTo);
            this.Controls.Add(this.LabelConfirmationEmailFrom);
            this.Controls.Add(this.LabelNotificationEmailFrom);
            this.Controls.Add(this.TextBoxNotificationEmailTo);
            this.Controls.Add(this.TextBoxNotificationEmailFrom);
            this.Controls.Add(this.TextBoxConfirmationEmailFrom);
            this.Controls.Add(this.TextBoxBlackListDomains);
            this.Controls.Add(this.LabelBlackListDomains);
            this.Name = "TemplateSetupControl";
            this.Size = new System.Drawing.Size(573, 206);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Label LabelBlackListDomains;
        private TextBox TextBoxBlackListDomains;
        private TextBox TextBoxConfirmationEmailFrom;
        private TextBox TextBoxNotificationEmailFrom;
        private TextBox TextBoxNotificationEmailTo;
        private Label LabelNotificationEmailFrom;
        private Label LabelConfirmationEmailFrom;
        private Label LabelNotificationEmailTo;
        private CheckBox CheckBoxLogEnable;
        private Label LabelLogName;
        private TextBox TextBoxLogName;
        private ErrorProvider ErrorProvider;
        private Label LabelDefaultRolesEPiServer;
        private TextBox TextBoxDefaultRolesCRMConnector;
        private Label LabelDefaultRolesCRMConnector;
        private TextBox TextBoxDefaultRolesEPiServer;

        #endregion
    }
}
