using System;
using System.Net;
using Kratos_3.RunTimePlatform;

namespace ConfigurationSystemTrayApp.documentation
{
    class DocumentFetcher
    {
        private EventLogger eventLogger;

        public DocumentFetcher(EventLogger eventLogger)
        {
            this.eventLogger = eventLogger;
        }

        /// <summary>
        /// Returns the text at the address (a URL, or a file path relative to the working folder),
        /// or null when it cannot be fetched.
        /// </summary>
        public String FetchDocument(String address)
        {
            this.eventLogger.LogEvent("Fetching documentation from " + address);
            try
            {
                using (WebClient webClient = new WebClient())
                {
                    return webClient.DownloadString(address);
                }
            }
            catch (Exception e)
            {
                this.eventLogger.LogEvent("Could not fetch documentation from " + address + ": " + e.Message);
                return null;
            }
        }
    }
}
