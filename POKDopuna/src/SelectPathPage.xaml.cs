/*
 * Lets the user choose the install folder. On load it fills the text box with the install location
 * recorded in the registry, and the browse button replaces it with a chosen folder. InstallPath
 * exposes the text to the main window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Forms;

namespace POKDopuna
{
    public partial class SelectPathPage : Page
    {
        /// <summary>
        /// Drops one trailing backslash, so C:\App\ becomes C:\App and callers can append a
        /// backslash plus a file name.
        /// </summary>
        public string InstallPath
        {
            get
            {
                if (TxtUpdateBaseFilePath.Text.EndsWith("\\"))
                {
                    return TxtUpdateBaseFilePath.Text.Substring(0, TxtUpdateBaseFilePath.Text.Length - 1);
                }
                return TxtUpdateBaseFilePath.Text;
            }
        }

        public SelectPathPage()
        {
            InitializeComponent();
        }

        public string GetInstallPath()
        {
            RegistryKey logicalDriveKey;

            // On a 64-bit system the uninstall entry is looked up under Wow6432Node, where
            // registrations made by 32-bit installers are kept.
            if (Environment.Is64BitOperatingSystem)
            {
                logicalDriveKey = Registry.LocalMachine.OpenSubKey(@"Software\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\{0C3D0B1C-3D84-481F-92B0-80B1E08F0C6D}_is1");
                if (logicalDriveKey != null)
                {
                    Object o = logicalDriveKey.GetValue("InstallLocation");
                    if (o != null) return o.ToString();
                }
            }
            else
            {
                logicalDriveKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Uninstall\{0C3D0B1C-3D84-481F-92B0-80B1E08F0C6D}_is1");
                if (logicalDriveKey != null)
                {
                    Object o = logicalDriveKey.GetValue("InstallLocation");
                    if (o != null) return o.ToString();
                }
            }
            // Returned when the key or its InstallLocation value is absent, which leaves the text
            // box blank.
            return "";
        }

        private void BtnBrowse_Click(object sender, RoutedEventArgs e)
        {
            var fbd = new FolderBrowserDialog { Description = @"Odaberite folder gde je instaliran Profi obračun kamata v6" };
            // Cancelling the dialog keeps the current text unchanged.
            if (fbd.ShowDialog() == DialogResult.OK)
                TxtUpdateBaseFilePath.Text = fbd.SelectedPath;
        }

        private void SelectPathPage1_Loaded(object sender, RoutedEventArgs e)
        {
            TxtUpdateBaseFilePath.Text = GetInstallPath();
        }
    }
}
