/*
 * Builds a window for editing the shared FactSetOnDemand settings in a property grid, with
 * documentation text shown below it. The documentation address comes from the DocumentationAddress
 * app setting, and the document is fetched once, in the constructor, before any control is built.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using Kratos_3.RunTimePlatform;
using ConfigurationSystemTrayApp.documentation;

namespace ConfigurationSystemTrayApp
{
    class ConfigurationWindow : Form
    {
        public ConfigurationWindow(FactSetOnDemand fsod, DocumentFetcher documentFetcher)
        {
            String address = ConfigurationManager.AppSettings["DocumentationAddress"];
            String document = documentFetcher.FetchDocument(address);

            Text = "FactSetOnDemand Configuration";
            Size = new Size(400, 500);
            // The grid is added first so that it fills what the box, docked at the bottom, leaves.
            Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = fsod });
            // The box is read-only and multiline, so long text scrolls vertically. When the fetch
            // gives null, the box shows which address failed.
            Controls.Add(new TextBox
            {
                Dock = DockStyle.Bottom,
                Height = 250,
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Vertical,
                Text = document ?? "No documentation could be fetched from " + address + "."
            });
        }
    }
}
