/*
 * Groups arrays of ID card numbers, customer ids and sign-up ids.
 */
using System;

namespace RALNOZA.Utils{
	public class StoreEmployee
    {

        public string[] IdCardNos { get; set; }

        public Guid[] CustomerIds { get; set; }

        public Guid[] SignUpId { get; set; }


    }
}
