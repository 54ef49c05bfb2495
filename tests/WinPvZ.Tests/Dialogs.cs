using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace WinPvZ.Tests
{
    /// <summary>
    /// Drives the program's modal dialogs as a user would: runs an action, and while it runs, acts on each dialog
    /// it opens (in the order given) and answers its message boxes (Mono's MessageBoxForm), keeping their texts.
    /// </summary>
    class Dialogs
    {
        private readonly List<KeyValuePair<Type, Action<Form>>> steps = new List<KeyValuePair<Type, Action<Form>>>();
        private readonly HashSet<Form> seen = new HashSet<Form>();
        private readonly List<Exception> failures = new List<Exception>();

        public DialogResult Reply = DialogResult.OK;

        public readonly List<string> Messages = new List<string>();

        /// <summary>The next dialog of type T that opens gets this step, run from its message loop.</summary>
        public Dialogs On<T>(Action<T> step) where T : Form
        {
            steps.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), f => step((T)f)));
            return this;
        }

        public List<string> Run(Action action)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !seen.Contains(f)).ToList())
                {
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        seen.Add(form);
                        Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                        form.DialogResult = Reply;
                    }
                    else if (steps.Count > 0 && steps[0].Key == form.GetType())
                    {
                        seen.Add(form);
                        Action<Form> step = steps[0].Value;
                        steps.RemoveAt(0);
                        form.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                step(form);
                            }
                            catch (Exception failure)
                            {
                                // A failed step closes its dialog, so the action returns and the test fails with it.
                                failures.Add(failure);
                                form.Close();
                            }
                        }));
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            if (failures.Count > 0)
            {
                throw new AggregateException(failures);
            }
            return Messages;
        }

        public static List<string> Answer(Action action, DialogResult reply = DialogResult.OK)
        {
            return new Dialogs { Reply = reply }.Run(action);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static void Click(Control parent, string name)
        {
            Find<Button>(parent, name).PerformClick();
        }

        /// <summary>Ticks exactly these plants in frmSelectPlant and presses OK.</summary>
        public static void Pick(Form form, params int[] ids)
        {
            CheckedListBox plants = Find<CheckedListBox>(form, "listPlants");
            for (int i = 0; i < plants.Items.Count; i++)
            {
                plants.SetItemChecked(i, ids.Contains(((Faster.Entity.PlantInfo)plants.Items[i]).PlantID));
            }
            Click(form, "btnOK");
        }
    }
}
