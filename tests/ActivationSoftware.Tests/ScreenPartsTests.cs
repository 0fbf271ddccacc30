/*
 * Tests screen parts without opening the main window. It covers an input validator that enables a
 * page's button and the static validators for CNPJ, IPv4 and names. It round-trips a page's saved
 * form state through binary serialization and the main window's private binder. It also covers the
 * repair of a config file that lacks a section, log analysis after a refused activation, and the
 * XML validator screen with a valid and an invalid file.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using ActivationSoftware.Components;
using ActivationSoftware.Telas;
using ActivationSoftware.Telas.Pages;
using ActivationSoftware.Utils;
using Newtonsoft.Json;
using Xunit;
using static ActivationSoftware.Tests.TestHelpers;

namespace ActivationSoftware.Tests
{
    public class ScreenPartsTests
    {
        [Fact]
        public void PageButtonFollowsItsValidatedInput()
        {
            var page = new TabPageBloquear();
            var code = Field<ValidatorComponent>(page, "vldCodAtivacao");
            var button = Field<Button>(page, "btBloquear");

            // The button is enabled only while the code holds eight digits; four digits, or eight
            // split by a space, disable it.
            code.MaskedTextBox.Text = "1234";
            Assert.False(button.Enabled);
            code.MaskedTextBox.Text = "12345678";
            Assert.True(button.Enabled);
            code.MaskedTextBox.Text = "1234 5678";
            Assert.False(button.Enabled);
        }

        [Fact]
        public void ValidatorsCheckCnpjDigitsOctetsAndTheEmptyDns()
        {
            // Only the check digits separate the valid CNPJ from the invalid one: 81 passes, while
            // 82, or a blank in place of the last digit, fails.
            Assert.True(Validation.validateCnpj("11,222,333/0001-81"));
            Assert.True(Validation.validateCnpj(Constants.CNPJ_SOFTHOUSE_HOMOLOGACAO));
            Assert.False(Validation.validateCnpj("11,222,333/0001-82"));
            Assert.False(Validation.validateCnpj("11,222,333/0001-8 "));

            // Octets may carry leading zeros or leading blanks. 256 is out of range, and an
            // all-blank address fails here but passes the OrEmpty check.
            Assert.True(Validation.validateIPv4("127.000.000.001"));
            Assert.True(Validation.validateIPv4(" 10.  0.  0.  1"));
            Assert.False(Validation.validateIPv4("192.168.000.256"));
            Assert.False(Validation.validateIPv4("   .   .   ."));
            Assert.True(Validation.validateIPv4OrEmpty("   .   .   ."));
            // Under Mono the mask's unfilled places read as its prompt character.
            Assert.True(Validation.validateIPv4OrEmpty("___.___.___.___"));
            // A partly filled mask is rejected, while four octets that each have a digit before
            // their prompt characters pass.
            Assert.False(Validation.validateIPv4OrEmpty("0__.___.___.___"));
            Assert.True(Validation.validateIPv4OrEmpty("8__.8__.4__.4__"));
            Assert.Equal("127.0.0.1", StringUtils.IpWithoutLeftZero("127.000.000.001"));
            // Leading zeros are dropped from each octet, and an all-blank address becomes the
            // empty string.
            Assert.Equal("", StringUtils.IpWithoutLeftZero("   .   .   ."));

            // Letters and digits pass; a slash or a plus sign fails.
            Assert.True(Validation.validateName("ASNetwork17"));
            Assert.False(Validation.validateName("rede/1"));
            Assert.False(Validation.validateName("rede+"));
        }

        [Fact]
        public void FormStateBringsRegisteredInputsBackIntoANewPage()
        {
            var page = new TabPageAtivar();
            Field<ValidatorComponent>(page, "vldCnpj").MaskedTextBox.Text = "11222333000181";
            Field<ComboBox>(page, "cbUf").SelectedIndex = 2;
            var state = new FormState();
            // Closing the page writes its registered inputs into the state object.
            page.onFormClose(state);

            var stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, state);
            stream.Position = 0;
            // The private nested binder of the main window is created by reflection and used to
            // read the state back.
            var binder = (SerializationBinder)System.Activator.CreateInstance(typeof(FormPrincipal).GetNestedType("FormStateBinder", BindingFlags.NonPublic));
            var restored = (FormState)new BinaryFormatter { Binder = binder }.Deserialize(stream);

            var newPage = new TabPageAtivar();
            newPage.restoreControls(restored);
            // Comparing with the first page's text rather than the typed digits keeps the check
            // independent of how the mask formats them.
            Assert.Equal(Field<ValidatorComponent>(page, "vldCnpj").MaskedTextBox.Text, Field<ValidatorComponent>(newPage, "vldCnpj").MaskedTextBox.Text);
            Assert.Equal(2, Field<ComboBox>(newPage, "cbUf").SelectedIndex);
        }

        [Fact]
        public void ConfigSingletonRepairsAFileThatLacksASection()
        {
            string path = ConfigSingleton.Instance.configLocation.Replace('\\', '/');
            // The file has no Tips section and sets UsarConsultaRapida to false.
            File.WriteAllText(path, "{ \"Avisos\": {}, \"ConsultaRapidaLog\": { \"UsarConsultaRapida\": false, \"NumeroDeLinhas\": 1 } }");

            // The non-public constructor builds a fresh instance that reads the file again, since
            // the shared Instance has already loaded its config.
            var config = (ConfigSingleton)System.Activator.CreateInstance(typeof(ConfigSingleton), true);

            Assert.Equal("50", config.jsonConfig.Tips["TextWidth"]);
            // The false from the file comes back true, so the repaired config does not keep the
            // file's own values, and the file on disk gains a Tips section.
            Assert.True(config.jsonConfig.ConsultaRapidaLog.UsarConsultaRapida);
            Assert.NotNull(JsonConvert.DeserializeObject<RootObject>(File.ReadAllText(path)).Tips);
        }

        [Fact]
        public void LogAnalysisFindsTheAdviceForADeviceError()
        {
            // Setting the default code first lets the activation reach the device, which refuses
            // the CNPJ "123" whatever other tests left behind.
            UseActivationCode(Constants.DEFAULT_ACTIVATION_CODE);
            Service.ativarSat(1, Constants.DEFAULT_ACTIVATION_CODE, "123", 35, SatServices.SatRemote.ActivationCertificateTypeGUI.ACSAT);

            List<string> errors;
            string advice = LogAnalyser.LogAnalysis(out errors, 15);

            // Either refusal is accepted, since the device may answer with an invalid CNPJ or UF
            // or with already activated, depending on earlier tests.
            Assert.Contains(errors, e => e.Contains("CNPJ ou UF inválido") || e.Contains("SAT já ativado"));
            // The advice must be one of the warning texts in the loaded config.
            Assert.Contains(advice, ConfigSingleton.Instance.jsonConfig.Avisos.Values);
            Assert.NotEmpty(LogAnalyser.getLogSimple(Constants.DEFAULT_ACTIVATION_CODE));
        }

        [Fact]
        public void XmlValidatorReportsValidAndInvalidFiles()
        {
            string xsd = FileUtils.readFileFromResources("dadosCancelamento.xsd");
            string valid = Path.GetTempFileName();
            File.WriteAllText(valid, DataFilesTests.Cancelamento);
            string invalid = Path.GetTempFileName();
            // Removing the empty total element makes the file break the schema, and the error text
            // names that element.
            File.WriteAllText(invalid, DataFilesTests.Cancelamento.Replace("<total/>", ""));

            var validScreen = Validation.returnScreenXMLValidator(valid, xsd);
            Assert.Contains("Arquivo válido", Texts(validScreen));
            // getPairsAsString is private and is reached through reflection.
            Assert.Contains("Arquivo válido", (string)Call(validScreen, "getPairsAsString"));
            var texts = Texts(Validation.returnScreenXMLValidator(invalid, xsd)).ToList();
            Assert.Contains("Arquivo inválido", texts);
            Assert.Contains(texts, t => t.Contains("total"));
        }
    }
}
