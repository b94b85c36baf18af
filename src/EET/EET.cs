namespace JaltaTor.EETLibrary.EET {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fs.mfcr.cz/eet/schema/v3")]
    public class PkpElementType : System.ComponentModel.INotifyPropertyChanged {
        
        private PkpDigestType digestField;
        
        private PkpCipherType cipherField;
        
        private PkpEncodingType encodingField;
        
        private string[] textField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public PkpDigestType digest {
            get {
                return this.digestField;
            }
            set {
                this.digestField = value;
                this.RaisePropertyChanged("digest");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public PkpCipherType cipher {
            get {
                return this.cipherField;
            }
            set {
                this.cipherField = value;
                this.RaisePropertyChanged("cipher");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public PkpEncodingType encoding {
            get {
                return this.encodingField;
            }
            set {
                this.encodingField = value;
                this.RaisePropertyChanged("encoding");
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
                this.RaisePropertyChanged("Text");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fs.mfcr.cz/eet/schema/v3")]
    public class TrzbaKontrolniKodyType : System.ComponentModel.INotifyPropertyChanged {
        
        private PkpElementType pkpField;
        
        private BkpElementType bkpField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PkpElementType pkp {
            get {
                return this.pkpField;
            }
            set {
                this.pkpField = value;
                this.RaisePropertyChanged("pkp");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public BkpElementType bkp {
            get {
                return this.bkpField;
            }
            set {
                this.bkpField = value;
                this.RaisePropertyChanged("bkp");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fs.mfcr.cz/eet/schema/v3")]
    public class TrzbaDataType : System.ComponentModel.INotifyPropertyChanged {
        
        private string dic_poplField;
        
        private string dic_poverujicihoField;
        
        private int id_provozField;
        
        private string id_poklField;
        
        private string porad_cisField;
        
        private System.DateTime dat_trzbyField;
        
        private decimal celk_trzbaField;
        
        private decimal zakl_nepodl_dphField;
        
        private bool zakl_nepodl_dphFieldSpecified;
        
        private decimal zakl_dan1Field;
        
        private bool zakl_dan1FieldSpecified;
        
        private decimal dan1Field;
        
        private bool dan1FieldSpecified;
        
        private decimal zakl_dan2Field;
        
        private bool zakl_dan2FieldSpecified;
        
        private decimal dan2Field;
        
        private bool dan2FieldSpecified;
        
        private decimal zakl_dan3Field;
        
        private bool zakl_dan3FieldSpecified;
        
        private decimal dan3Field;
        
        private bool dan3FieldSpecified;
        
        private decimal cest_sluzField;
        
        private bool cest_sluzFieldSpecified;
        
        private decimal pouzit_zboz1Field;
        
        private bool pouzit_zboz1FieldSpecified;
        
        private decimal pouzit_zboz2Field;
        
        private bool pouzit_zboz2FieldSpecified;
        
        private decimal pouzit_zboz3Field;
        
        private bool pouzit_zboz3FieldSpecified;
        
        private decimal urceno_cerp_zuctField;
        
        private bool urceno_cerp_zuctFieldSpecified;
        
        private decimal cerp_zuctField;
        
        private bool cerp_zuctFieldSpecified;
        
        private int rezimField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string dic_popl {
            get {
                return this.dic_poplField;
            }
            set {
                this.dic_poplField = value;
                this.RaisePropertyChanged("dic_popl");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string dic_poverujiciho {
            get {
                return this.dic_poverujicihoField;
            }
            set {
                this.dic_poverujicihoField = value;
                this.RaisePropertyChanged("dic_poverujiciho");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int id_provoz {
            get {
                return this.id_provozField;
            }
            set {
                this.id_provozField = value;
                this.RaisePropertyChanged("id_provoz");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id_pokl {
            get {
                return this.id_poklField;
            }
            set {
                this.id_poklField = value;
                this.RaisePropertyChanged("id_pokl");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string porad_cis {
            get {
                return this.porad_cisField;
            }
            set {
                this.porad_cisField = value;
                this.RaisePropertyChanged("porad_cis");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime dat_trzby {
            get {
                return this.dat_trzbyField;
            }
            set {
                this.dat_trzbyField = value;
                this.RaisePropertyChanged("dat_trzby");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal celk_trzba {
            get {
                return this.celk_trzbaField;
            }
            set {
                this.celk_trzbaField = value;
                this.RaisePropertyChanged("celk_trzba");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal zakl_nepodl_dph {
            get {
                return this.zakl_nepodl_dphField;
            }
            set {
                this.zakl_nepodl_dphField = value;
                this.RaisePropertyChanged("zakl_nepodl_dph");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zakl_nepodl_dphSpecified {
            get {
                return this.zakl_nepodl_dphFieldSpecified;
            }
            set {
                this.zakl_nepodl_dphFieldSpecified = value;
                this.RaisePropertyChanged("zakl_nepodl_dphSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal zakl_dan1 {
            get {
                return this.zakl_dan1Field;
            }
            set {
                this.zakl_dan1Field = value;
                this.RaisePropertyChanged("zakl_dan1");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zakl_dan1Specified {
            get {
                return this.zakl_dan1FieldSpecified;
            }
            set {
                this.zakl_dan1FieldSpecified = value;
                this.RaisePropertyChanged("zakl_dan1Specified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal dan1 {
            get {
                return this.dan1Field;
            }
            set {
                this.dan1Field = value;
                this.RaisePropertyChanged("dan1");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dan1Specified {
            get {
                return this.dan1FieldSpecified;
            }
            set {
                this.dan1FieldSpecified = value;
                this.RaisePropertyChanged("dan1Specified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal zakl_dan2 {
            get {
                return this.zakl_dan2Field;
            }
            set {
                this.zakl_dan2Field = value;
                this.RaisePropertyChanged("zakl_dan2");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zakl_dan2Specified {
            get {
                return this.zakl_dan2FieldSpecified;
            }
            set {
                this.zakl_dan2FieldSpecified = value;
                this.RaisePropertyChanged("zakl_dan2Specified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal dan2 {
            get {
                return this.dan2Field;
            }
            set {
                this.dan2Field = value;
                this.RaisePropertyChanged("dan2");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dan2Specified {
            get {
                return this.dan2FieldSpecified;
            }
            set {
                this.dan2FieldSpecified = value;
                this.RaisePropertyChanged("dan2Specified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal zakl_dan3 {
            get {
                return this.zakl_dan3Field;
            }
            set {
                this.zakl_dan3Field = value;
                this.RaisePropertyChanged("zakl_dan3");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zakl_dan3Specified {
            get {
                return this.zakl_dan3FieldSpecified;
            }
            set {
                this.zakl_dan3FieldSpecified = value;
                this.RaisePropertyChanged("zakl_dan3Specified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal dan3 {
            get {
                return this.dan3Field;
            }
            set {
                this.dan3Field = value;
                this.RaisePropertyChanged("dan3");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dan3Specified {
            get {
                return this.dan3FieldSpecified;
            }
            set {
                this.dan3FieldSpecified = value;
                this.RaisePropertyChanged("dan3Specified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal cest_sluz {
            get {
                return this.cest_sluzField;
            }
            set {
                this.cest_sluzField = value;
                this.RaisePropertyChanged("cest_sluz");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cest_sluzSpecified {
            get {
                return this.cest_sluzFieldSpecified;
            }
            set {
                this.cest_sluzFieldSpecified = value;
                this.RaisePropertyChanged("cest_sluzSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal pouzit_zboz1 {
            get {
                return this.pouzit_zboz1Field;
            }
            set {
                this.pouzit_zboz1Field = value;
                this.RaisePropertyChanged("pouzit_zboz1");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pouzit_zboz1Specified {
            get {
                return this.pouzit_zboz1FieldSpecified;
            }
            set {
                this.pouzit_zboz1FieldSpecified = value;
                this.RaisePropertyChanged("pouzit_zboz1Specified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal pouzit_zboz2 {
            get {
                return this.pouzit_zboz2Field;
            }
            set {
                this.pouzit_zboz2Field = value;
                this.RaisePropertyChanged("pouzit_zboz2");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pouzit_zboz2Specified {
            get {
                return this.pouzit_zboz2FieldSpecified;
            }
            set {
                this.pouzit_zboz2FieldSpecified = value;
                this.RaisePropertyChanged("pouzit_zboz2Specified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal pouzit_zboz3 {
            get {
                return this.pouzit_zboz3Field;
            }
            set {
                this.pouzit_zboz3Field = value;
                this.RaisePropertyChanged("pouzit_zboz3");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pouzit_zboz3Specified {
            get {
                return this.pouzit_zboz3FieldSpecified;
            }
            set {
                this.pouzit_zboz3FieldSpecified = value;
                this.RaisePropertyChanged("pouzit_zboz3Specified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal urceno_cerp_zuct {
            get {
                return this.urceno_cerp_zuctField;
            }
            set {
                this.urceno_cerp_zuctField = value;
                this.RaisePropertyChanged("urceno_cerp_zuct");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool urceno_cerp_zuctSpecified {
            get {
                return this.urceno_cerp_zuctFieldSpecified;
            }
            set {
                this.urceno_cerp_zuctFieldSpecified = value;
                this.RaisePropertyChanged("urceno_cerp_zuctSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal cerp_zuct {
            get {
                return this.cerp_zuctField;
            }
            set {
                this.cerp_zuctField = value;
                this.RaisePropertyChanged("cerp_zuct");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cerp_zuctSpecified {
            get {
                return this.cerp_zuctFieldSpecified;
            }
            set {
                this.cerp_zuctFieldSpecified = value;
                this.RaisePropertyChanged("cerp_zuctSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int rezim {
            get {
                return this.rezimField;
            }
            set {
                this.rezimField = value;
                this.RaisePropertyChanged("rezim");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
