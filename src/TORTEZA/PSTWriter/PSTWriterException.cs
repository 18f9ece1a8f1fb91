/*
 * Exception whose message is the PSTErrorCode's name, for example "SessionNull".
 */
using System;

namespace TORTEZA.PSTWriter
{
	public enum PSTErrorCode
	{
		PathNull,
		SessionNull,
		ObjectNull
	}

	public class PSTWriterException : Exception
	{
		public PSTWriterException(PSTErrorCode p_errorCode)
			: base(p_errorCode.ToString())
		{
		}
	}
}
