/*
 * Runs the options window, which holds at most one live instance in a static field:
 * PresentAboutDialog closes any open instance and shows a new one, and KillAboutDialog closes it
 * from outside. Reset buttons and the break-length slider write straight into Settings.Default.
 * Nothing is saved until OnClosed, so every change made while the window is open is persisted
 * together when it closes, by whatever path.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NLarge.Properties;

namespace NLarge
{
    /// <summary>
    /// Interaction logic for AboutNLarge.xaml
    /// </summary>
    public partial class AboutNLarge : Window
    {
        /// <summary>
        /// The one open window, or null. OnClosed clears it, so IsDialogVisible and KillAboutDialog
        /// see null after any close.
        /// </summary>
        private static AboutNLarge Instance;

        /// <summary>
        /// Private so the only way to open a window is PresentAboutDialog, which keeps the
        /// single-instance rule.
        /// </summary>
        private AboutNLarge()
        {
            InitializeComponent();
        }

        private void OnFormLoaded(object sender, RoutedEventArgs e)
        {
            this.Topmost = true;
        }

        private void OpenProjectPage(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://project.example/");
        }

        private void ZoomDepthToDefault(object sender, RoutedEventArgs e)
        {
            // Each reset handler changes only the in-memory setting; OnClosed saves it.
            Settings.Default.ZoomDepth = 2.00;
        }
        private void ZoomSpeedToDefault(object sender, RoutedEventArgs e)
        {
            Settings.Default.ZoomSpeed = 0.65;
        }

        private void BreakTimerOpacityToDefault(object sender, RoutedEventArgs e)
        {
            Settings.Default.BreakTimerOpacity = 0.6;
        }

        private void BreakTimeSpanToDefault(object sender, RoutedEventArgs e)
        {
            Settings.Default.BreakTimeSpan = TimeSpan.FromMinutes(10);
        }

        /// <summary>
        /// The break length slider shows BreakTimeSpan one way, so moving it sets the setting here;
        /// only once loaded, so the slider's Minimum coercing its value at load overwrites nothing.
        /// </summary>
        private void BreakTimeSpanChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (IsLoaded)
                Settings.Default.BreakTimeSpan = TimeSpan.FromMinutes(e.NewValue);
        }

        private void PenWidthToDefault(object sender, RoutedEventArgs e)
        {
            Settings.Default.PenWidth = 3d;
        }

        private void CloseAboutWindow(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void OnClosed(object sender, EventArgs e)
        {
            Instance = null;
            // Saving here persists every change made while the window was open, including the
            // reset buttons.
            Settings.Default.Save();
        }

        public static void PresentAboutDialog()
        {
            // Closing the old window runs its OnClosed first, which nulls Instance and saves its
            // settings, before the new window is assigned.
            if (Instance != null)
                Instance.Close();

            Instance = new AboutNLarge();
            Instance.Show();
        }

        /// <summary>
        /// False when no window exists and also when one exists but is not shown.
        /// </summary>
        public static Boolean IsDialogVisible { get { return Instance != null && Instance.IsVisible; } }        

        public static void KillAboutDialog()
        {
            if (Instance != null)
                Instance.Close();

            Instance = null;
        }
    }
}
