/*
 * Part of the wizard's main form that holds its shared fonts and progress object, the engine
 * objects for each step, and a product key flag. Small static setters take their target as object,
 * and matching delegate types let a call carry its target and value. The constructor builds the
 * controls, then publishes the form through Instance.
 */
using System;
using System.Drawing;
using System.ServiceProcess;
using System.Windows.Forms;
using ELLEDEX.Monitor.Installer.Features;
using ELLEDEX.Monitor.Installer.Install;
using ELLEDEX.Monitor.Installer.Properties;
using ELLEDEX.Monitor.Installer.Requirements;

namespace ELLEDEX.Monitor.Installer.Forms
{
    internal partial class MainForm : Form
    {
        private static readonly Progress progress = new Progress();
        /// <summary>
        /// The grids' two cell fonts are made once and shared, so formatting a cell makes no font.
        /// </summary>
        private static readonly Font boldCellFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
        private static readonly Font regularCellFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular);
        /// <summary>
        /// The signatures match the setters below: bool for SetEnabled and SetVisible, string for
        /// SetText, int for SetValue, and none for SetFocus and PerformClick.
        /// </summary>
        private delegate void SetLocationHandler(object obj, Point value);
        private delegate void SetIntHandler(object obj, int value);
        private delegate void SetBoolHandler(object obj, bool value);
        private delegate void SetTextHandler(object obj, string value);
        private delegate void InvokeMethodHandler(object obj);

        /// <summary>
        /// These fields have no initializer, so each stays null until something assigns it.
        /// </summary>
        private RequirementChecksEngine step2_RequirementChecks_RequirementChecksEngine;
        private WindowsFeatureEngine step2_InstallFeatures_WindowsFeatureEngine;
        private InstallerEngine step3_Install_InstallerEngine;
        /// <summary>
        /// Raised while the product key handler appends a dash itself.
        /// </summary>
        private bool productKeyChanging;

        /// <summary>
        /// Instance is set only after InitializeComponent returns, so anything reading it gets a
        /// form whose controls are built; a second form would replace it.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            Instance = this;
        }

        /// <summary>
        /// The open wizard; bound objects marshal their change notifications to its thread.
        /// </summary>
        public static MainForm Instance { get; private set; }

        /// <summary>
        /// Each setter casts obj directly, so a target of the wrong type throws
        /// InvalidCastException.
        /// </summary>
        private static void SetEnabled(object obj, bool value)
        {
            ((Control) obj).Enabled = value;
        }

        private static void SetVisible(object obj, bool value)
        {
            ((Control) obj).Visible = value;
        }

        private static void SetText(object obj, string value)
        {
            ((Control) obj).Text = value;
        }

        /// <summary>
        /// ProgressBar rejects values outside Minimum to Maximum with ArgumentOutOfRangeException.
        /// </summary>
        private static void SetValue(object obj, int value)
        {
            ((ProgressBar) obj).Value = value;
        }

        private static void SetFocus(object obj)
        {
            ((Control) obj).Focus();
        }

        private static void PerformClick(object obj)
        {
            ((Button) obj).PerformClick();
        }
    }
}
