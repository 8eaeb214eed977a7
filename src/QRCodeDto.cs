/*
 * Identifies a QR code by an optional Guid and a string key.
 */
using System;

namespace RALNOZA.Utils{
	public class QRCodeDto
    {
        /// <summary> 二维码标识 </summary>
        public Guid? Id { get; set; }

        public string Key { get; set; }
    }
}
