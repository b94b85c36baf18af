using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace JaltaTor.EETLibrary.EET
{
    [GeneratedCode("System.Xml", "4.6.1055.0")]
    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://fs.mfcr.cz/eet/schema/v3")]
    public class TrzbaHlavickaType : INotifyPropertyChanged
    {
        private String uuid_zpravyField;

        private DateTime dat_odeslField;

        private bool prvni_zaslaniField;

        private bool overeniField;

        private bool overeniFieldSpecified;

        [XmlAttribute]
        public String uuid_zpravy
        {
            get { return uuid_zpravyField; }
            set
            {
                uuid_zpravyField = value;
                RaisePropertyChanged("uuid_zpravy");
            }
        }

        [XmlAttribute]
        public DateTime dat_odesl
        {
            get { return dat_odeslField; }
            set
            {
                dat_odeslField = value;
                RaisePropertyChanged("dat_odesl");
            }
        }

        [XmlAttribute]
        public bool prvni_zaslani
        {
            get { return prvni_zaslaniField; }
            set
            {
                prvni_zaslaniField = value;
                RaisePropertyChanged("prvni_zaslani");
            }
        }

        [XmlAttribute]
        public bool overeni
        {
            get { return overeniField; }
            set
            {
                overeniField = value;
                RaisePropertyChanged("overeni");
            }
        }

        [XmlIgnore]
        public bool overeniSpecified
        {
            get { return overeniFieldSpecified; }
            set
            {
                overeniFieldSpecified = value;
                RaisePropertyChanged("overeniSpecified");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [GeneratedCode("System.Xml", "4.6.1055.0")]
    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://fs.mfcr.cz/eet/schema/v3")]
    public class OdpovedVarovaniType : INotifyPropertyChanged
    {
        private Int32 kod_varovField;

        private String[] textField;

        [XmlAttribute]
        public Int32 kod_varov
        {
            get { return kod_varovField; }
            set
            {
                kod_varovField = value;
                RaisePropertyChanged("kod_varov");
            }
        }

        [XmlText]
        public String[] Text
        {
            get { return textField; }
            set
            {
                textField = value;
                RaisePropertyChanged("Text");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [GeneratedCode("System.Xml", "4.6.1055.0")]
    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://fs.mfcr.cz/eet/schema/v3")]
    public class OdpovedChybaType : INotifyPropertyChanged
    {
        private Int32 kodField;

        private bool testField;

        private bool testFieldSpecified;

        private String[] textField;

        [XmlAttribute]
        public Int32 kod
        {
            get { return kodField; }
            set
            {
                kodField = value;
                RaisePropertyChanged("kod");
            }
        }

        [XmlAttribute]
        public bool test
        {
            get { return testField; }
            set
            {
                testField = value;
                RaisePropertyChanged("test");
            }
        }

        [XmlIgnore]
        public bool testSpecified
        {
            get { return testFieldSpecified; }
            set
            {
                testFieldSpecified = value;
                RaisePropertyChanged("testSpecified");
            }
        }

        [XmlText]
        public String[] Text
        {
            get { return textField; }
            set
            {
                textField = value;
                RaisePropertyChanged("Text");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [GeneratedCode("System.Xml", "4.6.1055.0")]
    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://fs.mfcr.cz/eet/schema/v3")]
    public class OdpovedPotvrzeniType : INotifyPropertyChanged
    {
        private String fikField;

        private bool testField;

        private bool testFieldSpecified;

        [XmlAttribute]
        public String fik
        {
            get { return fikField; }
            set
            {
                fikField = value;
                RaisePropertyChanged("fik");
            }
        }

        [XmlAttribute]
        public bool test
        {
            get { return testField; }
            set
            {
                testField = value;
                RaisePropertyChanged("test");
            }
        }

        [XmlIgnore]
        public bool testSpecified
        {
            get { return testFieldSpecified; }
            set
            {
                testFieldSpecified = value;
                RaisePropertyChanged("testSpecified");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [GeneratedCode("System.Xml", "4.6.1055.0")]
    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://fs.mfcr.cz/eet/schema/v3")]
    public class OdpovedHlavickaType : INotifyPropertyChanged
    {
        private String uuid_zpravyField;

        private String bkpField;

        private DateTime dat_prijField;

        private bool dat_prijFieldSpecified;

        private DateTime dat_odmitField;

        private bool dat_odmitFieldSpecified;

        [XmlAttribute]
        public String uuid_zpravy
        {
            get { return uuid_zpravyField; }
            set
            {
                uuid_zpravyField = value;
                RaisePropertyChanged("uuid_zpravy");
            }
        }

        [XmlAttribute]
        public String bkp
        {
            get { return bkpField; }
            set
            {
                bkpField = value;
                RaisePropertyChanged("bkp");
            }
        }

        [XmlAttribute]
        public DateTime dat_prij
        {
            get { return dat_prijField; }
            set
            {
                dat_prijField = value;
                RaisePropertyChanged("dat_prij");
            }
        }

        [XmlIgnore]
        public bool dat_prijSpecified
        {
            get { return dat_prijFieldSpecified; }
            set
            {
                dat_prijFieldSpecified = value;
                RaisePropertyChanged("dat_prijSpecified");
            }
        }

        [XmlAttribute]
        public DateTime dat_odmit
        {
            get { return dat_odmitField; }
            set
            {
                dat_odmitField = value;
                RaisePropertyChanged("dat_odmit");
            }
        }

        [XmlIgnore]
        public bool dat_odmitSpecified
        {
            get { return dat_odmitFieldSpecified; }
            set
            {
                dat_odmitFieldSpecified = value;
                RaisePropertyChanged("dat_odmitSpecified");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [GeneratedCode("System.Xml", "4.6.1055.0")]
    [Serializable]
    [DesignerCategory("code")]
    [DebuggerStepThrough]
    [XmlType(Namespace = "http://fs.mfcr.cz/eet/schema/v3")]
    public class BkpElementType : INotifyPropertyChanged
    {
        private BkpDigestType digestField;

        private BkpEncodingType encodingField;

        private String[] textField;

        [XmlAttribute]
        public BkpDigestType digest
        {
            get { return digestField; }
            set
            {
                digestField = value;
                RaisePropertyChanged("digest");
            }
        }

        [XmlAttribute]
        public BkpEncodingType encoding
        {
            get { return encodingField; }
            set
            {
                encodingField = value;
                RaisePropertyChanged("encoding");
            }
        }

        [XmlText]
        public String[] Text
        {
            get { return textField; }
            set
            {
                textField = value;
                RaisePropertyChanged("Text");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
