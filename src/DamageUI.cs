using UnityEngine;

public class DamageUI : MonoBehaviour
{

    public void DeleteObject()
    {
        // Removes the damage popup; Unity destroys it at the end of the frame.
        Destroy(gameObject);
    }
}
