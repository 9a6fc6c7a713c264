/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public enum CetControlDownloadDataDownloadInfoStreamMimetype {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("application/base64")]
    applicationbase64,
}
