using System;
using System.Drawing;
using System.ServiceProcess;
using System.Windows.Forms;
using ELLEDEX.Monitor.Installer.Properties;
using ELLEDEX.Monitor.Shared.SelfUpdating;
using ELLEDEX.Monitor.Shared.Settings;
using ELLEDEX.Monitor.Shared.Utilities;

namespace ELLEDEX.Monitor.Installer.Forms
{
    internal partial class MainForm : Form
    {
        /// <summary>
        /// One Progress instance is shared by every MainForm, since the field is static; its state
        /// outlives any single window.
        /// </summary>
        private static readonly Progress progress = new Progress();
        /// <summary>
        /// Each handler takes the control as object so one signature fits any control type when
        /// marshalled to the UI thread.
        /// </summary>
        private delegate void SetLocationHandler(object obj, Point value);
        private delegate void SetIntHandler(object obj, int value);
        private delegate void SetBoolHandler(object obj, bool value);
        private delegate void SetTextHandler(object obj, string value);
        private delegate void InvokeMethodHandler(object obj);
    }
}
