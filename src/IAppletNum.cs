using System;

namespace RALNOZA.Utils
{
    /// <summary>
    /// Holds per-user applet counts keyed by user or ID card number.
    /// </summary>
    public interface IAppletNum //用户小程序统计数量
    {
        /// <summary>
        /// Id
        /// </summary>
        public Guid? UserId { get; set; }
        /// <summary>
        /// 身份证
        /// </summary>
        public string IdCardNo { get; set; }
        /// <summary>
        /// 收藏数量
        /// </summary>
        public int FavoritesNum { get; set; }
        /// <summary>
        /// 报名数量
        /// </summary>
        public int SignUpNum { get; set; }
        /// <summary>
        /// 足迹数量
        /// </summary>
        public int FootprintNum { get; set; }

    }
}
