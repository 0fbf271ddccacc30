/*
 * Helpers shared by the tests. They give the current service from the locator, reset the
 * activation code through the emergency code, and look up a reply value by key. They also reach
 * private fields and methods by reflection and walk a control tree for its texts.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ActivationSoftware.SatServices;
using ActivationSoftware.SatServices.SatRemote;
using ActivationSoftware.Utils;

namespace ActivationSoftware.Tests
{
    static class TestHelpers
    {
        /// <summary>
        /// The device stand-in's emergency code (README), which lets a test set the activation
        /// code it needs whatever other tests did.
        /// </summary>
        public const string EMERGENCY_CODE = "00900004";

        public static SatService Service
        {
            // The locator is read on each access, so the property follows any switch between local
            // and remote mode.
            get { return SatServiceLocator.getInstance().getService(); }
        }

        public static void UseActivationCode(string code)
        {
            Service.trocarCodigoAtivacao(EMERGENCY_CODE, "2", code, code, ChangeActivationCodeTypeGUI.Emergency);
        }

        public static string Value(this List<PelrizoPair> pairs, string key)
        {
            // A missing key makes First throw, and a repeated key returns its first value.
            return pairs.First(p => p.Key == key).Value;
        }

        public static T Field<T>(object owner, string name)
        {
            // Only fields declared on the owner's runtime type are found; a missing name makes
            // GetField return null and GetValue then throws.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            // Overloads are told apart only by argument count, and the first method that matches
            // is used.
            MethodInfo method = owner.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length);
            return method.Invoke(owner, args);
        }

        public static IEnumerable<string> Texts(Control control)
        {
            // Texts come depth first, each control's text before the texts of its children.
            foreach (Control child in control.Controls)
            {
                yield return child.Text;
                foreach (string text in Texts(child))
                    yield return text;
            }
        }
    }
}
