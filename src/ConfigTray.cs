/*
 * Starts the tray application once, on its own single-threaded apartment thread, so the tray's
 * message loop does not block the caller's thread.
 */
using System.Windows.Forms;
using System.Threading;
using System;
using Kratos_3.RunTimePlatform;

namespace ConfigurationSystemTrayApp
{
    class ConfigTray
    {
        private String iconLocation;
        private FactSetOnDemand fsod;

        private static ConfigTray configTray;

        /// <summary>
        /// Only the first call creates the tray; later calls are ignored, whatever arguments they
        /// pass.
        /// </summary>
        public static void InitializeConfigTray(String iconLocation, FactSetOnDemand fsod)
        {
            if (configTray == null)
            {
                configTray = new ConfigTray(iconLocation, fsod);
            }
        }

        private ConfigTray(String iconLocation, FactSetOnDemand fsod)
        {
            this.iconLocation = iconLocation;
            this.fsod = fsod;

            Thread thread = new Thread(new ThreadStart(InitializeThread));
            // Dialogs, the clipboard and drag-and-drop need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        private void InitializeThread()
        {
            // Blocks this thread until the context calls ExitThread.
            Application.Run(new ConfigApplicationContext(iconLocation, fsod));
        }
    }
}
