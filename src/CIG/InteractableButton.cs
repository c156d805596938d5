/*
 * A Button subclass adding no members, usable wherever a Button is.
 */
using UnityEngine.UI;

namespace CIG
{
	public class InteractableButton : Button
	{
	}
}
