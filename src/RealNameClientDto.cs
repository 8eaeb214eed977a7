/*
 * Shapes the verification requests and replies. IdCardParam adds the person and card fields to
 * BaseParam's app id, timestamp and signature. RealNameClientResultDto wraps the service's
 * message, code, success flag and typed data.
 */
using System;

namespace RALNOZA.Utils
{
    public class IdCardParam : BaseParam
    {
        /// <summary>
        /// 用户姓名
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 身份证号码
        /// </summary>
        public string idcard { get; set; }
        /// <summary>
        /// 银行卡号
        /// </summary>
        public string bankcard { get; set; }
    }

    public class BaseParam
    {
        public string appid => "YOUR_APP_ID";
        public string app_security => "YOUR_APP_SECRET";
        /// <summary>
        /// The signature is the lowercase MD5 of appid, timestamp and app_security joined by
        /// '&amp;'. It is recomputed on each read, so it follows any change to timestamp.
        /// </summary>
        public string sign => NETCore.Encrypt.EncryptProvider.Md5($"{appid}&{timestamp}&{app_security}").ToLower();
        /// <summary>
        /// Milliseconds since the Unix epoch, taken when the object is created.
        /// </summary>
        public long timestamp { get; set; } = DateTimeOffset.Now.ToUnixTimeMilliseconds();
    }

    public class RealNameClientResultDto<T>
    {
        public string Msg { get; set; }
        public int Code { get; set; }
        public bool Success { get; set; }
        public T Data { get; set; }
    }

    public class IdCardInfoDto
    {
        /// <summary>
        /// Nullable, so a reply without a result code leaves this null instead of reading as 一致,
        /// whose value is 0.
        /// </summary>
        public IdCardInfoDtoResult? result { get; set; }
        public string order_no { get; set; }
        public string desc { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public string sex { get; set; }
        public string birthday { get; set; }
        public string address { get; set; }
    }

    /// <summary>
    /// 身份证数据库核验结果
    /// <para>
    /// 0：一致<br/>
    /// 1：不一致<br/>
    /// 2：无记录<br/>
    /// 4：已注销
    /// </para>
    /// </summary>
    public enum IdCardInfoDtoResult
    {
        /// <summary>
        /// 0：一致
        /// </summary>
        一致 = 0,
        /// <summary>
        /// 1：不一致
        /// </summary>
        不一致 = 1,
        /// <summary>
        /// 2：无记录
        /// </summary>
        无记录 = 2,
        /// <summary>
        /// 4：已注销
        /// </summary>
        已注销 = 4
    }

    public class IdCardInfo : IIdCard
    {
        public string IdCardNo { get; set; }
        public IdCard Card { get; set; }
    }
}
