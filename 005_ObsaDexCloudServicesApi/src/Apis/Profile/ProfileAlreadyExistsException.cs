/*
 * Exception for a profile that already exists, with the usual empty, message, and
 * message-plus-inner constructors that pass straight to Exception.
 */
using System;

namespace ObsaDex.CloudServices.Api.Apis.Profile
{
	public class ProfileAlreadyExistsException : Exception
	{
		public ProfileAlreadyExistsException()
		{
		}

		public ProfileAlreadyExistsException(string message) : base(message)
		{
		}

		public ProfileAlreadyExistsException(string message, Exception inner) : base(message, inner)
		{
		}
	}
}
