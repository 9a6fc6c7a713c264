using System.Xml.Serialization;


/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public enum CetControlDownloadDataDownloadInfoServiceType {
    
    /// <remarks/>
    ftp,
    
    /// <remarks/>
    tftp,
}
