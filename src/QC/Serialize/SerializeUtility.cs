/*
 * Declares an empty internal class with only a parameterless constructor.
 */
using System.Xml.Serialization;


namespace RALNOZA.Utils.QC.Serialize
{
    class SerializeUtility
    {
        public SerializeUtility()
        { }

    }
}
