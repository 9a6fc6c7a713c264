/*
 * XmlSerializer shapes for a download request. The root has a decimal version attribute and a
 * DownloadInfo element. DownloadInfo carries the serviceCode, serviceType and extendedIdentifier
 * attributes and a Stream element. Stream carries dataSize and mimetype as attributes and the data
 * as its text.
 */
using System.Xml.Serialization;

/// <summary>The download request the offline FDR transfer hands to the frame's "OnDownloadData " service.</summary>
[XmlRoot(Namespace = "", IsNullable = false)]
public class CetControlDownloadData
{
    public CetControlDownloadDataDownloadInfo DownloadInfo { get; set; }

    [XmlAttribute]
    public decimal version { get; set; }
}

/// <summary>
/// AnonymousType keeps the nested shapes from having their own named XML schema types.
/// </summary>
[XmlType(AnonymousType = true)]
public class CetControlDownloadDataDownloadInfo
{
    public CetControlDownloadDataDownloadInfoStream Stream { get; set; }

    [XmlAttribute]
    public string serviceCode { get; set; }

    [XmlAttribute]
    public CetControlDownloadDataDownloadInfoServiceType serviceType { get; set; }

    [XmlAttribute]
    public string extendedIdentifier { get; set; }
}

[XmlType(AnonymousType = true)]
public class CetControlDownloadDataDownloadInfoStream
{
    [XmlAttribute]
    public ulong dataSize { get; set; }

    [XmlAttribute]
    public CetControlDownloadDataDownloadInfoStreamMimetype mimetype { get; set; }

    /// <summary>
    /// XmlText writes the data as the element's own content rather than as a child element.
    /// </summary>
    [XmlText]
    public string dataStream { get; set; }
}
