/*
 * Hosts the two-page updater. It shows the path-selection page first, then checks the chosen
 * folder and that the target program is not running. It then swaps in the install page, whose load
 * starts the update. It owns the single BackgroundWorker shared with the install page and uses it
 * to decide whether Close cancels the update or closes the window.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace POKDopuna
{
    public partial class MainWindow
    {
        private readonly BackgroundWorker _backgroundWorker = new BackgroundWorker();
        private readonly InstallPage _installPage = new InstallPage();
        private readonly SelectPathPage _selectPathPage = new SelectPathPage();


        public MainWindow()
        {
            InitializeComponent();
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // Lets the window be dragged by pressing the left mouse button anywhere on it.
            DragMove();
        }


        // <-------------- Controls Event -------------->

        private void MainWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            Frame1.Content = _selectPathPage;
            // These must be set before the install page is shown, because its Loaded handler uses
            // both.
            _installPage.BackgroundWorker = _backgroundWorker;
            _installPage.CloseButton = BtnClose;
        }

        private void BtnNext_Click(object sender, RoutedEventArgs e)
        {
            // SelectPathPage strips a trailing backslash from the path, so this joins with a
            // single separator.
            if (!File.Exists(_selectPathPage.InstallPath + "\\Zalnodor.Interest.App.exe"))
            {
                MessageBox.Show("Na zadatoj putanji se ne nalazi program Profi obračun kamata v6. Molimo izberite putanju programa.",
                    "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            if (IsProccessLive())
            {
                MessageBox.Show("Program 'Profi obračun kamata v6' je trenutno upaljen. Molimo ugasite program i pokušajte ponovo.",
                    "Upozorenje", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                _installPage.InstallPath = _selectPathPage.InstallPath;
                // Showing the page raises its Loaded event, which starts the update; hiding Next
                // stops the user from starting it a second time.
                Frame1.Content = _installPage;
                BtnNext.Visibility = Visibility.Hidden;
            }
        }

        bool IsProccessLive()
        {
            // The process name is the executable name without ".exe"; any running instance blocks
            // the update.
            Process[] localByName = Process.GetProcessesByName("Zalnodor.Interest.App");
            return localByName.Length != 0;
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            if (_backgroundWorker.IsBusy)
            {
                // Yes only requests cancellation and the window stays open; once the worker is no
                // longer busy, the same button closes it.
                if (MessageBox.Show("Proces ažuriranja programa je trenutno u toku. Da li želite da prekinete?",
                                "Pitanje", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                _backgroundWorker.CancelAsync();
            }
            else Close();
        }
    }
}
