using System;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using NLarge.Properties;

namespace NLarge
{
    /// <summary>
    /// The main window. It stays hidden until a zoom, draw or break timer session shows the
    /// captured screen in it full screen, and is hidden again when the session ends.
    /// </summary>
    public partial class Window1 : Window
    {
        private NotifyIconHolder TrayIcon;
        private DispatcherTimer CountdownTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
        private TimeSpan TimeLeft;

        public Window1()
        {
            InitializeComponent();
            TrayIcon = new NotifyIconHolder(this);
            CountdownTimer.Tick += CountdownTick;
        }

        /// <summary>
        /// True from the start of a session until it ends.
        /// </summary>
        public bool ZoomActive { get; private set; }

        /// <summary>
        /// Shows the captured screen to draw on; with zoom, it then scales up around the cursor.
        /// Settings are read here, so changes in the options dialog apply to the next session.
        /// </summary>
        public void BeginNewZoomIn(bool zoom)
        {
            ShowCapturedScreen();
            DrawingInk.DefaultDrawingAttributes.Width = Settings.Default.PenWidth;
            DrawingInk.DefaultDrawingAttributes.Height = Settings.Default.PenWidth;
            if (zoom)
            {
                // The cursor is in screen pixels; the window must be shown to turn them into its units.
                System.Drawing.Point cursor = System.Windows.Forms.Cursor.Position;
                Point center = PointFromScreen(new Point(cursor.X, cursor.Y));
                ZoomTransform.CenterX = center.X;
                ZoomTransform.CenterY = center.Y;
                DoubleAnimation animation = new DoubleAnimation(1, Settings.Default.ZoomDepth,
                    TimeSpan.FromSeconds(Settings.Default.ZoomSpeed));
                ZoomTransform.BeginAnimation(ScaleTransform.ScaleXProperty, animation);
                ZoomTransform.BeginAnimation(ScaleTransform.ScaleYProperty, animation);
            }
        }

        /// <summary>
        /// Shows the captured screen under a dark layer with the time left, counting down once a
        /// second; the session ends by itself when no time is left.
        /// </summary>
        public void BeginCountdown()
        {
            ShowCapturedScreen();
            DarkLayer.Opacity = Settings.Default.BreakTimerOpacity;
            BreakLayer.Visibility = Visibility.Visible;
            TimeLeft = Settings.Default.BreakTimeSpan;
            ShowTimeLeft();
            CountdownTimer.Start();
        }

        /// <summary>
        /// The screen is captured while this window is still hidden, so it does not show itself.
        /// </summary>
        private void ShowCapturedScreen()
        {
            ScreenImage.Source = CaptureScreen();
            ZoomActive = true;
            Show();
            Activate();
        }

        private static BitmapSource CaptureScreen()
        {
            System.Drawing.Rectangle bounds = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(bounds.Width, bounds.Height))
            using (MemoryStream stream = new MemoryStream())
            {
                using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
                    graphics.CopyFromScreen(bounds.Location, System.Drawing.Point.Empty, bounds.Size);
                bitmap.Save(stream, ImageFormat.Bmp);
                stream.Position = 0;
                return BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
            }
        }

        private void CountdownTick(object sender, EventArgs e)
        {
            TimeLeft -= CountdownTimer.Interval;
            if (TimeLeft <= TimeSpan.Zero)
                EndSession();
            else
                ShowTimeLeft();
        }

        private void ShowTimeLeft()
        {
            TimeLeftText.Text = String.Format("{0}:{1:00}", (int)TimeLeft.TotalMinutes, TimeLeft.Seconds);
        }

        private void EndOnEscape(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                EndSession();
        }

        /// <summary>
        /// Hides the window and clears ink, zoom and timer, so the next session starts afresh.
        /// </summary>
        private void EndSession()
        {
            CountdownTimer.Stop();
            Hide();
            DrawingInk.Strokes.Clear();
            ZoomTransform.BeginAnimation(ScaleTransform.ScaleXProperty, null);
            ZoomTransform.BeginAnimation(ScaleTransform.ScaleYProperty, null);
            BreakLayer.Visibility = Visibility.Collapsed;
            ScreenImage.Source = null;
            ZoomActive = false;
        }
    }
}
