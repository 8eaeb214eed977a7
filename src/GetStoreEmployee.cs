/*
 * Pairs a user id with a store id.
 */
using System;

namespace RALNOZA.Utils{
	public class GetStoreEmployee
    {
        public Guid UserId { get; set; }


        public Guid StoreId { get; set; }

    }
}
