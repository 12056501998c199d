using System;

namespace BriveBex
{
	/// <summary>
	/// Summary description for BestPracticeViolationException.
	/// </summary>
	public class BestPracticeViolationException : Exception
	{

	}
}
