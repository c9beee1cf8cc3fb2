using System;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// The network components' licence check stays in force in the program; a test that runs the
    /// client's hub past it sets the engine's licensed state for its own duration.
    /// </summary>
    internal sealed class Licensed : IDisposable
    {
        public Licensed()
        {
            CoreTestSetup.Ensure();
            FileTransfer.IEngineAccess.licensed = true;
            // Mono's WinForms synchronization context posts to one control, made on the thread that
            // made the process's first control; xunit may run this test on another thread, whose
            // loop alone the test pumps: its windows' awaits and background workers' completions
            // are posted to a control of this thread instead.
            FieldInfo post = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic);
            if (post != null && ((Control)post.GetValue(null)).InvokeRequired)
            {
                var control = new Control();
                control.CreateControl();
                post.SetValue(null, control);
            }
        }

        public void Dispose()
        {
            FileTransfer.IEngineAccess.licensed = false;
        }
    }
}
