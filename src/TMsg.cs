namespace RALNOZA.Utils{
	/// <summary>
	/// Operation outcome; Description adds detail beyond Message.
	/// </summary>
	public class TMsg
    {
        /// <summary> 执行结果 true 成功，false 失败 </summary>
        public bool Tag { get; set; }
        /// <summary> 错误代码 </summary>
        public int Code { get; set; }
        /// <summary> 错误描述 </summary>
        public string Message { get; set; }
        public string Description { get; set; }
    }
}
