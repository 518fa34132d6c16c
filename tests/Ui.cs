using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

/// <summary>Reaches a window's controls and drives the modal windows that a job opens.</summary>
internal sealed class Ui : IDisposable
{
    private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    private readonly Timer timer = new Timer { Interval = 50 };
    private readonly List<Func<bool>> steps = new List<Func<bool>>();
    private readonly HashSet<Form> seen = new HashSet<Form>();
    private readonly DateTime deadline = DateTime.Now.AddSeconds(60);

    /// <summary>The texts of the message boxes shown, each closed when seen.</summary>
    internal readonly List<string> Messages = new List<string>();

    /// <summary>Set when windows were still open at the deadline, and closed.</summary>
    internal bool TimedOut;

    internal Ui()
    {
        timer.Tick += (sender, e) => Step();
        timer.Start();
    }

    internal static T Get<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, Members).GetValue(owner);
    }

    internal static object Call(object owner, string name, params object[] arguments)
    {
        return owner.GetType().GetMethod(name, Members).Invoke(owner, arguments);
    }

    /// <summary>When a new window of type T opens, acts on it, after the steps before it.</summary>
    internal Ui On<T>(Action<T> act) where T : Form
    {
        steps.Add(() =>
        {
            T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && seen.Add(f));
            if (form != null)
            {
                form.BeginInvoke(act, form);
            }
            return form != null;
        });
        return this;
    }

    /// <summary>Once the condition holds, acts, after the steps before it.</summary>
    internal Ui When(Func<bool> condition, Action act)
    {
        steps.Add(() =>
        {
            if (condition())
            {
                act();
                return true;
            }
            return false;
        });
        return this;
    }

    private void Step()
    {
        foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
        {
            if (seen.Add(form))
            {
                Messages.Add(Get<string>(form, "msgbox_text"));
                form.Close();
            }
        }
        if (steps.Count > 0 && steps[0]())
        {
            steps.RemoveAt(0);
        }
        if (DateTime.Now > deadline)
        {
            timer.Stop();
            TimedOut = true;
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Close();
            }
        }
    }

    public void Dispose()
    {
        timer.Dispose();
    }
}
