// Runs the start (src/Terminal) in a process of its own, for a test that must see the program end.
// It sets the network engine's licensed state first, as ../shared/tools/Shot.cs does (the start
// refuses without a key), then runs Terminal's Main with this exe's settings (Launcher.exe.config).
// Arguments: the Terminal.exe to run, then its steps, one a second once the main window shows: a
// menu item's text (without '&'); while a dialog is open, "Name=Text" types into its field Name and
// "Name" clicks its button Name. Before each step it prints the main window's children.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

static class Launcher
{
    [STAThread]
    static void Main(string[] args)
    {
        Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(args[0]), "nsoftware.dll")).GetType("FileTransfer.IEngineAccess")
            .GetField("licensed", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, true);
        var steps = new Queue<string>(args.Skip(1));
        EventHandler shown = null;
        shown = (s, e) =>
        {
            Form main = Application.OpenForms.Cast<Form>().FirstOrDefault();
            if (main == null)
                return;
            Application.Idle -= shown;
            var timer = new Timer { Interval = 1000 };
            // Each step runs after the tick, so that a dialog it opens leaves the timer going.
            timer.Tick += (o, a) => { if (steps.Count > 0) main.BeginInvoke((Action<Form, string>)Step, main, steps.Dequeue()); };
            timer.Start();
        };
        Application.Idle += shown;
        Assembly.LoadFrom(args[0]).GetType("Terminal.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
    }

    static void Step(Form main, string step)
    {
        Console.WriteLine("children: " + string.Join(", ", main.MdiChildren.Select(c => c.GetType().Name)));
        Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
        string[] field = step.Split(new[] { '=' }, 2);
        if (dialog == null)
            main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.OfType<ToolStripItem>()).First(i => i.Text.Replace("&", "") == step).PerformClick();
        else if (field.Length == 2)
            dialog.Controls.Find(field[0], true).Single().Text = field[1];
        else
            ((Button)dialog.Controls.Find(step, true).Single()).PerformClick();
    }
}
