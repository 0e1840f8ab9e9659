using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dbasic;
using Dbasic.EnhancedControls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The program, started as Main starts it, on the tests' UI thread; the test acts on it as a
/// user does. Every wait is bounded, and a message box that nobody expects fails the test.
/// </summary>
sealed class App : IDisposable
{
    public static readonly string Dir = Path.GetDirectoryName(new Uri(typeof(b4p).Assembly.CodeBase).LocalPath);
    public static readonly string Cache = Path.Combine(Dir, "cache");
    public b4p Program;
    public CEnhancedForm Main;
    readonly ManualResetEventSlim exited = new ManualResetEventSlim();

    /// <summary>
    /// Every run of the program shares one UI thread, as in a process of its own: Mono's
    /// Windows Forms keeps its synchronization context on the first one.
    /// </summary>
    static readonly BlockingCollection<Action> runs = new BlockingCollection<Action>();
    static readonly Thread ui = Start();

    static Thread Start()
    {
        Thread thread = new Thread(() => { foreach (Action run in runs.GetConsumingEnumerable()) run(); });
        thread.IsBackground = true;
        thread.Start();
        return thread;
    }

    /// <summary>
    /// Forgets what earlier runs saved: the cache, config.txt and proxy.txt.
    /// </summary>
    public static void Clean()
    {
        if (Directory.Exists(Cache)) Directory.Delete(Cache, true);
        File.Delete(Path.Combine(Dir, "config.txt"));
        File.Delete(Path.Combine(Dir, "proxy.txt"));
    }

    public App()
    {
        ManualResetEventSlim started = new ManualResetEventSlim();
        runs.Add(() =>
        {
            EventHandler idle = null;
            idle = delegate
            {
                Main = Application.OpenForms.Count > 0 ? Application.OpenForms[0] as CEnhancedForm : null;
                if (Main == null) return;
                Application.Idle -= idle;
                Program = (b4p)typeof(CEnhancedForm).GetField("b", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Main);
                started.Set();
            };
            Application.Idle += idle;
            new b4p(new string[0]);
            // A process of its own would end here, and with it a timer that a sub enabled again
            // after the program closed.
            if (Program != null)
                foreach (FieldInfo field in typeof(b4p).GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
                    if (field.FieldType == typeof(CEnhancedTimer)) ((CEnhancedTimer)field.GetValue(Program)).Enabled = false;
            exited.Set();
        });
        Assert.True(started.Wait(30000), "the main screen did not come up");
    }

    public bool Running
    {
        get { return !exited.IsSet; }
    }

    public T Ui<T>(Func<T> read)
    {
        return (T)Main.Invoke(read);
    }

    public void Ui(Action act)
    {
        Main.Invoke(act);
    }

    public T Get<T>(string name)
    {
        return (T)Program.htControls["__main_" + name];
    }

    public string Text(string name)
    {
        return Ui(() => Get<Control>(name).Text);
    }

    /// <summary>
    /// Does what a user does, and waits until it is done or has opened a message box.
    /// </summary>
    public void Act(Action act)
    {
        IAsyncResult done = Main.BeginInvoke(act);
        DateTime end = DateTime.Now.AddSeconds(30);
        while (!done.IsCompleted && Ui(() => OpenMessage()) == null)
        {
            Assert.True(DateTime.Now < end, "timed out on an action");
            Thread.Sleep(20);
        }
        if (done.IsCompleted) Main.EndInvoke(done);
    }

    public void Menu(string name)
    {
        Act(() => Get<MenuItem>(name).PerformClick());
    }

    /// <summary>
    /// Clicks a button, an image button or a check box.
    /// </summary>
    public void Click(string name)
    {
        Act(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<Control>(name), new object[] { EventArgs.Empty }));
    }

    public void Type(string name, string text)
    {
        Ui(() => Get<Control>(name).Text = text);
    }

    /// <summary>
    /// Picks an item of the map's context menu.
    /// </summary>
    public void Context(string item)
    {
        Act(() =>
        {
            foreach (MenuItem entry in Get<Control>("image1").ContextMenu.MenuItems)
                if (entry.Text == item) entry.PerformClick();
        });
    }

    public void WaitFor(Func<bool> condition, string what)
    {
        DateTime end = DateTime.Now.AddSeconds(30);
        while (!Ui(condition))
        {
            string box = Answer(null);
            if (box != null) Assert.Fail("while waiting for " + what + " a message came: " + box);
            Assert.True(DateTime.Now < end, "timed out waiting for " + what);
            Thread.Sleep(100);
        }
    }

    /// <summary>
    /// Waits for a message box, presses the named button and gives the box's text.
    /// </summary>
    public string Message(string button)
    {
        DateTime end = DateTime.Now.AddSeconds(30);
        string text;
        while ((text = Answer(button)) == null)
        {
            Assert.True(DateTime.Now < end, "timed out waiting for a message");
            Thread.Sleep(100);
        }
        return text;
    }

    /// <summary>
    /// The open message box's text, after pressing the named button (the first when null); null
    /// when none is open.
    /// </summary>
    string Answer(string button)
    {
        if (!Running) return null;
        return Ui(() =>
        {
            Form form = OpenMessage();
            if (form == null) return null;
            string text = (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            foreach (Control control in form.Controls)
            {
                if (button == null || control.Text == button)
                {
                    ((Button)control).PerformClick();
                    return text;
                }
            }
            return null;
        });
    }

    static Form OpenMessage()
    {
        foreach (Form form in Application.OpenForms)
            if (form.GetType().Name == "MessageBoxForm") return form;
        return null;
    }

    /// <summary>
    /// Waits for the program to end by itself.
    /// </summary>
    public void WaitForExit()
    {
        Assert.True(exited.Wait(30000), "the program did not end");
    }

    /// <summary>
    /// Ends the program as a user does, and waits for it to end. Nothing is asked of Main
    /// meanwhile: the close disposes it.
    /// </summary>
    public void Close(Action act)
    {
        // A message box just answered may still be in its own loop, which would take the end of
        // the program's loop for its own.
        Thread.Sleep(300);
        Main.BeginInvoke(act);
        WaitForExit();
    }

    /// <summary>
    /// Closes the main window, as a user ends the program.
    /// </summary>
    public void Dispose()
    {
        if (!Running) return;
        string box = Answer(null);
        Close(() => Main.Close());
        Assert.True(box == null, "a message was left open: " + box);
    }
}
