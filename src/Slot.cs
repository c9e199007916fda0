/*
 * Slot component holding one ZhuangBeiItem with its image and count text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Slot : MonoBehaviour
{
    public ZhuangBeiItem slotZBItem;
    
    public Image slotImage;
    public Text slotNum;
    
}
