/*
 * Contract for an app entry point whose init takes an optional Context and reports success.
 */
using Android.Content;

namespace CalculaParo.Core
{
	public interface IApp
	{
		bool init (Context context = null, bool resetDatabase = false);
	}
}
