namespace Gfx2
{
	/// <summary>
	/// Signature for handlers that receive a StopEventArgs from the sender.
	/// </summary>
	public delegate void StopEventHandler(object sender, StopEventArgs e);
}
