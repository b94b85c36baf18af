/*
 * Tests that a signed SOAP envelope verifies and that tampered copies are refused. Signed gives
 * each test a sale with a new message id, fills in its control codes with the taxpayer test
 * certificate and signs it into an envelope. Each test edits that document and then passes its
 * text to Refused, which rebuilds a SoapMessage and expects Verify(false) to throw. The cases are
 * an altered amount, a signed Body moved aside behind an unsigned copy, and a second element
 * carrying the Body's wsu:Id.
 */
using System;
using System.Xml;
using JaltaTor.EETLibrary.Implementation;
using Xunit;

namespace JaltaTor.EETLibrary.Tests
{
    public class SoapMessageTests
    {
        private static XmlDocument Signed()
        {
            EETTrzba trzba = TestData.NewSale();
            // The control codes are set before the envelope is built, so they are part of the
            // signed content.
            trzba.InitializeKontrolniKody(TestData.Taxpayer);
            return new SoapMessage(trzba.GetXml(), TestData.Taxpayer).Document;
        }

        private static XmlElement Body(XmlDocument doc)
        {
            return (XmlElement)doc.GetElementsByTagName("Body", SoapMessage.SOAP_NS)[0];
        }

        private static Exception Refused(XmlDocument doc)
        {
            // Building the message from OuterXml means verification runs on reparsed text, not on
            // the edited in-memory nodes.
            var message = new SoapMessage(doc.OuterXml);
            return Assert.ThrowsAny<Exception>(() => message.Verify(false));
        }

        [Fact]
        public void SignedEnvelopePassesVerify()
        {
            // Nothing is asserted: the test passes when Verify returns without throwing.
            new SoapMessage(Signed().OuterXml).Verify(false);
        }

        [Fact]
        public void ChangedBodyFails()
        {
            XmlDocument doc = Signed();
            ((XmlElement)doc.GetElementsByTagName("Data", SoapMessage.BODY_NS)[0]).SetAttribute("celk_trzba", "1.00");

            // Changing one attribute after signing is refused with the same message as a moved
            // body.
            Assert.Equal("Podpis je neplatný.", Refused(doc).Message);
        }

        [Fact]
        public void SignatureThatCoversAnotherElementThanTheBodyFails()
        {
            XmlDocument doc = Signed();
            XmlElement signedBody = Body(doc);
            XmlElement envelope = doc.DocumentElement;
            // The signed Body moves into the Header; a Body without an Id takes its place.
            XmlElement newBody = (XmlElement)signedBody.CloneNode(true);
            // Without the Id, the signature's reference can only point at the original Body that
            // is being hidden.
            newBody.RemoveAttribute("Id", SoapMessage.WSU_NS);
            ((XmlElement)newBody.GetElementsByTagName("Data", SoapMessage.BODY_NS)[0]).SetAttribute("celk_trzba", "1.00");
            XmlElement hidden = doc.CreateElement("Hidden");
            // FirstChild is taken to be the Header; appending the signed Body under Hidden moves
            // it out of its place.
            envelope.FirstChild.AppendChild(hidden);
            hidden.AppendChild(signedBody);
            envelope.AppendChild(newBody);

            Assert.Equal("Podpis je neplatný.", Refused(doc).Message);
        }

        [Fact]
        public void IdThatTwoElementsShareFails()
        {
            XmlDocument doc = Signed();
            // The Body stays intact; an element after it takes the same wsu:Id.
            XmlElement other = doc.CreateElement("Other");
            other.SetAttribute("Id", SoapMessage.WSU_NS, Body(doc).GetAttribute("Id", SoapMessage.WSU_NS));
            doc.DocumentElement.AppendChild(other);

            // Only the refusal is checked here, not its message.
            Refused(doc);
        }
    }
}
