/*
 * Binds ItemPowerUpView to the nested Show and Close enum values, which act as its open and close
 * triggers.
 */
using UnityEngine;

public class ItemPowerUpViewController : BaseController
{
    public enum ItemPowerUpViewEnum
    {
        ItemPowerUpViewShow,
        ItemPowerUpViewClose
    }
    public ItemPowerUpViewController() : base(typeof(ItemPowerUpView), ItemPowerUpViewEnum.ItemPowerUpViewShow, ItemPowerUpViewEnum.ItemPowerUpViewClose) { }
}
