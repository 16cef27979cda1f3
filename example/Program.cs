/*
 * Hosts a FilterControl with three preset elements in a window and runs it as a WPF application.
 * OK prints each element's name and selection to the console and closes the window, while Cancel
 * only closes it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using LocBamlFileEditor;

namespace FilterControlExample
{
    /// <summary>
    /// Shows a FilterControl in a window and writes the user's choice to the console.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// WPF needs a single-threaded apartment thread to create the window and the control.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            FilterControl filterControl = new FilterControl();
            filterControl.SetFilterElements(new List<FilterElement>
            {
                new FilterElement("Red", true),
                new FilterElement("Green", false),
                new FilterElement("Blue", true),
            });

            Window window = new Window();
            window.Title = "Filter";
            window.Width = 250;
            window.Height = 300;
            window.Content = filterControl;

            filterControl.OKButtonClicked += (object sender, EventArgs e) =>
            {
                foreach (FilterElement element in filterControl.GetFilterElements())
                {
                    Console.WriteLine("{0}: {1}", element.Name, element.IsSelected);
                }
                window.Close();
            };
            filterControl.CancelButtonClicked += (object sender, EventArgs e) => window.Close();

            // Run blocks until the window closes, so Dispose runs only after the user has
            // finished.
            new Application().Run(window);
            filterControl.Dispose();
        }
    }
}
