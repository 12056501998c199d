using System;

namespace BriveBex
{
	/// <summary>
	/// Summary description for BestPracticeViolationException.
	/// </summary>
	public class BestPracticeViolationException : Exception
	{
		public BestPracticeViolationException(string message) : base(message)
		{
		}
	}
}
