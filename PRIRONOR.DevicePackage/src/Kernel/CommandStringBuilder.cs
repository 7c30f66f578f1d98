namespace PRIRONOR.DevicePackage.Kernel
{
/// <summary>
/// Signature definition for a method that buils a command string <see cref="Command"/>.
/// </summary>
/// <param name="command"><see cref="Command"/> to build a string for.</param>
/// <param name="args"><see cref="CommandArgs"/> to add to the command.</param>
/// <returns>The command string.</returns>
public delegate string CommandStringBuilder(Command command, CommandArgs args);
}
