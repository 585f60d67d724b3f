/*
 * Starts the tray app by passing ConfigTray the tray.ico beside the executable and one new
 * settings object.
 */
using System;
using System.IO;
using Kratos_3.RunTimePlatform;

namespace ConfigurationSystemTrayApp
{
    static class Program
    {
        static void Main()
        {
            ConfigTray.InitializeConfigTray(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tray.ico"), new FactSetOnDemand());
        }
    }
}
