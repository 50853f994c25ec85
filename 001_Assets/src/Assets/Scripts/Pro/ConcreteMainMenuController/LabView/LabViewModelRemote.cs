/*
 * Model contract behind the draw boxes: it inherits the XML steps, lists DKLuckDraw entries per
 * BoxTypeEnum, and filters a caller's list in place or builds a filtered list from a type. It also
 * exposes a total weight and random star or diamond draws, and produces LabBoxRemote instances.
 * GetBoxType maps such an instance back to its type.
 */
using System.Collections.Generic;
using DKPro;

interface LabViewModelRemote : XmlSetRemote {
    List<DKLuckDraw> GetLuckDrawSetByBoxType(BoxTypeEnum e);
    void FilterUselessDKLuckDrawSet(ref List<DKLuckDraw> drawSet);
    List<DKLuckDraw> FilterUselessDKLuckDrawSet (BoxTypeEnum e);
    int GetAllWeight();
    DKLuckDraw GetStarRandomLuckDraw();
    DKLuckDraw GetDiamondRandomLuckDraw();

    LabBoxRemote ProduceStarBox();
    LabBoxRemote ProduceDiamondBox();
    LabBoxRemote ProduceDistanceBox();
    LabBoxRemote ProduceRandomFresh();
    LabBoxRemote ProduceRandomJunior ();
    LabBoxRemote ProduceRandomSenior ();
    LabBoxRemote ProduceSignBox();
    LabBoxRemote ProduceBox(BoxTypeEnum boxtype);

    BoxTypeEnum GetBoxType(LabBoxRemote remote);
}
