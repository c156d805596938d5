/*
 * Keeps this GameObject active only when _enableOn matches the current platform.
 */
using UnityEngine;

public class EnableOnPlatform : PlatformActive
{
    [SerializeField]
    private Platform _enableOn;

    void Awake()
    {
        gameObject.SetActive(_enableOn == CurrentPlatform);
    }
}
