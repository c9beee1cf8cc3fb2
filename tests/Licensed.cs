using System;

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
        }

        public void Dispose()
        {
            FileTransfer.IEngineAccess.licensed = false;
        }
    }
}
