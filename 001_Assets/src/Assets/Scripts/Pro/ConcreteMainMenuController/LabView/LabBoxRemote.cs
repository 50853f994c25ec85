/*
 * Contract for one box: a validity check, filling it with DKLuckDraw entries, opening it into a
 * caller's ref result, and its title.
 */
using DKPro;
using System.Collections.Generic;

interface LabBoxRemote{
    bool IsBoxValide();
    void PutInDKLuckDraw(List<DKLuckDraw> luckDrawSet);
    void DoOpenBox(ref DKLuckDrawResult result);
    string GetBoxTittle();
}
