/// <summary>
/// Contract for four steps that start from an XML file path and tag; LabViewModelRemote inherits
/// it.
/// </summary>
interface XmlSetRemote {
    void LoadYourXML(string path, string tag);
    void SetData2ProtoBufData();
    void ProtoBufData2SetData();
    void Sessiondata2FinalData();
}
