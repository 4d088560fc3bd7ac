using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using QuickBooksApp.Data;
using QuickBooksApp.ElteNia;
using QuickBooksApp.QuickBookDesk;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RenriRa.Tests
{
    /// <summary>
    /// A fresh working folder holding the shipped settings, as the program's output folder does;
    /// the host stand-in keeps its company file there.
    /// </summary>
    public class Workspace : IDisposable
    {
        private readonly string previous = Environment.CurrentDirectory;
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "renrira-" + Guid.NewGuid().ToString("N"));

        public Workspace()
        {
            // A form would make the test thread's context its own, where no message loop runs;
            // MessageLoop plays the form's UI thread instead
            WindowsFormsSynchronizationContext.AutoInstall = false;
            Directory.CreateDirectory(Folder);
            foreach (var name in new[] { "DaltaVioCred.csv", "SynchronizedDate.csv" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), Path.Combine(Folder, name));
            Environment.CurrentDirectory = Folder;
        }

        // Opens the host connection and session, as Form1_Load does
        public void BeginHostSession()
        {
            RequestFunction.login();
            RequestFunction.beginSession();
        }

        public XElement Company()
        {
            return XElement.Load(Path.Combine(Folder, "QBCompany.xml"));
        }

        public XElement Order(string kind, string refNumber)
        {
            return Company().Elements(kind + "Ret").Single(e => (string)e.Element("RefNumber") == refNumber);
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = previous;
            Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// Runs the DaltaVio replacement (stubs/DaltaVio) from a copy of its folder, on a free port,
    /// and points DaltaVioCred.csv of the working folder at it.
    /// </summary>
    public class DaltaVio : IDisposable
    {
        public readonly string Folder, Url;
        private readonly Process server;

        public DaltaVio(Workspace workspace)
        {
            string stub = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(stub, "stubs", "DaltaVio")))
                stub = Path.GetDirectoryName(stub.TrimEnd(Path.DirectorySeparatorChar));
            Folder = Path.Combine(workspace.Folder, "DaltaVio");
            Directory.CreateDirectory(Folder);
            foreach (var file in Directory.GetFiles(Path.Combine(stub, "stubs", "DaltaVio")))
                File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            server = Process.Start(new ProcessStartInfo("python3", "server.py " + port) { WorkingDirectory = Folder, UseShellExecute = false, RedirectStandardError = true });
            // The server logs each request to stderr; read it so that the pipe never fills
            server.BeginErrorReadLine();
            for (int i = 0; ; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); break; }
                catch (SocketException) when (i < 100) { Thread.Sleep(100); }
            }
            Url = "http://127.0.0.1:" + port;
            using (var writer = new CsvFileWriter("DaltaVioCred.csv"))
                writer.WriteRow(new CsvRow { Url, "admin", "secret" });
        }

        // Logs in as Form1_Load does: the host connection, DaltaVio's session, then the host session
        public void SignIn()
        {
            RequestFunction.login();
            string response = MainFunction.LogIn(GlobalData.url + "/userLogin.html?uid=" + GlobalData.Uname + "&pwd=" + GlobalData.Pass).Result;
            GlobalData.sessionID = response.Split('~')[2];
            RequestFunction.beginSession();
        }

        // Sets a row's field in one of the replacement's table files
        public void SetField(string table, string key, string keyValue, string field, string value)
        {
            string path = Path.Combine(Folder, table + ".txt");
            var lines = File.ReadAllLines(path);
            var columns = lines[0].Split('~');
            for (int i = 1; i < lines.Length; i++)
            {
                var fields = lines[i].Split('~');
                if (fields[Array.IndexOf(columns, key)] == keyValue)
                {
                    fields[Array.IndexOf(columns, field)] = value;
                    lines[i] = string.Join("~", fields);
                }
            }
            File.WriteAllLines(path, lines);
        }

        public void Dispose()
        {
            server.Kill();
            server.WaitForExit();
        }
    }

    /// <summary>
    /// A one-thread message loop, as the form's UI thread has: runs an async void method of the
    /// program and its continuations until it has finished, and rethrows what it throws.
    /// </summary>
    public class MessageLoop : SynchronizationContext
    {
        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        private int pending;

        public override void Post(SendOrPostCallback d, object state) => queue.Add(() => d(state));
        public override void OperationStarted() => Interlocked.Increment(ref pending);
        public override void OperationCompleted() => Interlocked.Decrement(ref pending);

        public static void Run(Action start)
        {
            var previous = Current;
            var loop = new MessageLoop();
            SetSynchronizationContext(loop);
            try
            {
                start();
                // An async void method posts what it throws before it completes, so the queue is
                // drained after the last one has
                while (loop.pending > 0 || loop.queue.Count > 0)
                {
                    Assert.True(loop.queue.TryTake(out var next, 60000), "the program's async work did not finish");
                    next();
                }
            }
            finally
            {
                SetSynchronizationContext(previous);
            }
        }
    }

    public static class MessageBoxes
    {
        // Closes each message box that opens while the call runs, as a user's click does, and
        // returns their texts (read from Mono's message box form)
        public static List<string> CloseUntilDone(Task call)
        {
            var shown = new Dictionary<Form, string>();
            for (int i = 0; i < 200 && !call.IsCompleted; i++)
            {
                Thread.Sleep(100);
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !(f is Form1)).ToList())
                {
                    shown[box] = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    box.BeginInvoke((Action)box.Close);
                }
            }
            return shown.Values.ToList();
        }

        // Opens Form1 as Program.Main does, on a thread of its own that runs its Load to the end;
        // returns the texts of the message boxes it shows, and rethrows what the Load throws
        public static List<string> LoadForm()
        {
            Task load = Task.Run(() => { using (var form = new Form1()) MessageLoop.Run(form.Show); });
            var shown = CloseUntilDone(load);
            Assert.True(load.Wait(10000), "the form's Load did not finish");
            return shown;
        }
    }
}
