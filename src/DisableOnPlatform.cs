/*
 * On Awake, when DisableOn matches the current platform, destroys this GameObject if _destroy is
 * set, otherwise only deactivates it.
 */
using UnityEngine;

public class DisableOnPlatform : PlatformActive
{
    [SerializeField]
    private Platform DisableOn;

    [SerializeField]
    private bool _destroy;

    public void Awake()
    {
        if (DisableOn == CurrentPlatform)
        {
            if (_destroy)
            {
                Destroy(gameObject);
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }
}
