/*
 * Wraps EventWaitHandle behind IEventWaitHandle; its explicit Set and Reset forward to the base
 * methods.
 */
using System.Threading;

namespace SnagitCommonDotNet.Utilities
{
	public class MockableEventWaitHandle : EventWaitHandle, IEventWaitHandle
	{
		public MockableEventWaitHandle(bool initialState, EventResetMode resetMode)
			: base(initialState, resetMode)
		{
		}

		bool IEventWaitHandle.Set()
		{
			return Set();
		}

		bool IEventWaitHandle.Reset()
		{
			return Reset();
		}
	}
}
