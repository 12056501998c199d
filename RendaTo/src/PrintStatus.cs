/*
 * Lists the printer's states; a default-initialized value is Printing, since it is zero.
 */
namespace RendaTo
{
	public enum PrintStatus
	{
		Printing,
		Stoping,
		Ready,
		WaitingStop,
		InVaid
	}
}
