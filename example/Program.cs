using System;
using System.ComponentModel;
using System.Linq;
using ConnectForCRM.Wizard;
using EPiServer.Install.UI;
using EPiServer.Install.UI.Wizards;

namespace Example
{
    /// <summary>
    /// Does the host's part: creates the wizard named first on the command line, sets the
    /// Property=value presets that follow, runs it and after Finish prints its summary items.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: Example.exe BaseSetupWizard|TemplateSetupWizard [Property=value ...]");
                return 2;
            }
            var wizard = (WizardBase)Activator.CreateInstance(typeof(BaseSetupWizard).Assembly.GetType("ConnectForCRM.Wizard." + args[0], true));
            foreach (string preset in args.Skip(1))
            {
                int split = preset.IndexOf('=');
                var property = wizard.GetType().GetProperty(preset.Substring(0, split));
                property.SetValue(wizard, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(preset.Substring(split + 1)));
            }

            if (!wizard.Run())
            {
                Console.WriteLine("Cancelled");
                return 1;
            }
            foreach (var property in wizard.GetType().GetProperties().Where(p => p.IsDefined(typeof(WizardSummaryItemAttribute), false)))
                Console.WriteLine(property.Name + "=" + property.GetValue(wizard));
            return 0;
        }
    }
}
