/*
 * Declares an empty window type deriving from UIBaseWindow.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemUpgradePop : UIBaseWindow{
}
