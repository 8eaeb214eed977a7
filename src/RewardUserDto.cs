/*
 * One person's record, keyed by ID card number, with an optional customer, interview and contract
 * dates, an optional leave time and an optional EmergencyType status.
 */
using System;

namespace RALNOZA.Utils{
	public class RewardUserDto
    {
        public string IdCardNo { get; set; }
        public Guid? CustomerId { get; set; } = null;
        public DateTime InterviewTime { get; set; }
        public DateTime ContractStartTime { get; set; }
        public DateTime ContractEndTime { get; set; }
        public DateTime? LeaveTime { get; set; }
        /// <summary> 异动类型 </summary>
        public EmergencyType? Status { get; set; }
    }
}
