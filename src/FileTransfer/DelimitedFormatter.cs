/*
 * Builds a login answer by joining the authorization id, user name and password with NUL
 * characters. When the inherited Mode is not -1, the joined text is then passed through
 * StringUtil.DecryptText with that mode.
 */
using System.Linq;

namespace FileTransfer
{
    internal sealed class DelimitedFormatter : LoginAnswerFormatter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string Format(string userName, string password, string authorizationId)
        {
            // string.Concat over objects turns a null element into an empty string, so a null
            // authorizationId with user "u" and password "p" gives "\0u\0p".
            object[] parts = new object[5];
            parts[0] = authorizationId;
            parts[1] = '\0';
            parts[2] = userName;
            parts[3] = '\0';
            parts[4] = password;
            string text = string.Concat(parts);
            // The joined text goes through StringUtil only when a mode has been set.
            if (this.Mode != -1)
            {
                text = StringUtil.DecryptText(this.Mode, text);
            }
            return text;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DelimitedFormatter()
        {
        }
    }
}
