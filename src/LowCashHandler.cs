/*
 * Hides its own object 3 seconds after each time it becomes active.
 */
using UnityEngine;

public class LowCashHandler : MonoBehaviour
{
    void OnEnable()
    {
        Invoke("Hide", 3f);
    }

    void Hide()
    {
        this.gameObject.SetActive(false);
    }
}
