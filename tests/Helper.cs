using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The program works in the current folder, which is one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WindowsFormsApplication5.Tests
{
    /// <summary>
    /// Runs the program's forms in a folder of their own, answers their message boxes and reads
    /// the database they wrote.
    /// </summary>
    public static class Helper
    {
        public static readonly List<string> Messages = new List<string>();
        public static DialogResult Answer;
        public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        [ThreadStatic] static Timer closer;

        /// <summary>A new empty working folder holding Config.bk, made current.</summary>
        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ddr-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.Copy(Path.Combine(Bin, "Config.bk"), Path.Combine(dir, "Config.bk"));
            Directory.SetCurrentDirectory(dir);
            return dir;
        }

        /// <summary>Starts the main window in the current folder, as Program.Main does.</summary>
        public static Form0 Start()
        {
            Messages.Clear();
            Answer = DialogResult.Yes;
            if (closer == null)
            {
                // Mono's message box is a MessageBoxForm whose text is in msgbox_text.
                closer = new Timer { Interval = 50 };
                closer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (f.GetType().Name != "MessageBoxForm") continue;
                        string text = (string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
                        Messages.Add(text);
                        Console.WriteLine(text);
                        f.DialogResult = Answer;
                    }
                };
                closer.Start();
            }
            Form0 f0 = new Form0();
            f0.Show();
            return f0;
        }

        public static void CloseAll()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
        }

        /// <summary>Calls a method of the form by name, an event handler when no arguments are given.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (args.Length == 0) args = new object[] { null, EventArgs.Empty };
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
        }

        /// <summary>Opens a window through one of Form0's menu handlers and returns it.</summary>
        public static T Open<T>(Form0 f0, string menuHandler) where T : Form
        {
            Call(f0, menuHandler);
            return Application.OpenForms.OfType<T>().Last();
        }

        public static DataTable Query(string sql)
        {
            DataSet ds = new DataSet();
            new SqlCeDataAdapter(sql, new SqlCeConnection("Data Source='DDRCo.db'")).Fill(ds);
            return ds.Tables[0];
        }

        /// <summary>Runs a statement on the database, the values bound as @p0, @p1, ...</summary>
        public static void Exec(string sql, params object[] values)
        {
            SqlCeCommand cmd = new SqlCeCommand(sql, new SqlCeConnection("Data Source='DDRCo.db'"));
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.Add("@p" + i, values[i] is int ? SqlDbType.Int : SqlDbType.NText).Value = values[i];
            cmd.Connection.Open();
            try { cmd.ExecuteNonQuery(); }
            finally { cmd.Connection.Close(); }
        }

        public static string Data(string name)
        {
            return Path.Combine(Bin, "data", name);
        }

        /// <summary>Runs Program.Main in a process of its own (for jobs that end the program).</summary>
        public static string Child(string dir, out int exitCode, params string[] args)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(Bin, "Tests.exe") + "\" \"" + dir + "\" " + string.Join(" ", args));
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            using (Process p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                exitCode = p.ExitCode;
                return output;
            }
        }
    }

    public static class Program
    {
        /// <summary>The child of Helper.Child: folder, then "start", "exit" or "lang N".</summary>
        [STAThread]
        public static int Main(string[] args)
        {
            Directory.SetCurrentDirectory(args[0]);
            Form0 f0 = Helper.Start();
            if (args[1] == "exit") Helper.Call(f0, "exitToolStripMenuItem_Click");
            if (args[1] == "lang")
            {
                Form6 f6 = Helper.Open<Form6>(f0, "settingToolStripMenuItem_Click");
                Helper.Get<RadioButton>(f6, "Lang" + (int.Parse(args[2]) - 1) + "Radio").Checked = true;
                Helper.Call(f6, "save_butt_Click");
            }
            Console.WriteLine("still running");
            return 3;
        }
    }
}
