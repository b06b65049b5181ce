/*
 * Raised by AccountClient when a required key is absent from a user's default profile; it wraps
 * the original lookup exception.
 */
using System;

namespace ObsaDex.CloudServices.Api.Clients.Account
{
    public class AccountClientAccessException : Exception
    {
        public AccountClientAccessException()
        {
        }

        public AccountClientAccessException(string message) : base(message)
        {
        }

        public AccountClientAccessException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
