/*
 * Declares an empty public class with only a parameterless constructor.
 */
namespace RALNOZA.Threading
{
    public class EventOnAnySignal
    {
        public EventOnAnySignal()
        { }
    }
}
