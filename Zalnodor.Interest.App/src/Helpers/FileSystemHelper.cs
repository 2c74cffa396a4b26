using System;
using System.IO;
using System.Drawing;

using Zalnodor.Interest.App;
using Zalnodor.Interest.Resources;
using Zalnodor.Interest.Model;

namespace Zalnodor.Interest.App.Helpers
{
    public class FileSystemHelper
    {
        private static FileSystemHelper instance = null;

        /// <summary>
        /// Captured once when the singleton is built, so a later change of the current directory
        /// does not move the image folder; it can differ from the base folder used for the
        /// database.
        /// </summary>
        private string _helpFilesPath = System.Environment.CurrentDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        private string _headingImagesPath = "HeadingImages" + Path.DirectorySeparatorChar;
        private string _headerImageName = "header.png";
        private string _footerImageName = "footer.png";

        private FileSystemHelper() { }

        public static FileSystemHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FileSystemHelper();
                }
                return instance;
            }
        }

        //Store heading images
        public string StoreHeadingHeaderImage(string fromPath)
        {
            //Save parameter image at _helpFilesPath\_headingImagesPath
            string storagePath = _helpFilesPath + _headingImagesPath;
            if (!Directory.Exists(storagePath))
                Directory.CreateDirectory(storagePath);
            storagePath = storagePath + _headerImageName;

            // Plain string comparison: a path differing only in case or slashes is not treated as
            // already stored and goes to File.Copy, which fails when source and destination are
            // the same file.
            if (fromPath == storagePath)
            {
                //It's already stored
                return storagePath;
            }
            // Overwrite is on, so the stored header is replaced each time.
            File.Copy(fromPath, storagePath, true);

            return storagePath;
        }

        public string StoreHeadingFooterImage(string fromPath)
        {
            //Save parameter image at _helpFilesPath\_headingImagesPath
            string storagePath = _helpFilesPath + _headingImagesPath;
            if (!Directory.Exists(storagePath))
                Directory.CreateDirectory(storagePath);
            storagePath = storagePath + _footerImageName;

            if (fromPath == storagePath)
            {
                //It's already stored
                return storagePath;
            }
            File.Copy(fromPath, storagePath, true);

            return storagePath;
        }

        //Get heading images
        public string GetHeadingHeaderImagePath()
        {
            string path = _helpFilesPath + _headingImagesPath + _headerImageName;
            // When the file is missing, the empty resource image is written there, so callers
            // always get a path to an existing file.
            if (!File.Exists(path))
            {
                //Create a image at such path
                Directory.CreateDirectory(_helpFilesPath + _headingImagesPath);
                // Saved without an explicit format, so the resulting file format does not follow
                // from the .png name.
                Bitmap defaultImage = Resources.Icons.EMPTY_IMAGE;
                defaultImage.Save(path);
            }
            return path;
        }

        public string GetHeadingFooterImagePath()
        {
            string path = _helpFilesPath + _headingImagesPath + _footerImageName;
            if (!File.Exists(path))
            {
                //Create a image at such path
                Directory.CreateDirectory(_helpFilesPath + _headingImagesPath);
                Bitmap defaultImage = Resources.Icons.EMPTY_IMAGE;
                defaultImage.Save(path);
            }
            return path;
        }

        /// <summary>
        /// The database lies where the connection string's |DataDirectory| points: the base folder
        /// of the application domain, which is the program's folder (Application.StartupPath is the
        /// host's folder when another program, such as a test runner, hosts this one).
        /// </summary>
        public bool ExportDatabase(string path)
        {
            if (string.IsNullOrEmpty(path))
                return false;
            // Only an existing folder is accepted; the copy keeps the fixed file name and replaces
            // any earlier backup there.
            if (!Directory.Exists(path))
                return false;

            string databasePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RatesDb.sdf");
            if (!File.Exists(databasePath))
                return false;

            string databaseNewPath = Path.Combine(path, "RatesDb.sdf");
            File.Copy(databasePath, databaseNewPath, true);
            return true;
        }

        public bool ImportDatabase(string path)
        {
            if (string.IsNullOrEmpty(path))
                return false;
            // The chosen file is not checked for being a rates database before it overwrites the
            // local one.
            if (!File.Exists(path))
                return false;

            string databasePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RatesDb.sdf");
            File.Copy(path, databasePath, true);
            return true;
        }
    }
}
