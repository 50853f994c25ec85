/// <summary>
/// Contract with one method that sets a title string on a view.
/// </summary>
interface LabViewRemote {
    void SetTittle(string tittle);
}
