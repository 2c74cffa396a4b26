/*
 * Runs the update on a background worker and shows its progress. When the page loads, it wires the
 * worker's events, starts a one-second elapsed-time clock and launches the work, which copies
 * files into InstallPath. Each progress report moves the progress bar, and the bar's value-changed
 * handler writes the percent label. On completion the clock stops, and that label decides whether
 * success or interruption is shown. The host must assign BackgroundWorker, CloseButton and
 * InstallPath before the page loads.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace POKDopuna
{
    public partial class InstallPage : Page
    {
        /// <summary>
        /// Folder the files are copied into; it is read when the work starts, so it must be set
        /// beforehand.
        /// </summary>
        public string InstallPath;
        public BackgroundWorker BackgroundWorker;
        public Button CloseButton;
        private DispatcherTimer _timer;
        /// <summary>
        /// Elapsed time shown in LblTimer, advanced by one second on each tick of _timer.
        /// </summary>
        private TimeSpan _timeSpan;

        public InstallPage()
        {
            InitializeComponent();
        }

        private void Window_OnLoaded(object sender, RoutedEventArgs e)
        {
            //Start background worker
            BackgroundWorker.DoWork += _backgroundWorker_DoWork;
            BackgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;
            BackgroundWorker.ProgressChanged += _backgroundWorker_ProgressChanged;
            BackgroundWorker.WorkerSupportsCancellation = true;
            BackgroundWorker.WorkerReportsProgress = true;
            
            // Ticks on the UI dispatcher, so the label can be set directly. After 75 ticks it
            // reads 00:01:15; the escaped colons are literal separators in the TimeSpan format.
            _timer = new DispatcherTimer(new TimeSpan(0, 0, 0, 1), DispatcherPriority.Normal,
                                         delegate
                                             {
                                                 _timeSpan = _timeSpan.Add(new TimeSpan(0,0,0,1));
                                                 LblTimer.Content = String.Format("{0:hh\\:mm\\:ss}", _timeSpan);
                                             }, Dispatcher);
            
            BackgroundWorker.RunWorkerAsync();
        }

        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _timer.Stop();
            CloseButton.Content = "Kraj";
            // Success is read from the label, not from the event arguments; only a final progress
            // report of 100 produces this text.
            if (Lblpercent.Content.ToString() == "100 %")
            {
                LblWarning.Content = "Proces ažuriranja programa je uspešno završen";
                LblInstallMessage.Content = "Izađite iz programa pritiskom na taster 'Kraj'. \nI nastavite sa korišćenjem Profi obračun kamata v6.";
            }
            else
            {
                LblWarning.Content = "Prekinut proces ažuriranja";
                LblInstallMessage.Content = "";
            }
        }

        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; LogicPart reports progress through this same worker,
            // whose ProgressChanged handler updates the bar.
            LogicPart logicPart = new LogicPart(InstallPath, BackgroundWorker);
            logicPart.StartUpdate();
        }

        private void _backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            PbProgress.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Fires for every change of the bar's value, including those from progress reports, so the
        /// label always tracks the bar.
        /// </summary>
        private void pbProgress_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            LblCounter.Content = "";
            Lblpercent.Content = e.NewValue + " %";
        }
    }
}
