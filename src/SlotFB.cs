/*
 * Slot holding a FaBao item; ItemUImanagerFB reads slotFBItem in its Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlotFB : MonoBehaviour
{
    public FaBaoItem slotFBItem;

    public Image slotImage;
    public Text slotNum;

    
}
