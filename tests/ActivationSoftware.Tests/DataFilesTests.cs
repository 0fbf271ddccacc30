/*
 * Validates XML against the schemas kept in the resources: the sale document that the end-to-end
 * test page builds, in both layouts, and a cancellation sample that must pass whole and fail once
 * a required element is removed.
 */
using System.IO;
using System.Xml;
using System.Xml.Schema;
using ActivationSoftware.Telas;
using ActivationSoftware.Utils;
using Xunit;
using static ActivationSoftware.Tests.TestHelpers;

namespace ActivationSoftware.Tests
{
    public class DataFilesTests
    {
        public const string Cancelamento =
            "<CFeCanc><infCFe chCanc=\"CFe35200111222333000181590000000000000000000010\"><ide><CNPJ>16716114000172</CNPJ>" +
            "<signAC>SGR-SAT SISTEMA DE GESTAO E RETAGUARDA DO SAT</signAC><numeroCaixa>001</numeroCaixa></ide><emit/><dest/><total/></infCFe></CFeCanc>";

        /// <summary>
        /// No ValidationEventHandler is set, so the first schema error throws
        /// XmlSchemaValidationException out of Read, and a valid document simply returns.
        /// </summary>
        static void validate(string xml, string xsd)
        {
            var settings = new XmlReaderSettings { ValidationType = ValidationType.Schema };
            settings.Schemas.Add(null, XmlReader.Create(new StringReader(FileUtils.readFileFromResources(xsd))));
            using (var reader = XmlReader.Create(new StringReader(xml), settings))
                while (reader.Read()) { }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TesteFimAFimDocumentIsValidSaleData(bool layout7)
        {
            var page = new TabPageTesteFimAFim();
            string cfe = (string)Call(page, "buildCfe", "11222333000181", "111111111111", "16716114000172", "assinatura", layout7);
            validate(cfe, "dadosVenda.xsd");
            // The layout flag decides the data version written into the document: 0.07 when true,
            // 0.08 otherwise.
            Assert.Contains(layout7 ? "versaoDadosEnt=\"0.07\"" : "versaoDadosEnt=\"0.08\"", cfe);
        }

        [Fact]
        public void CancellationMissingARequiredElementFails()
        {
            validate(Cancelamento, "dadosCancelamento.xsd");
            // Removing the empty dest element must break validation, which shows that the schema
            // requires it.
            Assert.Throws<XmlSchemaValidationException>(() => validate(Cancelamento.Replace("<dest/>", ""), "dadosCancelamento.xsd"));
        }
    }
}
