/*
 * Selects drawing marks as lines, as strings, or not at all.
 */
namespace RendaTo
{
	public enum MarkStatus
	{
		drawMarkLine,
		drawMarkStr,
		drawNone
	}
}
