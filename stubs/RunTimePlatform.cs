// Stand-in for the outside library Kratos_3.RunTimePlatform, which no registry serves: only the
// members this program calls.
using System;

namespace Kratos_3.RunTimePlatform
{
    public class FactSetOnDemand
    {
        private EventLogger eventLogger = new EventLogger();

        public String ServerAddress { get; set; } = "";

        public String UserName { get; set; } = "";

        public EventLogger GetEventLogger()
        {
            return this.eventLogger;
        }
    }

    public class EventLogger
    {
        public void LogEvent(String message)
        {
            Console.WriteLine(message);
        }
    }
}
