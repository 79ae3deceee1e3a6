using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Flexcrypt.Tests
{
    /// <summary>Drives windows the way a user would: their own handlers, buttons and message boxes.</summary>
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        public static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, Any).GetValue(o); }

        /// <summary>Calls an event handler of the window, as its control would.</summary>
        public static void Call(object o, string handler)
        {
            o.GetType().GetMethod(handler, Any).Invoke(o, new object[] { null, EventArgs.Empty });
        }

        /// <summary>Shows the form modally and runs the action once it is on screen; the form's result.</summary>
        public static DialogResult ShowDialog(Form form, Action<Form> whenShown)
        {
            form.Shown += delegate { whenShown(form); };
            return form.ShowDialog();
        }

        public static void Click(Form form, string button) { Field<Button>(form, button).PerformClick(); }

        /// <summary>Runs the action, answering the file dialog it opens with path, as a user typing it would.</summary>
        public static void AnswerFileDialog(FileDialog dialog, string path, Action action)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                if (!Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "DialogForm"))
                    return;
                timer.Stop();
                ((Control)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dialog)).Text = path;
                typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Any).Invoke(dialog, new object[] { null, EventArgs.Empty });
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        /// <summary>
        /// Runs the action; each window of type T it opens is handed, once, to answer.
        /// </summary>
        public static void AnswerDialogs<T>(Action<T> answer, Action action) where T : Form
        {
            var seen = new HashSet<Form>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (T f in Application.OpenForms.OfType<T>().ToList())
                    if (f.Visible && seen.Add(f))
                        answer(f);
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        /// <summary>
        /// Runs the action, answering each message box it opens with the given result; the texts
        /// of the boxes shown.
        /// </summary>
        public static List<string> AnswerMessageBoxes(DialogResult answer, Action action)
        {
            List<string> texts = new List<string>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        texts.Add((string)f.GetType().GetField("msgbox_text", Any).GetValue(f));
                        f.DialogResult = answer;
                    }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }
    }
}
