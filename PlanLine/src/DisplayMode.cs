/*
 * Defines three display modes; a default-initialized DisplayMode equals Defualt, value zero.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

namespace PlanLine
{
	public enum DisplayMode
	{
		Defualt,
		OnlyIcon,
		OnlyText
	}
}
