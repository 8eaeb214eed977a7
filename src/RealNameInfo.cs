/*
 * Stored record of a real-name verification result, mapped for MongoDB.
 */
using System;
using MongoDB.Bson.Serialization.Attributes;

namespace RALNOZA.Utils
{
    public class RealNameInfo
    {
        /// <summary>
        /// The Guid id is generated on insert when it is empty, and it is stored as a string
        /// instead of binary.
        /// </summary>
        [BsonId(IdGenerator = typeof(MongoDB.Bson.Serialization.IdGenerators.GuidGenerator))]
        [BsonRepresentation(MongoDB.Bson.BsonType.String)]
        public Guid Id { get; set; }
        /// <summary>
        /// These defaults hold until a result fills them: Gender.未知, DateTime.MinValue for
        /// Birthday, and empty strings for both message fields.
        /// </summary>
        public Gender Gender { get; set; } = Gender.未知;

        public DateTime Birthday { get; set; } = DateTime.MinValue;
        public string Msg { get; set; } = string.Empty;
        public string ServiceMsg { get; set; } = string.Empty;
        public string Name { get; set; }
        public string IdCardNo { get; set; }
        public string BankCard { get; set; }
        public string Address { get; set; }
        public bool Success { get; set; }
        public DateTime? CreationTime { get; set; }


    }
}
