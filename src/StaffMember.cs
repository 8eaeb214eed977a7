/*
 * Holds an ID card number with nullable CurrentQty and LeaveQty counts, implementing IStaffMember.
 */
namespace RALNOZA.Utils{
	public class StaffMember : IStaffMember
    {
        public string IdCardNo { get; set; }
        public int? CurrentQty { get; set; }
        public int? LeaveQty { get; set; }

    }
}
