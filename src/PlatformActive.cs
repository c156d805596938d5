/*
 * Base for platform-conditional components; CurrentPlatform always reports Android, so subclasses
 * compare against that.
 */
using UnityEngine;

using LanvoRix;

public abstract class PlatformActive : MonoBehaviour
{
    public enum Platform
    {
        None,
        IOS,
        Android,
        OSX,
        WSA
    }

    public Platform CurrentPlatform
	{
		get{
            return Platform.Android;
		}
	}
}
