namespace LARSII
{
	using System;

	/// <summary>
	/// Delegate representing a method to accept <see cref="ModuleClosedEventArgs"/> events.
	/// </summary>
	public delegate void ModuleClosedNotification(object sender, ModuleClosedEventArgs e);
}
