using NativePlugin;

namespace CIG
{
	/// <summary>
	/// Reaches the device's native side.
	/// </summary>
	public class MultiplatformManager
	{
		public NativeBindings NativeBindings { get; } = new NativeBindings();
	}
}
