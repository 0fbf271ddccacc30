/*
 * Joins a label and a masked text box into one control that checks its text again on every edit.
 * Each change runs all validators added through addValidation, tints the box and sets or clears
 * its tooltip, and then calls the optional TextChangedCallback. checkValidity and recheck repeat
 * the same check without the callback.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ActivationSoftware.Components
{
    /// <summary>
    /// A label over a MaskedTextBox whose text is checked against the validations added to it.
    /// While the text is invalid the box is tinted and shows ToolTipText.
    /// </summary>
    public class ValidatorComponent : UserControl
    {
        public delegate bool Validator(string text);
        public delegate void OnTextChangedCallback();

        private readonly Label label;
        private readonly List<Validator> validations = new List<Validator>();
        private readonly ToolTip toolTip = new ToolTip();

        public MaskedTextBox MaskedTextBox { get; private set; }
        public string ToolTipText { get; set; }
        public OnTextChangedCallback TextChangedCallback { get; set; }

        public string LabelText
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        public bool IsValid
        {
            // All returns true on an empty list, so a component with no validations is always
            // valid. The check stops at the first validator that fails.
            get { return validations.All(validation => validation(MaskedTextBox.Text)); }
        }

        public ValidatorComponent()
        {
            label = new Label();
            label.AutoSize = true;
            label.Location = new Point(0, 0);
            MaskedTextBox = new MaskedTextBox();
            MaskedTextBox.Size = new Size(250, 20);
            MaskedTextBox.TextChanged += (sender, e) =>
            {
                // Validity is updated before the callback runs, so a callback that reads IsValid
                // or the box colour sees the new state.
                checkValidity();
                if (TextChangedCallback != null) TextChangedCallback();
            };
            Controls.Add(label);
            Controls.Add(MaskedTextBox);
        }

        public void addValidation(Validator validation)
        {
            validations.Add(validation);
        }

        public void clear()
        {
            // Setting the text raises TextChanged, so clearing also runs validation and the
            // callback again.
            MaskedTextBox.Text = string.Empty;
        }

        public void clearEventHandler(object sender, EventArgs e)
        {
            clear();
        }

        /// <summary>
        /// Re-runs the validations and shows their result; TextChangedCallback is not called.
        /// </summary>
        public bool checkValidity()
        {
            bool valid = IsValid;
            MaskedTextBox.BackColor = valid ? SystemColors.Window : Color.MistyRose;
            // An empty tooltip text removes the hint once the text is valid.
            toolTip.SetToolTip(MaskedTextBox, valid ? string.Empty : ToolTipText);
            return valid;
        }

        public void recheck()
        {
            checkValidity();
        }
    }
}
