using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace HotelMobile.Tests
{
    /// <summary>
    /// Drives the program's forms as a user would: a timer that ticks inside the modal loops answers the
    /// dialogs (login, messages, message boxes) with the handlers the test registers.
    /// </summary>
    public class Ui : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer();
        private readonly HashSet<Form> _handled = new HashSet<Form>();
        public readonly Dictionary<string, Action<Form>> Dialogs = new Dictionary<string, Action<Form>>();
        public readonly List<string> MessageBoxes = new List<string>();

        public Ui()
        {
            _timer.Interval = 100;
            _timer.Tick += delegate { AnswerDialogs(); };
            _timer.Start();
        }

        private void AnswerDialogs()
        {
            List<Form> forms = new List<Form>();
            foreach (Form form in Application.OpenForms)
                forms.Add(form);
            foreach (Form form in forms)
            {
                if (!form.Visible || _handled.Contains(form))
                    continue;
                string name = form.GetType().Name;
                if (name == "MessageBoxForm")
                {
                    _handled.Add(form);
                    MessageBoxes.Add((string)Get(form, "msgbox_text"));
                    foreach (Control c in form.Controls)
                        if (c is Button && (c.Text == "OK" || c.Text == "Yes"))
                        {
                            ((Button)c).PerformClick();
                            break;
                        }
                }
                else if (Dialogs.ContainsKey(name))
                {
                    _handled.Add(form);
                    Dialogs[name](form);
                }
            }
        }

        public static object Get(object target, string name)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null)
                    return f.GetValue(target);
                PropertyInfo p = t.GetProperty(name, Any);
                if (p != null)
                    return p.GetValue(target, null);
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        public static T Get<T>(object target, string name)
        {
            return (T)Get(target, name);
        }

        /// <summary>Calls an event handler or method of a form, as a click would</summary>
        public static void Click(object target, string method)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, Any);
                if (m != null)
                {
                    m.Invoke(target, m.GetParameters().Length == 2 ? new object[] { null, EventArgs.Empty } : new object[0]);
                    return;
                }
            }
            throw new MissingMethodException(target.GetType().Name, method);
        }

        /// <summary>Lets the program run (messages, timers, replies of the host) until the condition holds</summary>
        public static void WaitFor(Func<bool> condition, string what)
        {
            DateTime limit = DateTime.Now.AddSeconds(20);
            while (!condition())
            {
                if (DateTime.Now > limit)
                    Assert.Fail("Timed out waiting for: " + what);
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            _timer.Stop();
            _timer.Dispose();
        }
    }
}
