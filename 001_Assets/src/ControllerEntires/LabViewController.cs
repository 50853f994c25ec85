/*
 * Ties the LabView window type and its show and close enum values to the base controller, and sets
 * LabViewModel as its model.
 */
using System;

#region ControllerTools parameter
public class LabViewController : BaseController
{
    public enum LabViewEnum : System.Int16
    {
        ShowLabView = 0,
        CloseLabView = 1

    }

    public LabViewController() : base(typeof(LabView), (Enum)LabViewEnum.ShowLabView, (Enum)LabViewEnum.CloseLabView)
    {
        SetModel<LabViewModel>();
    }

}

#endregion ControllerTools parameter
