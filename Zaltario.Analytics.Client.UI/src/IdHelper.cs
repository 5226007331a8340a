/*
 * An empty class with no members, state or behavior.
 */
using MobileFramework.UI;

namespace Zaltario.Analytics.Client.UI
{
	class IdHelper
	{
	}
}
