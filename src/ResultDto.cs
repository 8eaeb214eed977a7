/*
 * Generic response envelope holding a success flag, a data payload, a numeric code and a message.
 */
namespace RALNOZA.Utils
{
    public class ResultDto<T>
    {
        public ResultDto() { }
        /// <summary>
        /// This constructor leaves Code at 0 and defaults Message to an empty string.
        /// </summary>
        public ResultDto(bool success, T data, string message = "")
        {
            this.Success = success;
            this.Data = data;
            this.Message = message;
        }

        public ResultDto(bool success, T data, int code, string message)
        {
            this.Success = success;
            this.Data = data;
            this.Code = code;
            this.Message = message;
        }

        public bool Success { get; set; }
        public T Data { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
    }

}
