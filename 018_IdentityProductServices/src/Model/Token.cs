using System;

namespace Identity.Product.Services.Model
{
	public sealed class Token
	{
		/// <summary>
		/// In seconds. The token counts as expired 60 seconds early.
		/// </summary>
		private const int PreemptiveExpirationMargin = 60;

		public string AccessToken { get; set; }
		public string RefreshToken { get; set; }
		public DateTime CreationTime { get; set; }
		public int ExpiresIn { get; set; }
		public string Scope { get; set; }
		public string TokenType { get; set; }
		public string ObsaDexId { get; set; }
		public bool IsActivated { get; set; }

		/// <summary>
		/// Uses local time. For example, created at 10:00 with ExpiresIn 3600, it counts as expired
		/// from 10:59. With ExpiresIn at or below 60 it is expired at once.
		/// </summary>
		public bool IsExpired =>
			DateTime.Now >= CreationTime.AddSeconds(ExpiresIn - PreemptiveExpirationMargin);

		/// <summary>
		/// CreationTime, Scope and TokenType are kept.
		/// </summary>
		public void Revoke()
		{
			AccessToken = string.Empty;
			RefreshToken = string.Empty;
			ExpiresIn = 0;
			ObsaDexId = string.Empty;
			IsActivated = false;
		}

		/// <summary>
		/// A null source revokes this token. An empty RefreshToken or ObsaDexId never overwrites
		/// the stored one, so a reply without them keeps the old values.
		/// </summary>
		public void Copy(Token tokenCopy)
		{
			if (tokenCopy == null)
			{
				Revoke();
				return;
			}

			AccessToken = tokenCopy.AccessToken;
			CreationTime = tokenCopy.CreationTime;
			ExpiresIn = tokenCopy.ExpiresIn;
			Scope = tokenCopy.Scope;
			TokenType = tokenCopy.TokenType;
			IsActivated = tokenCopy.IsActivated;

			if (!string.IsNullOrEmpty(tokenCopy.RefreshToken))
			{
				RefreshToken = tokenCopy.RefreshToken;
			}

			if (!string.IsNullOrEmpty(tokenCopy.ObsaDexId))
			{
				ObsaDexId = tokenCopy.ObsaDexId;
			}
		}
	}
}
