using UnityEngine;

public class DamageUI : MonoBehaviour
{

    public void DeleteObject()
    {
        // Removes this component; Unity destroys it at the end of the frame.
        Destroy(this);
    }
}
