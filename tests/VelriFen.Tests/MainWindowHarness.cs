using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Customization;
using Xunit;

namespace VelriFen.Tests
{
    /// <summary>
    /// Tests that open the main window share one UI thread and run one after another:
    /// AppCore.MainWindow and the audio engine are static.
    /// </summary>
    [CollectionDefinition("MainWindow", DisableParallelization = true)]
    public class MainWindowCollection
    {
    }

    /// <summary>
    /// Opens MainForm as the program builds it (behind the licence check) on one long-lived STA
    /// thread with a message loop, and answers its flyouts.
    /// </summary>
    public static class MainWindowHarness
    {
        private static Control _invoker;
        private static readonly object _lock = new object();

        // One UI thread for all windows: Mono's WindowsFormsSynchronizationContext posts every
        // continuation to the thread that first used it. Started on first use, not in a static
        // constructor, which the UI thread would wait for.
        private static Control Invoker()
        {
            lock (_lock)
            {
                if (_invoker != null)
                    return _invoker;
                var ready = new ManualResetEventSlim();
                var thread = new Thread(() =>
                {
                    SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                    _invoker = new Control();
                    _invoker.CreateControl();
                    ready.Set();
                    Application.Run();
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
                ready.Wait();
                return _invoker;
            }
        }

        /// <summary>
        /// Runs body on the UI thread and waits for it.
        /// </summary>
        public static void Run(Func<Task> body, int timeoutMs = 60000)
        {
            Task task = null;
            Invoker().Invoke(new Action(() => task = body()));
            try
            {
                if (!task.Wait(timeoutMs))
                    throw new TimeoutException("UI work did not finish in time");
            }
            catch (AggregateException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        // MainForm names the thread it is created on, as the program does once; Mono refuses a
        // second name unless its "name set" flag is cleared.
        private static void AllowThreadName()
        {
            object internalThread = typeof(Thread).GetField("internal_thread", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(Thread.CurrentThread);
            FieldInfo flags = internalThread?.GetType().GetField("flags", BindingFlags.NonPublic | BindingFlags.Instance);
            if (flags != null)
                flags.SetValue(internalThread, new IntPtr(((IntPtr)flags.GetValue(internalThread)).ToInt64() & ~2L));
        }

        /// <summary>
        /// Runs body with a new main window started with these switches, then closes it with Yes.
        /// </summary>
        public static void WithMainWindow(string[] args, Func<MainForm, Task> body, int timeoutMs = 60000)
        {
            WithMainWindow(args, null, body, timeoutMs);
        }

        /// <summary>
        /// As above; beforeShow runs on the UI thread before the window loads (to answer what Load asks).
        /// </summary>
        public static void WithMainWindow(string[] args, Action beforeShow, Func<MainForm, Task> body, int timeoutMs = 60000)
        {
            Run(async () =>
            {
                AllowThreadName();
                beforeShow?.Invoke();
                MainForm form = new MainForm(new Arguments(args));
                try
                {
                    form.Show();
                    await Task.Delay(200);
                    await body(form);
                }
                finally
                {
                    if (!form.IsDisposed)
                    {
                        AnswerFlyout(DialogResult.Yes);
                        form.Close();
                    }
                }
            }, timeoutMs);
        }

        /// <summary>
        /// Answers the next flyout that opens with the given result.
        /// </summary>
        public static void AnswerFlyout(DialogResult result, Action<FlyoutDialogForm> before = null)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                FlyoutDialogForm flyout = Application.OpenForms.OfType<FlyoutDialogForm>().FirstOrDefault();
                if (flyout == null)
                    return;
                timer.Stop();
                timer.Dispose();
                before?.Invoke(flyout);
                flyout.Answer(result);
            };
            timer.Start();
        }

        /// <summary>
        /// Runs act on the next open form of type T that matches (a modal dialog the code under
        /// test opens); act may open further dialogs.
        /// </summary>
        public static void OnForm<T>(Action<T> act, Func<T, bool> match = null) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (match == null || match(f)));
                if (form == null)
                    return;
                timer.Stop();
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        /// <summary>
        /// Answers the next MessageBox (XtraMessageBox.Show) with the given result and hands on its text.
        /// </summary>
        public static void AnswerMessageBox(DialogResult result, Action<string> text = null)
        {
            OnForm<Form>(box =>
            {
                text?.Invoke(box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box) as string);
                box.DialogResult = result;
            }, f => f.GetType().Name == "MessageBoxForm");
        }

        /// <summary>
        /// Answers the next file or folder dialog (Mono's common dialogs): a file name, if given, is
        /// typed into it, then it is accepted; a folder dialog accepts the folder it was opened on.
        /// </summary>
        public static void AcceptCommonDialog(string fileName = null)
        {
            // Mono fills the dialog while it opens and may drop an early click, so it is pressed
            // again on every tick until the dialog has gone.
            bool seen = false;
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().DeclaringType == typeof(CommonDialog));
                if (form == null)
                {
                    if (seen)
                    {
                        timer.Stop();
                        timer.Dispose();
                    }
                    return;
                }
                seen = true;
                object dialog = form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Func<string, object> field = name => dialog.GetType().BaseType.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(dialog)
                    ?? dialog.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(dialog);
                if (dialog is FileDialog)
                {
                    ((ComboBox)field("fileNameComboBox")).Text = fileName;
                    ((Button)field("openSaveButton")).PerformClick();
                }
                else
                {
                    ((Button)field("okButton")).PerformClick();
                }
            };
            timer.Start();
        }

