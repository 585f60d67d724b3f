/*
 * Runs a system tray icon whose menu and double-click open a configuration window, and whose Exit
 * item ends the message loop after a Yes/No confirmation. Both constructors store fsod before
 * building the icon, the menu and a DocumentFetcher made from fsod's event logger, which every
 * window opened later shares. Exiting hides the icon before the base class ends the thread, and
 * disposal releases the container that owns the icon.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Kratos_3.RunTimePlatform;
using ConfigurationSystemTrayApp.documentation;

namespace ConfigurationSystemTrayApp
{
    class ConfigApplicationContext : ApplicationContext
    {
        /// <summary>
        /// Owns the NotifyIcon, so disposing it in Dispose also releases the icon.
        /// </summary>
        private Container components;

        private NotifyIcon notifyIcon;
        private FactSetOnDemand fsod;

        private ConfigurationWindow configurationWindow;

        private DocumentFetcher documentFetcher;

        public ConfigApplicationContext(String iconLocation, FactSetOnDemand fsod)
        {
            this.fsod = fsod;
            InitializeContext(new Icon(iconLocation));
        }

        public ConfigApplicationContext(Icon icon, FactSetOnDemand fsod)
        {
            this.fsod = fsod;
            InitializeContext(icon);
        }

        private void InitializeContext(Icon ico)
        {
            components = new Container();

            notifyIcon = new NotifyIcon(this.components)
            {
                ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(),
                Icon = ico,
                Text = "FactSetOnDemand Configuration",
                Visible = true
            };

            notifyIcon.ContextMenu = new ContextMenu();
            notifyIcon.ContextMenu.MenuItems.Add(new MenuItem("&Open Window", new System.EventHandler(this.openWindow_Click)));
            notifyIcon.ContextMenu.MenuItems.Add("-");
            notifyIcon.ContextMenu.MenuItems.Add(new MenuItem("&Exit", new System.EventHandler(this.exitItem_Click)));
            notifyIcon.DoubleClick += new EventHandler(notifyIcon_DoubleClick);

            // Reads fsod, which is why both constructors assign it before calling this method.
            documentFetcher = new DocumentFetcher(fsod.GetEventLogger());
        }

        private void openWindow_Click(object sender, EventArgs e)
        {
            openConfigurationWindow();
        }

        private void exitItem_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("Are you sure you want to close the configuration program?", "", MessageBoxButtons.YesNo);

            // Any answer other than Yes leaves the tray and its message loop running.
            if (dr == DialogResult.Yes)
            {
                ExitThread();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
        }

        protected override void ExitThreadCore()
        {
            // Hidden first so the icon leaves the tray as the loop ends.
            notifyIcon.Visible = false;
            base.ExitThreadCore();
        }

        private void openConfigurationWindow()
        {
            
            // Each call builds a new window, and the field keeps only the latest one; every window
            // gets the same documentFetcher.
            configurationWindow = new ConfigurationWindow(fsod, documentFetcher);
            configurationWindow.Show();
        }

        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            openConfigurationWindow();
        }
    }
}
