/*
 * Describes a logged request failure: host, path, method and parameters of the call, the user and
 * token, the time, and a nested error with message, help link, source and HResult.
 */
using System;

namespace RALNOZA.Utils
{
    public class ErrorDto
    {
        public string Host { get; set; }

        public Error Message { get; set; }

        public string Path { get; set; }

        public string Params { get; set; }

        public string User { get; set; }

        public DateTime Time { get; set; }

        public string Method { get; set; }

        public string Token { get; set; }

        public string Key { get; set; }

        public class Error
        {
            public string Message { get; set; }

            public object HelpLink { get; set; }

            public string Source { get; set; }

            public long? HResult { get; set; }
        }
    }
}
