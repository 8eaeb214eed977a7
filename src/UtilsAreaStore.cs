/*
 * An area name with its stores, where each store has a name and a Guid id. UtilsStore has an empty
 * constructor and one that sets both fields.
 */
using System;

namespace RALNOZA.Utils{
	public class UtilsAreaStore
    {
        public string AreaName { get; set; }

        public UtilsStore[] Stores { get; set; }
    }

    public class UtilsStore
    {
        public UtilsStore()
        {

        }
        public UtilsStore(string name, Guid id)
        {
            this.Name = name;
            this.Id = id;
        }
        public string Name { get; set; }
        public Guid Id { get; set; }
    }
}
