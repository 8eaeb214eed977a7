/*
 * Builds an exception that carries a message plus an optional code of any type, exposed both
 * through the Error property and under the "error" key of the exception's Data.
 */
using System;

namespace RALNOZA.Utils
{
    public class ALException : Exception
    {
        public ErrorDto Error { get; set; }

        public ALException(string msg, object code = null) : base(msg)
        {
            this.Error = new ErrorDto(msg, code);
            this.Data.Add("error", this.Error);
        }

        public class ErrorDto
        {
            public ErrorDto(string message, object code)
            {
                this.Code = code;
                this.Message = message;
            }

            /// <summary>
            /// When written with Newtonsoft.Json, the two fields come out as "code" and "message".
            /// </summary>
            [Newtonsoft.Json.JsonProperty(PropertyName = "code")]
            public object Code { get; set; }
            [Newtonsoft.Json.JsonProperty(PropertyName = "message")]
            public string Message { get; set; }
        }
    }
}
