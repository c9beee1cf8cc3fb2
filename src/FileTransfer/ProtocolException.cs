namespace FileTransfer
{
    using System;
    using System.Net.Sockets;

    /// <summary>
    /// An engine error: a numeric code and a text. The components catch it under this name and
    /// hand it to their own exception.
    /// </summary>
    internal class ErrorInfo : Exception
    {
        private readonly int code;

        internal ErrorInfo(int code, string message, Exception inner) : base(message, inner)
        {
            this.code = code;
        }

        /// <summary>The error code; -1 when none was given.</summary>
        public int Code
        {
            get { return this.code; }
        }

        public int GetErrorCode()
        {
            return this.code;
        }

        public string GetMessageText()
        {
            return this.Message;
        }
    }

    /// <summary>The error the engines throw.</summary>
    internal class ProtocolException : ErrorInfo
    {
        public ProtocolException(int code, string message) : base(code, message, null)
        {
        }

        /// <summary>Wraps another failure, keeping its code and text.</summary>
        public ProtocolException(Exception inner) : base(CodeOf(inner), MessageOf(inner), inner)
        {
        }

        public ProtocolException(Exception inner, int code, string message) : base(code, message, inner)
        {
        }

        /// <summary>The text of a failure; a socket error's own text for a socket failure.</summary>
        public static string MessageOf(Exception error)
        {
            if (error == null)
            {
                return "";
            }
            return error.Message;
        }

        /// <summary>The code of an engine or socket failure; -1 for any other.</summary>
        public static int CodeOf(Exception error)
        {
            if (error is ErrorInfo)
            {
                return ((ErrorInfo) error).Code;
            }
            if (error is SocketException)
            {
                return ((SocketException) error).ErrorCode;
            }
            return -1;
        }
    }
}
