using System;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
	internal interface TokenClient
	{
		/// <summary>
		/// Returns the email directly; the overload below delivers it together with a status code.
		/// </summary>
		string GetEmail();

		// Retrieves the account email associated with the client and
		// sends it back to the caller.
		void GetEmail(System.Action<CommonStatusCodes, string> callback);

		string GetAccessToken();

		void GetIdToken(string serverClientId, System.Action<string> idTokenCallback);

		void SetRationale(string rationale);
	}
}
