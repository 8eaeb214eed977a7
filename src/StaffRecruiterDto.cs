/*
 * Contact details tied to a user and a store, with the chat identity read from the attached
 * IMUser.
 */
using System;

namespace RALNOZA.Utils{
	public class StaffRecruiterDto : IImUser
    {
        public Guid ContactId { get; set; }
        public string Avator { get; set; }
        public string Name { get; set; }
        public string Mobile { get; set; }
        /// <summary>
        /// Returns null when IMUser is not set, instead of throwing.
        /// </summary>
        public string ImId
        {
            get
            {
                return IMUser?.ImId;
            }
        }
        public Guid UserId { get; set; } = default;
        public IMUserDto IMUser { get; set; }

        public Guid StoreId { get; set; }

    }
}
