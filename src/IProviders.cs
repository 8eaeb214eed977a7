using System;

namespace RALNOZA.Utils
{
    /// <summary>
    /// Exposes a provider id.
    /// </summary>
    public interface IProviders //提供者模型扩展接口
    {
        /// <summary>
        /// 提供方Id
        /// </summary>
        public Guid ProvidersId { get; set; }
    }
}
