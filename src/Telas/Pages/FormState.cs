/*
 * Keeps control values as strings in a dictionary keyed by page type and control name.
 * persistControlValue reads each value in a form chosen by control type, and restoreControlValue
 * parses it back by the same rule. Both methods must test the types in the same order, or a value
 * written under one rule would be read under another.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using ActivationSoftware.Components;

namespace ActivationSoftware.Telas.Pages
{
    /// <summary>
    /// Values of the pages' registered controls, kept across restarts in form.ser. Made of strings
    /// only, so FormPrincipal.FormStateBinder lets it back in.
    /// </summary>
    [Serializable]
    public class FormState
    {
        private Dictionary<string, string> values = new Dictionary<string, string>();

        private static string key(CustomTabPage page, Control control)
        {
            // Example: control tbHost on TabPageConsultarRede gives the key
            // TabPageConsultarRede.tbHost. Two controls with the same name on one page would share
            // a key.
            return page.GetType().Name + "." + control.Name;
        }

        public static void persistControlValue(FormState formState, CustomTabPage page, Control control)
        {
            string value;
            // ValidatorComponent is tested first and stores its masked box text. The numeric box
            // uses the invariant culture, so a value like 1.5 is written and parsed with a dot in
            // every locale.
            if (control is ValidatorComponent)
                value = (control as ValidatorComponent).MaskedTextBox.Text;
            else if (control is ComboBox)
                value = (control as ComboBox).SelectedIndex.ToString();
            else if (control is RadioButton)
                value = (control as RadioButton).Checked.ToString();
            else if (control is NumericUpDown)
                value = (control as NumericUpDown).Value.ToString(CultureInfo.InvariantCulture);
            else
                value = control.Text;
            // The indexer replaces any earlier value stored under the same key.
            formState.values[key(page, control)] = value;
        }

        public static void restoreControlValue(FormState formState, CustomTabPage page, Control control)
        {
            string value;
            // A control that was never saved is left unchanged.
            if (!formState.values.TryGetValue(key(page, control), out value))
                return;
            if (control is ValidatorComponent)
                (control as ValidatorComponent).MaskedTextBox.Text = value;
            else if (control is ComboBox)
                (control as ComboBox).SelectedIndex = int.Parse(value);
            else if (control is RadioButton)
                (control as RadioButton).Checked = bool.Parse(value);
            else if (control is NumericUpDown)
                (control as NumericUpDown).Value = decimal.Parse(value, CultureInfo.InvariantCulture);
            else
                control.Text = value;
        }
    }
}
