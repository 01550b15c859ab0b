/*
 * Delegate that takes an ID, a progress value as a double and a callback with a bool result.
 */
using System;

namespace GooglePlayGames
{
	internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
