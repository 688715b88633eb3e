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

        // The Run under way: an exception thrown on the UI thread outside its task (a timer that
        // answers a dialog) fails it instead of opening Mono's error dialog, which nobody answers.
        private static TaskCompletionSource<bool> _running;

        // Timers the helpers below start; those still waiting when a window closes are dropped,
        // so none answers a dialog of the next test.
        private static readonly System.Collections.Generic.List<System.Windows.Forms.Timer> _timers = new System.Collections.Generic.List<System.Windows.Forms.Timer>();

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
                    Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                    Application.ThreadException += (s, e) => _running?.TrySetException(e.Exception);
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
            // Posted, not invoked: body may open a modal dialog before it returns its task, and the
            // time limit must still hold then.
            var done = new TaskCompletionSource<bool>();
            var finished = new ManualResetEventSlim();
            _running = done;
            Invoker().BeginInvoke(new Action(async () =>
            {
                try
                {
                    await body();
                    done.TrySetResult(true);
                }
                catch (Exception e)
                {
                    done.TrySetException(e);
                }
                finished.Set();
            }));
            try
            {
                bool inTime = done.Task.Wait(timeoutMs);
                if (inTime && !finished.IsSet)
                {
                    // A helper's timer failed while body waits in a dialog: end the dialogs so that
                    // body closes its window before the next test opens one.
                    CloseDialogs();
                    finished.Wait(10000);
                }
                if (!inTime)
                {
                    // Asked with a time limit too: the UI thread may be stuck for good.
                    IAsyncResult forms = Invoker().BeginInvoke(new Func<string>(() => string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + (f.Visible ? "" : "(hidden)")))));
                    string open = forms.AsyncWaitHandle.WaitOne(5000) ? (string)Invoker().EndInvoke(forms) : "(UI thread does not answer)";
                    CloseDialogs();
                    throw new TimeoutException("UI work did not finish in time; open: " + open);
                }
            }
            catch (AggregateException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        // After a timeout: ends the modal dialogs still open, so that the next test gets the UI thread.
        private static void CloseDialogs()
        {
            Invoker().BeginInvoke(new Action(() =>
            {
                DropTimers();
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).Reverse().ToArray())
                    form.DialogResult = DialogResult.Cancel;
            }));
        }

        // Mono lets an exception from a timer's Tick end the process, so it fails the Run instead.
        private static System.Windows.Forms.Timer NewTimer(int interval, EventHandler tick)
        {
            var timer = new System.Windows.Forms.Timer { Interval = interval };
            timer.Tick += (s, e) =>
            {
                try
                {
                    tick(s, e);
                }
                catch (Exception ex)
                {
                    EndTimer(timer);
                    _running?.TrySetException(ex);
                }
            };
            _timers.Add(timer);
            return timer;
        }

        private static void EndTimer(System.Windows.Forms.Timer timer)
        {
            timer.Stop();
            timer.Dispose();
            _timers.Remove(timer);
        }

        private static void DropTimers()
        {
            foreach (System.Windows.Forms.Timer timer in _timers.ToArray())
                EndTimer(timer);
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
                        DropTimers();
                        AnswerFlyout(DialogResult.Yes);
                        form.Close();
                    }
                    DropTimers();
                    // The closed window's fonts are freed now, while this thread waits: libgdiplus
                    // may crash when the finalizer frees fonts while this thread draws text.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
            }, timeoutMs);
        }

        /// <summary>
        /// Answers the next flyout that opens with the given result.
        /// </summary>
        public static void AnswerFlyout(DialogResult result, Action<FlyoutDialogForm> before = null)
        {
            System.Windows.Forms.Timer timer = null;
            timer = NewTimer(50, (s, e) =>
            {
                FlyoutDialogForm flyout = Application.OpenForms.OfType<FlyoutDialogForm>().FirstOrDefault(f => f.Visible);
                if (flyout == null)
                    return;
                EndTimer(timer);
                before?.Invoke(flyout);
                flyout.Answer(result);
            });
            timer.Start();
        }

        /// <summary>
        /// Runs act on the next open form of type T that matches (a modal dialog the code under
        /// test opens); act may open further dialogs.
        /// </summary>
        public static void OnForm<T>(Action<T> act, Func<T, bool> match = null) where T : Form
        {
            System.Windows.Forms.Timer timer = null;
            timer = NewTimer(50, (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (match == null || match(f)));
                if (form == null)
                    return;
                EndTimer(timer);
                act(form);
            });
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
            // again on every tick until the dialog it found has closed (under load a tick may come
            // before the dialog is shown, or while it is still being filled).
            Form seen = null;
            System.Windows.Forms.Timer timer = null;
            timer = NewTimer(100, (s, e) =>
            {
                if (seen != null && (seen.IsDisposed || !seen.Visible))
                {
                    EndTimer(timer);
                    return;
                }
                Form form = seen ?? Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().DeclaringType == typeof(CommonDialog));
                if (form == null)
                    return;
                seen = form;
                object dialog = form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                Func<string, object> field = name => dialog.GetType().BaseType.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(dialog)
                    ?? dialog.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(dialog);
                Button button = (Button)field(dialog is FileDialog ? "openSaveButton" : "okButton");
                if (button == null || !button.Visible || !button.Enabled)
                    return;
                // Mono's file view loads thumbnails of the images it lists on a thread that calls into
                // the UI thread while it holds a lock, and closing the dialog waits for that lock: a
                // close at that moment never returns. So it is only pressed while this thread holds it.
                object view = field("mwfFileView");
                object thumbnails = view?.GetType().GetField("thumbCreator", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(view);
                object gate = thumbnails?.GetType().GetField("lockobject", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(thumbnails);
                if (gate != null && !Monitor.TryEnter(gate))
                    return;
                try
                {
                    if (dialog is FileDialog)
                        ((ComboBox)field("fileNameComboBox")).Text = fileName;
                    button.PerformClick();
                }
                finally
                {
                    if (gate != null)
                        Monitor.Exit(gate);
                }
            });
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
        /// A new empty folder for a configuration.
        /// </summary>
        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "velrifen-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// A stereo WAV file of the given length with a 440 Hz sine of the given amplitude: 16-bit
        /// PCM, or 32-bit float, whose samples may go past full scale.
        /// </summary>
        public static string WriteWav(string path, double seconds, double amplitude = 0.5, int rate = 44100, bool floatSamples = false)
        {
            int frames = (int)(seconds * rate);
            short bytes = (short)(floatSamples ? 4 : 2);
            using (var w = new BinaryWriter(File.Create(path)))
            {
                w.Write("RIFF".ToCharArray()); w.Write(36 + frames * 2 * bytes); w.Write("WAVE".ToCharArray());
                w.Write("fmt ".ToCharArray()); w.Write(16); w.Write((short)(floatSamples ? 3 : 1)); w.Write((short)2);
                w.Write(rate); w.Write(rate * 2 * bytes); w.Write((short)(2 * bytes)); w.Write((short)(8 * bytes));
                w.Write("data".ToCharArray()); w.Write(frames * 2 * bytes);
                for (int i = 0; i < frames; i++)
                {
                    double v = amplitude * Math.Sin(2 * Math.PI * 440 * i / rate);
                    if (floatSamples)
                    {
                        w.Write((float)v); w.Write((float)v);
                    }
                    else
                    {
                        w.Write((short)(v * 32767)); w.Write((short)(v * 32767));
                    }
                }
            }
            return path;
        }

        /// <summary>
        /// A TCP port on 127.0.0.1 that nothing listens on now.
        /// </summary>
        public static int FreePort()
        {
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
