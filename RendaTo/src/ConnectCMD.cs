/*
 * Names the connection and print commands; a default-initialized value is Connect (zero), not
 * None.
 */
namespace RendaTo
{
	public enum ConnectCMD
	{
		Connect,
		Disconnect,
		StartPrint,
		CancelPrint,
		None
	}
}
