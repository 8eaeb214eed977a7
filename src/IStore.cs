using System;

namespace RALNOZA.Utils
{
    /// <summary>
    /// Exposes a store id.
    /// </summary>
    public interface IStore //小店接口
    {
        /// <summary>
        /// 小店Id
        /// </summary>
        public Guid StoreId { get; set; }

    }
}
