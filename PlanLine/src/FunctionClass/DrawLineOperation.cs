/*
 * Lists eight drawing operations; DoNull is value zero, so an unset DrawLineOperation equals
 * DoNull.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

namespace PlanLine.FunctionClass
{
	public enum DrawLineOperation
	{
		DoNull,
		DoPlanLine,
		DoChannelLine,
		DoAreaLine,
		DoParallelLine,
		DoVerticlalLine,
		DoSectorLine,
		DoSemiLine
	}
}
