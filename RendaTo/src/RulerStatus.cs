/*
 * Selects drawing a ruler, a grid, numbers or nothing; zero is drawRuler.
 */
namespace RendaTo
{
	public enum RulerStatus
	{
		drawRuler,
		drawGrid,
		drawNum,
		drawNone
	}
}
