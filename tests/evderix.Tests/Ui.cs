using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using evderix.Stubs;
using evderix.Utils;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace evderix.Tests
{
    /// <summary>
    /// Runs every test on one thread, as the program runs its forms, answers the message boxes
    /// the forms open, and starts the server stand-in on a free loopback port.
    /// </summary>
    static class Ui
    {
        static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();
        static System.Windows.Forms.Timer watcher;

        /// <summary>The text of each message box, in the order they opened.</summary>
        public static readonly List<string> Messages = new List<string>();
        /// <summary>How each message box is answered.</summary>
        public static DialogResult Answer = DialogResult.OK;
        /// <summary>Called with each other form that is open while the test waits.</summary>
        public static Action<Form> OnForm;

        static Ui()
        {
            var thread = new Thread(() => { foreach (var action in Work.GetConsumingEnumerable()) action(); });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action test)
        {
            Exception error = null;
            var done = new ManualResetEventSlim();
            Work.Add(() =>
            {
                try
                {
                    Messages.Clear();
                    Answer = DialogResult.OK;
                    if (watcher == null)
                    {
                        watcher = new System.Windows.Forms.Timer { Interval = 50 };
                        watcher.Tick += (s, e) => Watch();
                        watcher.Start();
                    }
                    test();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    OnForm = null;
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        form.Close();
                    done.Set();
                }
            });
            done.Wait();
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        static void Watch()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.GetType().Name == "MessageBoxForm")
                {
                    if (!form.Visible)
                        continue;
                    Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                    form.DialogResult = Answer;
                }
                else if (OnForm != null)
                    OnForm(form);
            }
        }

        /// <summary>Pumps the form's messages until the condition holds, for at most the seconds given.</summary>
        public static bool Until(Func<bool> condition, int seconds = 20)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return condition();
        }

        public static void Click(Control form, string button)
        {
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
        }

        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        /// <summary>Starts the stand-in on a free port, from its own data or from the given folder.</summary>
        public static StubServer StartServer(string folder = null)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var server = new StubServer(port, folder ?? AppDomain.CurrentDomain.BaseDirectory);
            server.Start();
            ServerHelper.BaseUrl = server.BaseUrl;
            return server;
        }

        /// <summary>Puts a fake xdg-open first on PATH and gives the file it writes what it opens to.</summary>
        public static string FakeOpener()
        {
            var bin = Path.Combine(Path.GetTempPath(), "evderix-open");
            Directory.CreateDirectory(bin);
            var opened = Path.Combine(bin, "opened.txt");
            File.Delete(opened);
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + opened + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
            return opened;
        }

        /// <summary>Fresh data with the user signed in and kept, as StartupForm leaves it.</summary>
        public static void SignIn(string username, string password)
        {
            FreshData();
            string message;
            Options.User = evderix.Controllers.BasicsController.Login(username, password, out message);
            Options.SaveOptions();
        }

        /// <summary>A new, empty data folder with the database made as the program makes it.</summary>
        public static void FreshData()
        {
            if (Options.DbProxy != null)
                Options.DbProxy.CloseConnection();
            Options.DbProxy = null;
            Options.User = null;
            if (Directory.Exists(Options.DataPath))
                Directory.Delete(Options.DataPath, true);
            Options.PrepareDB();
        }
    }
}