        /// <summary>
        /// The property grid's row with this label.
        /// </summary>
        public static GridItem GridRow(PropertyGrid grid, string label)
        {
            GridItem item = grid.SelectedGridItem ?? (GridItem)typeof(PropertyGrid).GetField("root_grid_item", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(grid);
            while (item.Parent != null)
                item = item.Parent;
            return FindRow(item, label);
        }

        private static GridItem FindRow(GridItem item, string label)
        {
            if (item.Label == label && item.GridItemType == GridItemType.Property)
                return item;
            foreach (GridItem child in item.GridItems)
            {
                GridItem found = FindRow(child, label);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Types a value into a property grid row, as the user does.
        /// </summary>
        public static void TypeIntoRow(PropertyGrid grid, string label, object value)
        {
            GridItem row = GridRow(grid, label);
            object[] args = { value, null };
            if (!(bool)row.GetType().GetMethod("SetValue", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(object), typeof(string).MakeByRefType() }, null).Invoke(row, args))
                throw new InvalidOperationException((string)args[1]);
        }

        /// <summary>
        /// Presses a property grid row's "..." button: its UITypeEditor edits the value.
        /// </summary>
        public static void EditRow(PropertyGrid grid, string label)
        {
            GridItem row = GridRow(grid, label);
            object service = Find<Control>(grid, c => c is System.Windows.Forms.Design.IWindowsFormsEditorService);
            row.GetType().GetMethod("EditValue", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(row, new[] { service });
        }

        /// <summary>
        /// The first control of type T inside parent.
        /// </summary>
        public static T Find<T>(Control parent, Func<T, bool> match = null) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T found && (match == null || match(found)))
                    return found;
                T inner = Find<T>(child, match);
                if (inner != null)
                    return inner;
            }
            return null;
        }

        /// <summary>
        /// A static field of the program's ld.AppCore (Config, MainWindow, ...).
        /// </summary>
        public static T AppCore<T>(string name)
        {
            return (T)typeof(MainForm).Assembly.GetType("ld.AppCore").GetField(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
        }

        /// <summary>
        /// Raises a control's protected event method, e.g. OnDoubleClick.
        /// </summary>
        public static void Raise(Control control, string onMethod)
        {
            control.GetType().GetMethod(onMethod, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(EventArgs) }, null).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Waits on the UI thread until the condition holds or the time is up.
        /// </summary>
        public static async Task<bool> WaitFor(Func<bool> condition, int timeoutMs = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                await Task.Delay(20);
            }
            return true;
        }

        /// <summary>
        /// A private field of the window, as InitializeComponent names it.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            FieldInfo field = owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return (T)field.GetValue(owner);
        }

        /// <summary>
        /// The program's settings (ld.AppCore.Config), which the window reads and writes.
        /// </summary>
        public static PFConfig AppConfig()
        {
            return (PFConfig)typeof(MainForm).Assembly.GetType("ld.AppCore").GetField("Config").GetValue(null);
        }

        /// <summary>
        /// A new empty folder for a configuration.
        /// </summary>
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "velrifen-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// A 16-bit stereo PCM WAV file of the given length with a sine of the given amplitude.
        /// </summary>
        public static string WriteWav(string path, double seconds, double amplitude = 0.5, int rate = 44100)
        {
            int frames = (int)(seconds * rate);
            using (var w = new BinaryWriter(File.Create(path)))
            {
                w.Write("RIFF".ToCharArray()); w.Write(36 + frames * 4); w.Write("WAVE".ToCharArray());
                w.Write("fmt ".ToCharArray()); w.Write(16); w.Write((short)1); w.Write((short)2);
                w.Write(rate); w.Write(rate * 4); w.Write((short)4); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write(frames * 4);
                for (int i = 0; i < frames; i++)
                {
                    short v = (short)(amplitude * 32767 * Math.Sin(2 * Math.PI * 440 * i / rate));
                    w.Write(v); w.Write(v);
                }
            }
            return path;
        }
    }
}
