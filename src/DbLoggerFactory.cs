/*
 * Shares one logger factory that writes to both the console and debug output.
 */
using Microsoft.Extensions.Logging;

namespace RALNOZA.Utils
{
    public class DbLoggerFactory
    {
        public static readonly ILoggerFactory DebugLogFactory
        = LoggerFactory.Create(build => build.AddConsole().AddDebug());
    }
}
