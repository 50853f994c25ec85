using ProtoBuf;

namespace DKPro
{
    /// <summary>
    /// Base of every data table row: rows are kept sorted by id (MyXMLUtil.GetModelByID searches them by id).
    /// The subclasses listed here are serialised through this base (List&lt;T&gt; tables and DKList.dkObjectList).
    /// </summary>
    [ProtoContract]
    [ProtoInclude(10, typeof(DKAudioSource))]
    [ProtoInclude(11, typeof(DKSignIn))]
    [ProtoInclude(12, typeof(DKSkill))]
    [ProtoInclude(13, typeof(DKStore))]
    [ProtoInclude(14, typeof(DKRecharge))]
    [ProtoInclude(15, typeof(DKClothes))]
    [ProtoInclude(16, typeof(DKPet))]
    [ProtoInclude(17, typeof(DKHero))]
    [ProtoInclude(18, typeof(DKPerson))]
    [ProtoInclude(19, typeof(DKTaskBase))]
    [ProtoInclude(20, typeof(DKLuckDraw))]
    [ProtoInclude(21, typeof(DKUpgradeGameSkill))]
    [ProtoInclude(22, typeof(DKUseItem))]
    [ProtoInclude(23, typeof(DKPlayerInfo))]
    public class DKObject
    {
        [ProtoMember(1)]
        public int id;
    }
}
