namespace JaltaTor.EETLibrary.EET {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ServiceModel;
    

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EETClient : System.ServiceModel.ClientBase<EET>, EET {
        
        public EETClient() : 
                base() {
        }
        
        public EETClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public EETClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public EETClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public EETClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        OdeslaniTrzbyResponse EET.OdeslaniTrzby(OdeslaniTrzbyRequest request) {
            return base.Channel.OdeslaniTrzby(request);
        }
        
        public OdpovedHlavickaType OdeslaniTrzby(TrzbaHlavickaType Hlavicka, TrzbaDataType Data, TrzbaKontrolniKodyType KontrolniKody, out object Item, out OdpovedVarovaniType[] Varovani) {
            OdeslaniTrzbyRequest inValue = new OdeslaniTrzbyRequest();
            inValue.Hlavicka = Hlavicka;
            inValue.Data = Data;
            inValue.KontrolniKody = KontrolniKody;
            OdeslaniTrzbyResponse retVal = ((EET)(this)).OdeslaniTrzby(inValue);
            Item = retVal.Item;
            Varovani = retVal.Varovani;
            return retVal.Hlavicka;
        }
    }
}
