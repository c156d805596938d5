using System;

namespace IXBERO.Core
{
	/// <summary>
	/// Marks a manager that lives for the whole run of the app.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class PersistentManagerAttribute : Attribute
	{
	}
}
