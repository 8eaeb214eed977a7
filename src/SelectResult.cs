/*
 * Holds an optional id, a name and an extra Expand string.
 */
using System;

namespace RALNOZA.Utils{
	public class SelectResult
    {
        public Guid? Id { get; set; } = null;
        public string Name { get; set; }

        public string Expand { get; set; }
    }
}
