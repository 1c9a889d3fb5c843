/*
 * Validates an employee through INotifyDataErrorInfo. MainPage uses it as its data context.
 * Setting EmployeeId to null or empty records a required-field message under that property name,
 * and a non-empty value removes it. Each add or remove raises ErrorsChanged, so bound controls
 * query GetErrors again for that property.
 */
namespace _14_INotifyDataErrorInfo {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    public partial class MainPage : System.Windows.Controls.UserControl {
        public MainPage() {
            InitializeComponent();
            // Child elements inherit this Employee as their binding source.
            DataContext = new Employee();
        }
    }
    public class Employee : INotifyDataErrorInfo {
        /// <summary>
        /// Maps a property name to its messages. A key stays only while its list is non-empty,
        /// because RemoveError deletes emptied lists.
        /// </summary>
        Dictionary<string, List<string>> itemErrors = new Dictionary<string, List<string>>();
        /// <summary>
        /// Returned for a null or empty property name, which asks for errors on the whole object.
        /// </summary>
        List<string> entityError = new List<string>();
        string employeeId;
        public string EmployeeId {
            get { return employeeId; }
            set {
                // The value is stored first, so an invalid entry is kept while its error is shown.
                // For example, "" adds the message and "E01" then removes it.
                employeeId = value;
                if (string.IsNullOrEmpty(employeeId)) {
                    AddError("EmployeeId", REQUIRED_ITEM);
                } else {
                    RemoveError("EmployeeId", REQUIRED_ITEM);
                }
            }
        }
        string REQUIRED_ITEM = "必須項目です";
        public IEnumerable GetErrors(string propertyName) {
            if (string.IsNullOrEmpty(propertyName)) return entityError;
            List<string> errors;
            if (itemErrors.TryGetValue(propertyName, out errors)) return errors;
            // A property with no recorded errors yields null, not an empty sequence.
            return null;
        }
        public bool HasErrors {
            // Only per-property entries count, so clearing the last message turns this false.
            get { return itemErrors.Count > 0; }
        }
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;
        private void AddError(string propertyName, string errorText) {
            List<string> errors;
            if (itemErrors.ContainsKey(propertyName)) {
                errors = itemErrors[propertyName];
            } else {
                errors = new List<string>();
                itemErrors[propertyName] = errors;
            }
            // Setting an empty value twice keeps a single message, but ErrorsChanged is still
            // raised each time.
            if (!errors.Contains(errorText)) {
                errors.Add(errorText);
            }
            if (ErrorsChanged != null) ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }
        private void RemoveError(string propertyName, string errorText) {
            if (itemErrors.ContainsKey(propertyName)) {
                List<string> errors = itemErrors[propertyName];
                if (errors.Contains(errorText)) {
                    errors.Remove(errorText);
                }
                // Removing the emptied list keeps HasErrors in step with the messages that remain.
                if (errors.Count <= 0) {
                    itemErrors.Remove(propertyName);
                }
            }
            // Raised even when the property had no entry, such as the first valid value.
            if (ErrorsChanged != null) ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }
    }
}
