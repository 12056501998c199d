/*
 * Defines two named modes; an unset AreaSelectedMode defaults to Delete, value zero.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

namespace PlanLine
{
	public enum AreaSelectedMode
	{
		Delete,
		SelecteMode
	}
}
