using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorveNor.SharePoint.Applications.Tests
{
    /// <summary>
    /// Runs the tools on a UI thread of their own, on a copy of the sample farm, and answers
    /// their dialogs: a message box with Answer, a file dialog with SaveAs.
    /// </summary>
    public abstract class ToolTest : IDisposable
    {
        protected readonly string FarmFile = Path.GetTempFileName();
        protected readonly List<string> Messages = new List<string>();
        protected DialogResult Answer = DialogResult.OK;
        protected string SaveAs;
        private static readonly Control _ui = StartUiThread();
        private static ToolTest _current;

        protected ToolTest()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleFarm.xml"), FarmFile, true);
            Environment.SetEnvironmentVariable("SHAREPOINT_FARM_FILE", FarmFile);
        }

        public void Dispose()
        {
            File.Delete(FarmFile);
        }

        /// <summary>
        /// Gets the farm file as it is now.
        /// </summary>
        protected XDocument Farm
        {
            get { return XDocument.Load(FarmFile); }
        }

        protected XElement Web(string url)
        {
            return Farm.Descendants("Web").SingleOrDefault(w => (string)w.Attribute("Url") == url);
        }

        protected XElement List(string web, string title)
        {
            return Web(web).Elements("List").SingleOrDefault(l => (string)l.Attribute("Title") == title);
        }

        /// <summary>
        /// Shows a new form of the tool and runs the steps on its thread.
        /// </summary>
        protected void Run<T>(Action<T> steps) where T : Form, new()
        {
            OnUiThread(() =>
            {
                using (T form = new T())
                {
                    form.Show();
                    steps(form);
                }
            });
        }

        /// <summary>
        /// Runs the steps on the one UI thread that all the tests share, as WinForms under Mono
        /// hands the work of background workers to the first thread that used it.
        /// </summary>
        protected void OnUiThread(Action steps)
        {
            Exception failure = null;
            _current = this;
            _ui.Invoke(new MethodInvoker(() =>
            {
                try
                {
                    steps();
                }
                catch (Exception e)
                {
                    failure = e;
                }
            }));
            if (failure != null)
            {
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        private static Control StartUiThread()
        {
            Control ui = null;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                ui = new Control();
                ui.CreateControl();
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += delegate
                {
                    if (_current != null)
                    {
                        _current.AnswerDialogs();
                    }
                };
                timer.Start();
                ready.Set();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            return ui;
        }

        /// <summary>
        /// Gets a private field of the form: a control, a worker or a thread.
        /// </summary>
        protected static TField Get<TField>(Form form, string name)
        {
            return (TField)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        protected static void Click(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        /// <summary>
        /// Handles the form's events until the condition holds.
        /// </summary>
        protected static void WaitUntil(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(condition(), "Timed out waiting for the tool.");
        }

        private void AnswerDialogs()
        {
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    Messages.Add(dialog.Text + ": " + text.GetValue(dialog));
                    dialog.DialogResult = Answer;
                }
                else
                {
                    List<Control> controls = All(dialog).ToList();
                    controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = SaveAs;
                    controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
                }
            }
        }

        private static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }
    }
}
