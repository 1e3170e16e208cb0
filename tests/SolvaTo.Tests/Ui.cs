using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace SolvaTo.Tests
{
    /// <summary>
    /// Reaches the form's controls and handlers, which are private as the designer makes them.
    /// </summary>
    static class Ui
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, All).GetValue(o);
        }

        public static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, All).SetValue(o, value);
        }

        /// <summary>Calls a method; a handler is given (null, EventArgs.Empty) when no arguments are passed.</summary>
        public static object Call(object o, string name, params object[] args)
        {
            MethodInfo m = o.GetType().GetMethods(All).First(x => x.Name == name && (args.Length == 0 || x.GetParameters().Length == args.Length));
            try
            {
                return m.Invoke(o, args.Length == 0 && m.GetParameters().Length == 2 ? new object[] { null, EventArgs.Empty } : args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>A new empty folder made the working directory, where the program keeps its files.</summary>
        public static string NewDirectory()
        {
            string dir = Path.Combine(Path.GetTempPath(), "solvato-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Directory.SetCurrentDirectory(dir);
            return dir;
        }

        /// <summary>The main window as Program creates it, shown.</summary>
        public static FormMain NewForm()
        {
            FormMain form = new FormMain();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }
    }

    /// <summary>
    /// Answers the modal windows the program opens (message boxes, file dialogs, dialogs), in
    /// turn, from a timer on the test thread that ticks inside their message loops. An answer is
    /// the text of the button to press, or an action that gets the window and closes it.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        readonly Timer timer = new Timer { Interval = 100 };
        readonly Queue<object> answers = new Queue<object>();
        readonly HashSet<Form> known;
        readonly Dictionary<Form, DateTime> firstSeen = new Dictionary<Form, DateTime>();
        public readonly List<string> Seen = new List<string>();

        public Dialogs(params object[] answers)
        {
            foreach (object a in answers)
                this.answers.Enqueue(a);
            known = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            timer.Tick += Tick;
            timer.Start();
        }

        void Tick(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (known.Contains(f) || f is FormMain || !f.Visible)
                    continue;
                // A file dialog fills itself after it shows; it is answered once it has settled.
                if (!firstSeen.ContainsKey(f))
                    firstSeen[f] = DateTime.Now;
                if ((DateTime.Now - firstSeen[f]).TotalMilliseconds < 400)
                    continue;
                known.Add(f);
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Seen.Add(text != null ? (string)text.GetValue(f) : f.Text);
                object answer = answers.Count > 0 ? answers.Dequeue() : "OK";
                Action<Form> act = answer as Action<Form>;
                if (act != null)
                {
                    act(f);
                    continue;
                }
                if (!Press(f, (string)answer))
                    f.Close();
            }
        }

        public static bool Press(Form f, string button)
        {
            Button b = Flatten(f).OfType<Button>().FirstOrDefault(x => x.Text == button);
            if (b != null)
                b.PerformClick();
            return b != null;
        }

        /// <summary>Types into the box that shows the given text.</summary>
        public static void Type(Form f, string shown, string text)
        {
            Flatten(f).First(c => c is ComboBox && c.Text == shown).Text = text;
        }

        static IEnumerable<Control> Flatten(Control c)
        {
            return new[] { c }.Concat(c.Controls.Cast<Control>().SelectMany(Flatten));
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
