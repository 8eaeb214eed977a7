/*
 * Defines the entity base types in a chain: a Guid key, then creation and modification audit
 * fields, then deletion markers. Initialization fills in creation data before an entity is first
 * stored. The audit Ids, the modification time and the deletion fields are left out of JSON
 * output, while CreationTime is kept.
 */
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;

namespace RALNOZA.Utils
{
    /// <summary>
    /// 基础实体类型
    /// </summary>
    public class KeyEntity
    {
        /// <summary>
        /// 实体Id
        /// </summary>
        [Key]
        public virtual Guid Id { get; set; }
    }

    public class BaseEntity : KeyEntity
    {
        /// <summary>
        /// 创建时间
        /// </summary>
        public virtual DateTime? CreationTime { get; set; }
        /// <summary>
        /// 创建人Id
        /// </summary>
        [JsonIgnore]
        public virtual Guid? CreatorId { get; set; }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        [JsonIgnore]
        public virtual DateTime? LastModificationTime { get; set; }

        /// <summary>
        /// 最后修改者Id
        /// </summary>
        [JsonIgnore]
        public virtual Guid? LastModifierId { get; set; }

        /// <summary>
        /// 初始化实体
        /// </summary>
        /// <param name="userId"></param>
        public void Initialization(Guid? userId = default)
        {
            // An Id set by the caller is kept and only the empty Guid is replaced, so a second
            // call does not change the key.
            if (Guid.Empty.Equals(Id))
            {
                Id = Guid.NewGuid();
            }

            // CreationTime is overwritten, in local time, on each call.
            CreationTime = DateTime.Now;

            // A creator already recorded wins. A null or empty CreatorId takes userId, and stays
            // as it was when userId is null too.
            if (!CreatorId.HasValue || Guid.Empty.Equals(CreatorId))
            {
                if (userId.HasValue)
                {
                    CreatorId = userId.Value;
                }
            }
        }
    }

    /// <summary>
    /// 完整的标准实体类
    /// </summary>
    public class FullEntity : BaseEntity
    {
        /// <summary>
        /// 是否已删除
        /// </summary>
        [JsonIgnore]
        public virtual bool IsDeleted { get; set; }
        /// <summary>
        /// 删除者Id
        /// </summary>
        [JsonIgnore]
        public virtual Guid? DeleterId { get; set; }

        /// <summary>
        /// 删除时间
        /// </summary>
        [JsonIgnore]
        public virtual DateTime? DeletionTime { get; set; }
    }
}
