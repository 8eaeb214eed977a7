namespace RALNOZA.Utils
{
    /// <summary>
    /// IM消息类型
    /// </summary>
    public enum MsgType //消息类型
    {
        /// <summary>
        /// The names must match the IM message element type strings exactly. The implicit values
        /// follow declaration order.
        /// </summary>
        TIMTextElem,        //文本消息
        TIMLocationElem,    //地理位置消息
        TIMFaceElem,        //表情消息
        TIMCustomElem,      //自定义消息
        TIMSoundElem,       //语音消息
        TIMImageElem,       //图片消息
        TIMFileElem,        //文件消息
        TIMVideoFileElem    //视频消息
    }
}
