// Stand-in for the host install program's wizard library, which can't be had here: just enough of
// it for the wizards to run. WizardBase shows the pages one at a time in a plain window, as the host
// does; SelectSiteControl is a plain site page.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EPiServer.Install.UI
{
    public class StepValidationEventArgs : EventArgs
    {
        public StepValidationEventArgs(Control currentPage)
        {
            CurrentPage = currentPage;
        }

        public Control CurrentPage { get; private set; }
        public bool Error { get; set; }
    }

    public abstract class WizardBase
    {
        public List<Control> Pages { get; } = new List<Control>();

        /// <summary>
        /// Raised by Next and Finish for the page being left; the window stays on it when a
        /// handler sets Error.
        /// </summary>
        public event EventHandler<StepValidationEventArgs> ValidatingStep;

        protected virtual void PreShow() { }
        protected virtual void PostShow() { }

        /// <summary>
        /// Runs the wizard as the host does: PreShow, the pages, and PostShow after Finish.
        /// Returns false when it was cancelled.
        /// </summary>
        public bool Run()
        {
            PreShow();
            int index = 0;
            var back = new Button { Name = "ButtonBack", Text = "< Back" };
            var next = new Button { Name = "ButtonNext" };
            var cancel = new Button { Name = "ButtonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 35 };
            buttons.Controls.AddRange(new Control[] { cancel, next, back });
            var page = new Panel { Dock = DockStyle.Fill };
            var form = new Form { Text = GetType().Name, CancelButton = cancel, StartPosition = FormStartPosition.CenterScreen };
            form.Controls.Add(page);
            form.Controls.Add(buttons);
            form.ClientSize = new Size(Pages.Max(p => p.Width) + 10, Pages.Max(p => p.Height) + buttons.Height + 10);

            Action show = () =>
            {
                page.Controls.Clear();
                page.Controls.Add(Pages[index]);
                back.Enabled = index > 0;
                next.Text = index == Pages.Count - 1 ? "Finish" : "Next >";
            };
            back.Click += (sender, e) => { index--; show(); };
            next.Click += (sender, e) =>
            {
                var args = new StepValidationEventArgs(Pages[index]);
                ValidatingStep?.Invoke(this, args);
                if (args.Error)
                    return;
                if (index == Pages.Count - 1)
                    form.DialogResult = DialogResult.OK;
                else
                {
                    index++;
                    show();
                }
            };
            show();

            using (form)
            {
                bool finished = form.ShowDialog() == DialogResult.OK;
                if (finished)
                    PostShow();
                return finished;
            }
        }
    }
}

namespace EPiServer.Install.UI.Wizards
{
    public abstract class InstallModuleWizard : WizardBase { }

    /// <summary>
    /// Marks a wizard property that the host reads after Finish.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class WizardSummaryItemAttribute : Attribute
    {
        public string DescriptionResourceId { get; set; }
        public string CategoryResourceId { get; set; }
    }
}

namespace EPiServer.Install.UI.Controls
{
    public class SiteApplication
    {
        public string PhysicalPath { get; set; }
    }

    /// <summary>
    /// The site page: one text box for the site's folder.
    /// </summary>
    public class SelectSiteControl : UserControl
    {
        readonly TextBox TextBoxPhysicalPath = new TextBox { Name = "TextBoxPhysicalPath", Location = new Point(110, 4), Width = 290 };

        public SelectSiteControl(WizardBase wizard)
        {
            Size = new Size(404, 30);
            Controls.Add(new Label { Text = "Site folder", Location = new Point(3, 6), AutoSize = true });
            Controls.Add(TextBoxPhysicalPath);
        }

        public bool ValidateDatabaseConnection { get; set; }

        public SiteApplication SelectedApplication
        {
            get { return new SiteApplication { PhysicalPath = TextBoxPhysicalPath.Text.Trim() }; }
        }
    }
}

namespace EPiServer.Install.Common
{
    public class VersionRange { }
}
