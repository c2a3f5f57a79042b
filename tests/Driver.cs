using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EPiServer.Install.UI;
using Xunit;

// One window at a time: Application.OpenForms is shared by all threads.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs a wizard as the example does and works its window the way a person would.
    /// </summary>
    static class Driver
    {
        /// <summary>
        /// Each step gets the topmost window (a message box while one is open) on a timer tick.
        /// A step runs from a timer of its own, since a timer doesn't tick again while its handler
        /// waits on a message box. When the steps run out, the wizard is cancelled. Returns
        /// whether it finished.
        /// </summary>
        public static bool Run(WizardBase wizard, params Action<Form>[] steps)
        {
            var queue = new Queue<Action<Form>>(steps);
            var timers = new List<Timer>();
            Exception failure = null;
            EventHandler tick = null;
            tick = (sender, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().LastOrDefault();
                if (form == null)
                    return;
                ((Timer)sender).Stop();
                timers.Add(new Timer { Interval = 100 });
                timers.Last().Tick += tick;
                timers.Last().Start();
                try
                {
                    if (queue.Count > 0)
                        queue.Dequeue()(form);
                    else
                        form.Close();
                }
                catch (Exception ex)
                {
                    failure = failure ?? ex;
                    queue.Clear();
                    form.Close();
                }
            };
            timers.Add(new Timer { Interval = 100 });
            timers[0].Tick += tick;
            timers[0].Start();
            bool finished = wizard.Run();
            timers.ForEach(timer => timer.Dispose());
            if (failure != null)
                throw new InvalidOperationException("A step failed", failure);
            return finished;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static void Click(Control parent, string name)
        {
            Find<Button>(parent, name).PerformClick();
        }

        public static void Next(Form form)
        {
            Click(form, "ButtonNext");
        }

        /// <summary>
        /// The page that the window shows.
        /// </summary>
        public static Control Current(WizardBase wizard)
        {
            return wizard.Pages.Single(page => page.Parent != null);
        }

        /// <summary>
        /// Presses Next once on the wizard's first page and returns the errors it then shows, after
        /// checking that the window stayed.
        /// </summary>
        public static string ErrorsOnNext(WizardBase wizard)
        {
            string errors = null;
            Assert.False(Run(wizard, form => Next(form), form => errors = Errors(Current(wizard))));
            return errors;
        }

        /// <summary>
        /// The names of the page's fields that show an error icon, with the message.
        /// </summary>
        public static string Errors(Control page)
        {
            var provider = (ErrorProvider)page.GetType().GetField("ErrorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
            return string.Join(";", Descendants(page).ToList().Where(c => provider.GetError(c) != "").Select(c => c.Name + ": " + provider.GetError(c)));
        }

        static IEnumerable<Control> Descendants(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }
    }
}
