namespace JaltaTor.EETLibrary.EET {
    using System.Xml.Serialization;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fs.mfcr.cz/eet/schema/v3")]
    public enum PkpDigestType {
        SHA256,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fs.mfcr.cz/eet/schema/v3")]
    public enum PkpCipherType {
        RSA2048,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fs.mfcr.cz/eet/schema/v3")]
    public enum PkpEncodingType {
        base64,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fs.mfcr.cz/eet/schema/v3")]
    public enum BkpDigestType {
        SHA1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fs.mfcr.cz/eet/schema/v3")]
    public enum BkpEncodingType {
        base16,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://fs.mfcr.cz/eet/schema/v3")]
    public interface EET {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://fs.mfcr.cz/eet/OdeslaniTrzby", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        OdeslaniTrzbyResponse OdeslaniTrzby(OdeslaniTrzbyRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Trzba", WrapperNamespace="http://fs.mfcr.cz/eet/schema/v3", IsWrapped=true)]
    public class OdeslaniTrzbyRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://fs.mfcr.cz/eet/schema/v3", Order=0)]
        public TrzbaHlavickaType Hlavicka;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://fs.mfcr.cz/eet/schema/v3", Order=1)]
        public TrzbaDataType Data;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://fs.mfcr.cz/eet/schema/v3", Order=2)]
        public TrzbaKontrolniKodyType KontrolniKody;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Odpoved", WrapperNamespace="http://fs.mfcr.cz/eet/schema/v3", IsWrapped=true)]
    public class OdeslaniTrzbyResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://fs.mfcr.cz/eet/schema/v3", Order=0)]
        public OdpovedHlavickaType Hlavicka;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://fs.mfcr.cz/eet/schema/v3", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute("Chyba", typeof(OdpovedChybaType))]
        [System.Xml.Serialization.XmlElementAttribute("Potvrzeni", typeof(OdpovedPotvrzeniType))]
        public object Item;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://fs.mfcr.cz/eet/schema/v3", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("Varovani")]
        public OdpovedVarovaniType[] Varovani;
    }
}
