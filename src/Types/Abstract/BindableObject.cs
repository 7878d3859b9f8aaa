/*
 * Base for an installer check row bound to the form. It holds a description, result text, status
 * image and validation errors. Subclasses fill Errors and call UpdateResultAndState, which
 * summarises the errors into Result and sets State. The State setter then swaps the Status image
 * and edits the in-progress suffix.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using ELLEDEX.Monitor.Installer.Forms;
using ELLEDEX.Monitor.Installer.Properties;
using ELLEDEX.Monitor.Installer.Types;
using ELLEDEX.Monitor.Installer.Types.Enums;
using ELLEDEX.Monitor.Installer.Types.ValidationErrors.Requirements.Features;

namespace ELLEDEX.Monitor.Installer.Types.Abstract
{
    internal abstract class BindableObject : INotifyPropertyChanged
    {
        private string description;
        private string result;
        private StatusStates state;
        private Image status = Resources.WaitingState;
        /// <summary>
        /// Filled by subclasses and read by UpdateResultAndState. The detail dialog receives this
        /// list itself, while outside callers only get copies.
        /// </summary>
        protected readonly List<InstallerValidationError> Errors = new List<InstallerValidationError>();

        protected BindableObject(string description)
        {
            this.description = description;
        }

        #region Properties

        public string Description
        {
            get { return description; }
            set
            {
                description = value;
                OnPropertyChanged("Description");
            }
        }

        public string Result
        {
            get { return result; }
            set
            {
                result = value;
                OnPropertyChanged("Result");
            }
        }

        public Image Status
        {
            get { return status; }
            private set
            {
                status = value;
                OnPropertyChanged("Status");
            }
        }

        public StatusStates State
        {
            get { return state; }
            // Each assignment also sets Status and may rewrite Description, so it can raise up to
            // two more PropertyChanged events. InProgress appends the suffix, the four finished
            // states remove every occurrence of it with Replace, and Waiting leaves Description
            // alone.
            protected set
            {
                state = value;
                switch (state)
                {
                    case StatusStates.Waiting:
                        Status = Resources.WaitingState;
                        break;

                    case StatusStates.InProgress:
                        Status = Resources.InProgressState;
                        Description += " (In Progress)";
                        break;

                    case StatusStates.Success:
                        Status = Resources.SuccessState;
                        Description = Description.Replace(" (In Progress)", "");
                        break;

                    case StatusStates.Fail:
                        Status = Resources.FailState;
                        Description = Description.Replace(" (In Progress)", "");
                        break;

                    case StatusStates.Warning:
                        Status = Resources.WarningState;
                        Description = Description.Replace(" (In Progress)", "");
                        break;

                    case StatusStates.MissingFeatures:
                        Status = Resources.MissingFeatureState;
                        Description = Description.Replace(" (In Progress)", "");
                        break;
                }
            }
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// Gets list of all validation errors.
        /// </summary>
        /// <returns>List Of Errors, if any, otherwise an empty list.</returns>
        public IEnumerable<InstallerValidationError> GetValidationErrors()
        {
            // ToList builds a new list, so callers cannot change Errors through the result.
            return Errors.ToList();
        }

        protected void UpdateResultAndState()
        {
            var resultText = string.Empty;

            // The exact type comparison means a subclass of MissingFeatureError counts as an
            // ordinary error. A MissingFeatureError flagged as a warning is counted as both a
            // warning and a missing feature.
            var errorCount = Errors.Count(error => !error.Warning && error.GetType() != typeof (MissingFeatureError));
            var warningCount = Errors.Count(warning => warning.Warning);
            var missingFeatureCount = Errors.Count(feature => feature.GetType() == typeof (MissingFeatureError));

            // For 2 errors and 1 warning, Result becomes "2 errors", a newline, then "1 warning",
            // and State ends as Fail.
            if (errorCount > 0)
            {
                resultText = string.Format(errorCount == 1 ? "{0} error" : "{0} errors", errorCount);
                State = StatusStates.Fail;
            }

            if (warningCount > 0)
            {
                if (State != StatusStates.Fail)
                    State = StatusStates.Warning;

                if (!string.IsNullOrEmpty(resultText))
                    resultText += Environment.NewLine;

                resultText += string.Format(warningCount == 1 ? "{0} warning" : "{0} warnings", warningCount);
            }

            if (missingFeatureCount > 0)
            {
                // Missing features are checked after warnings, so without errors MissingFeatures
                // replaces Warning.
                if (State != StatusStates.Fail)
                    State = StatusStates.MissingFeatures;

                if (!string.IsNullOrEmpty(resultText))
                    resultText += Environment.NewLine;

                resultText += string.Format(missingFeatureCount == 1 ? "{0} missing feature" : "{0} missing features", missingFeatureCount);
            }

            // Only when nothing was counted does the method reach Success, and then Result keeps
            // its previous value.
            if (!string.IsNullOrEmpty(resultText))
            {
                Result = resultText;
                return;
            }

            State = StatusStates.Success;
        }

        /// <summary>
        /// Notifies the Form that the property values have changed.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler == null) return;

            // Handlers may update data-bound WinForms controls, which belong to the UI thread.
            // Invoke runs the handler synchronously on the main form's thread when called from
            // another thread.
            if (MainForm.Instance.InvokeRequired)
            {
                MainForm.Instance.Invoke(handler, this, new PropertyChangedEventArgs(propertyName));
            }
            else handler(this, new PropertyChangedEventArgs(propertyName));
        }

        public void ShowDetail()
        {
            // The dialog is disposed when it closes, and any exception thrown while it is shown is
            // discarded.
            using (var dialog = new SolutionExplorerDialog(Errors))
            {
                try
                {
                    dialog.ShowDialog();
                }
                catch
                {
                }
            }
        }
    }
}
