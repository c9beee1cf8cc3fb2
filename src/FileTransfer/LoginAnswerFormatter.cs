/*
 * Base for login answer formatters: Format turns the credentials into a string, and Mode, which is
 * -1 until SetMode runs, selects an optional extra transform.
 */
namespace FileTransfer
{
    internal abstract class LoginAnswerFormatter
    {
        protected internal int Mode;

        public abstract string Format(string userName, string password, string authorizationId);

        public void SetMode(int mode)
        {
            this.Mode = mode;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected LoginAnswerFormatter()
        {
            Mode = -1;
        }
    }
}
