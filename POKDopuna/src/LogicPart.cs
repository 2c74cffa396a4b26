/*
 * Copies every file at the top level of the AppData folder under the current working directory
 * into the install folder. Existing files are overwritten, and after each file a percentage is
 * reported to the given BackgroundWorker. StartUpdate is the only public entry and runs the copy
 * on the caller's thread, which is the worker's thread when started by InstallPage.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;


namespace POKDopuna
{
    public class LogicPart
    {
        public BackgroundWorker BackgroundWorker;
        private readonly string _installPath;

        public LogicPart(string installPath, BackgroundWorker backgroundWorker)
        {
            BackgroundWorker = backgroundWorker;
            _installPath = installPath;
        }

        public void StartUpdate()
        {
            // Must always update at first
            CopyAppData(_installPath);
        }

        // Update Application Folder Files
        private bool CopyAppData(string destFolderPath)
        {
            // The path is relative to the working directory, not the executable's folder.
            // Directory.GetFiles is non-recursive, so subfolders are not copied.
            string sourceFolder = Environment.CurrentDirectory + "\\AppData\\";
            int files = Directory.GetFiles(sourceFolder).Count();
            int value = 0;
            int step = 0;

            if (files > 0)
            {
                foreach (string f in Directory.GetFiles(sourceFolder))
                {
                    try
                    {
                        step++;
                        // Share of files done so far: with 3 files 33, 66, 100; the last file always gives 100.
                        value = step * 100 / files;

                        // An empty file is created first so that the SetAttributes call below has
                        // a file to act on.
                        if (!File.Exists(destFolderPath + "\\" + Path.GetFileName(f)))
                        {
                            var destFile = File.Create(destFolderPath + "\\" + Path.GetFileName(f));
                            destFile.Close();
                            destFile.Dispose();
                        }
                        // Clearing attributes such as read-only before the copy lets File.Copy
                        // overwrite the file. The second call resets any attributes carried over
                        // from the source.
                        File.SetAttributes(destFolderPath + "\\" + Path.GetFileName(f), FileAttributes.Normal);
                        File.Copy(f, destFolderPath + "\\" + Path.GetFileName(f), true);
                        File.SetAttributes(destFolderPath + "\\" + Path.GetFileName(f), FileAttributes.Normal);
                        // Report Progress
                        BackgroundWorker.ReportProgress(value);
                    }
                    catch (Exception ex)
                    {
                        // The first failure ends the loop: files already copied stay in place and
                        // the rest are skipped. The progress value then stays below 100, which
                        // InstallPage shows as interrupted.
                        MessageBox.Show(
                            "Ažuriranje verzije programa nije uspelo. \nMolimo obratite se tehničkoj podršci. \r\r" + ex.Message,
                            "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Error);
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
