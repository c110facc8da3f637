/*
 * Builds the notification-area icon and its context menu for the main window. The menu entries
 * call into Window1, and Zoom, Draw and Break Timer do nothing while a zoom is active.
 * Double-clicking the icon opens the same menu at the pointer. Exit closes the main window,
 * removes the icon and closes the options window.
 */
using System;
using System.Windows.Forms;
using System.Windows;

namespace NLarge
{
    public class NotifyIconHolder
    {        
        internal NotifyIcon NI;
        private Window1 MainWindowRef;

        internal ToolStripMenuItem tsmiAbout = new ToolStripMenuItem("&Options");
        private ToolStripSeparator tsi1 = new ToolStripSeparator();
        internal ToolStripMenuItem tsmiZoom = new ToolStripMenuItem("&Zoom");
        internal ToolStripMenuItem tsmiDraw = new ToolStripMenuItem("&Draw");
        internal ToolStripMenuItem tsmiCountdown = new ToolStripMenuItem("&Break Timer");
        private ToolStripSeparator tsi2 = new ToolStripSeparator();
        internal ToolStripMenuItem tsmiExit = new ToolStripMenuItem("E&xit");

        public NotifyIconHolder(Window1 mainWindow)
        {         
            MainWindowRef = mainWindow;            

            NI = new NotifyIcon();            
            NI.Text = "NLarge";
            NI.Icon = ResourceIcon.NLarge;
            // The icon appears as soon as the holder is constructed.
            NI.Visible = true;
            
            ContextMenuStrip cmsIcon = new ContextMenuStrip();
            NI.ContextMenuStrip = cmsIcon;
            cmsIcon.Items.Add(tsmiAbout);
            cmsIcon.Items.Add(tsi1);
            cmsIcon.Items.Add(tsmiZoom);
            cmsIcon.Items.Add(tsmiDraw);
            cmsIcon.Items.Add(tsmiCountdown);
            cmsIcon.Items.Add(tsi2);
            cmsIcon.Items.Add(tsmiExit);

            NI.DoubleClick += (sender, e) =>
            {
                // Cursor here is the Windows Forms cursor, so the position is in screen
                // coordinates.
                NI.ContextMenuStrip.Show(Cursor.Position.X, Cursor.Position.Y);
            };

            tsmiAbout.Click += tsmiAbout_Click;
            // Zoom passes true and Draw passes false to the same BeginNewZoomIn. The ZoomActive
            // check ignores the click while a session is already running.
            tsmiZoom.Click += (sender, e) => { if (!MainWindowRef.ZoomActive) MainWindowRef.BeginNewZoomIn(true); };
            tsmiDraw.Click += (sender, e) => { if(!MainWindowRef.ZoomActive) MainWindowRef.BeginNewZoomIn(false); };
            tsmiCountdown.Click += (sender, e) => { if (!MainWindowRef.ZoomActive) MainWindowRef.BeginCountdown(); };
            tsmiExit.Click += (sender, e) => {
                MainWindowRef.Close();
                // Hiding the icon removes it from the notification area instead of leaving it
                // there after the window is gone.
                NI.Visible = false;
                // Closing the options window this way also triggers its OnClosed, which saves
                // settings.
                AboutNLarge.KillAboutDialog();
            };
        }

        private void tsmiAbout_Click(object sender, EventArgs e)
        {                     
            // The "&Options" item opens the AboutNLarge window, replacing any one already open.
            AboutNLarge.PresentAboutDialog();
        }                
    }
}
