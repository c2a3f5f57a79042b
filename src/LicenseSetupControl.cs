/*
 * A wizard page with one text box for a license file path, filled either by typing or through a
 * file dialog filtered to the license file name. The constructor that takes a wizard hooks the
 * wizard's step validation. When this page is the current step, that handler rejects a non-empty
 * path that names no existing file.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using EPiServer.Install.UI;
using EPiServer.Install.UI.Controls;
using EPiServer.Install.UI.Wizards;

namespace ConnectForCRM.Wizard
{
    public class LicenseSetupControl : UserControl
    {
        #region Constructors and destructors

        public LicenseSetupControl(WizardBase wizard)
        {
            InitializeComponent();
            wizard.ValidatingStep += Wizard_ValidatingStep;
        }

        /// <summary>
        /// This constructor does not subscribe to ValidatingStep, so a page built with it never
        /// checks its path.
        /// </summary>
        public LicenseSetupControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        public string LicensePath
        {
            // The getter trims, so surrounding spaces are dropped before the existence check and
            // before the wizard reads the path.
            get { return TextBoxLicensePath.Text.Trim(); }
            set { TextBoxLicensePath.Text = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// An empty path is allowed and passes. A non-empty path that File.Exists does not find
        /// marks the browse button with an error and fails.
        /// </summary>
        bool CheckLicensePath()
        {
            if (!string.IsNullOrEmpty(LicensePath) && !File.Exists(LicensePath))
            {
                ErrorProvider.SetError(ButtonLicensePath, "License file does not exist");
                return false;
            }
            return true;
        }

        #endregion

        #region Event handlers

        private void ButtonLicensePath_Click(object sender, EventArgs e)
        {
            if (OpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                TextBoxLicensePath.Text = OpenFileDialog.FileName;
            }
        }

        /// <summary>
        /// Every page's handler receives the same event, so this one returns unless its own page is
        /// current. Old error marks are cleared first, and the result is ORed into e.Error so that
        /// a failure already reported by another handler is not reset.
        /// </summary>
        private void Wizard_ValidatingStep(object sender, StepValidationEventArgs e)
        {
            if (this != e.CurrentPage)
                return;

            ErrorProvider.Clear();
            e.Error |= !CheckLicensePath();          
        }
        #endregion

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
            this.ButtonLicensePath = new System.Windows.Forms.Button();
            this.LabelLicensePath = new System.Windows.Forms.Label();
            this.TextBoxLicensePath = new System.Windows.Forms.TextBox();
            this.ErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.LabelDescription = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ButtonLicensePath
            // 
            this.ButtonLicensePath.Location = new System.Drawing.Point(370, 4);
            this.ButtonLicensePath.Name = "ButtonLicensePath";
            this.ButtonLicensePath.Size = new System.Drawing.Size(29, 20);
            this.ButtonLicensePath.TabIndex = 19;
            this.ButtonLicensePath.Text = "...";
            this.ButtonLicensePath.UseVisualStyleBackColor = true;
            this.ButtonLicensePath.Click += new System.EventHandler(this.ButtonLicensePath_Click);
            // 
            // LabelLicensePath
            // 
            this.LabelLicensePath.AutoSize = true;
            this.LabelLicensePath.Location = new System.Drawing.Point(3, 6);
            this.LabelLicensePath.Name = "LabelLicensePath";
            this.LabelLicensePath.Size = new System.Drawing.Size(93, 13);
            this.LabelLicensePath.TabIndex = 18;
            this.LabelLicensePath.Text = "Path to license file";
            // 
            // TextBoxLicensePath
            // 
            this.TextBoxLicensePath.Location = new System.Drawing.Point(102, 4);
            this.TextBoxLicensePath.Name = "TextBoxLicensePath";
            this.TextBoxLicensePath.Size = new System.Drawing.Size(262, 20);
            this.TextBoxLicensePath.TabIndex = 17;
            // 
            // ErrorProvider
            // 
            this.ErrorProvider.ContainerControl = this;
            // 
            // OpenFileDialog
            // 
            this.OpenFileDialog.DefaultExt = "license";
            this.OpenFileDialog.Filter = "EPiServer Connect for CRM License|ConnectForCrmLicense.config";
            // 
            // LabelDescription
            // 
            this.LabelDescription.AutoSize = true;
            this.LabelDescription.Location = new System.Drawing.Point(3, 27);
            this.LabelDescription.Name = "LabelDescription";
            this.LabelDescription.Size = new System.Drawing.Size(396, 13);
            this.LabelDescription.TabIndex = 20;
            this.LabelDescription.Text = "You may not need this file if you have already installed EPiServer Connect for CRM" +
    "";
            // 
            // LicenseSetupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LabelDescription);
            this.Controls.Add(this.ButtonLicensePath);
            this.Controls.Add(this.LabelLicensePath);
            this.Controls.Add(this.TextBoxLicensePath);
            this.Name = "LicenseSetupControl";
            this.Size = new System.Drawing.Size(404, 45);
            ((System.ComponentModel.ISupportInitialize)(this.ErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Button ButtonLicensePath;
        private Label LabelLicensePath;
        private TextBox TextBoxLicensePath;
        private ErrorProvider ErrorProvider;
        private OpenFileDialog OpenFileDialog;
        private Label LabelDescription;

        #endregion
    }
}
